/*
 * Tests, directly on the objects, the rules used by the status check and the schedule.
 * renvitec31Mod.FormatDisplayString cuts a value out of a device's answer. frmMain's private
 * CheckEventTime and ClearEventTask are reached through reflection on a form that is never shown.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using ObtaVan;
using Xunit;

namespace RENVITEC.Tests
{
    // The rules that the status check and the scheduled events rest on
    public class RuleTests
    {
        /// <summary>
        /// Hex with header 2 skips the first two bytes and reads 01 02. MSB gives 0x0102 = 258 and
        /// LSB gives 0x0201 = 513. Character mode with header 6 and terminal 10 keeps characters 6
        /// to 9, "1234". Text mode drops the space.
        /// </summary>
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
            // The time is captured once, so every check below compares against the same instant.
            DateTime now = DateTime.Now;
            string time = now.ToShortTimeString();
            bool weekend = now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday;
            App.Run(() =>
            {
                using (frmMain main = new frmMain())
                {
                    MethodInfo due = typeof(frmMain).GetMethod("CheckEventTime", BindingFlags.Instance | BindingFlags.NonPublic);
                    Func<string, string, bool> Due = (day, at) => (bool)due.Invoke(main, new object[] { day, at });
                    MethodInfo clear = typeof(frmMain).GetMethod("ClearEventTask", BindingFlags.Instance | BindingFlags.NonPublic);
                    Assert.True(Due(now.ToShortDateString(), time));
                    Assert.True(Due(now.DayOfWeek.ToString(), time));
                    Assert.False(Due(now.AddDays(1).DayOfWeek.ToString(), time));
                    Assert.Equal(weekend, Due("Weekend", time));
                    Assert.Equal(!weekend, Due("Weekday", time));
                    // An event six minutes past is expected to fall outside the default threshold.
                    Assert.False(Due("Daily", now.AddMinutes(-6).ToShortTimeString()));

                    // Times compare as times, not as text: with a day-long threshold a midnight event is due all day
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    // 1440 minutes is a full day, so a midnight event stays due at any hour.
                    App.Set(main, "minThreshold", 1440);
                    Assert.True(Due("Daily", "12:00 AM"));
                    Assert.False((bool)clear.Invoke(main, new object[] { "Daily", "12:00 AM" }));
                }
            });
        }
    }
}
