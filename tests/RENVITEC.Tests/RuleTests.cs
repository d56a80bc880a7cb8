using System;
using System.Reflection;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    // The rules that the status and schedule jobs rest on
    public class RuleTests
    {
        [Theory]
        [InlineData("00AB0102", "Hex", "2", "", "MSB", "258")]
        [InlineData("00AB0102", "Hex", "2", "", "LSB", "513")]
        [InlineData("LAMP=01234\r", "Character", "6", "10", "MSB", "1234")]
        [InlineData("LAMP 1234", "Text", "", "", "MSB", "LAMP1234")]
        public void FormatDisplayStringCutsTheAnswer(string answer, string mode, string header, string terminal, string msb, string shown)
        {
            Assert.Equal(shown, new renvitec31Mod().FormatDisplayString(answer, mode, header, terminal, msb));
        }

        [Fact]
        public void EventIsDueOnItsDayWithinTheThreshold()
        {
            DateTime now = DateTime.Now;
            string time = now.ToShortTimeString();
            bool weekend = now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday;
            App.Run(() =>
            {
                using (frmMain main = new frmMain())
                {
                    MethodInfo due = typeof(frmMain).GetMethod("CheckEventTime", BindingFlags.Instance | BindingFlags.NonPublic);
                    Func<string, string, bool> Due = (day, at) => (bool)due.Invoke(main, new object[] { day, at });
                    Assert.True(Due(now.ToShortDateString(), time));
                    Assert.True(Due(now.DayOfWeek.ToString(), time));
                    Assert.False(Due(now.AddDays(1).DayOfWeek.ToString(), time));
                    Assert.Equal(weekend, Due("Weekend", time));
                    Assert.Equal(!weekend, Due("Weekday", time));
                    Assert.False(Due("Daily", now.AddMinutes(-6).ToShortTimeString()));
                }
            });
        }
    }
}
