using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ObtaVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENVITEC.Tests
{
    // Runs the program's forms for a test: its own UI thread, a database made from the shipped
    // schema, and dialogs and message boxes answered as they open.
    static class App
    {
        public static List<string> Messages = new List<string>();
        private static List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();

        public static string DbPath
        {
            get { return Path.Combine(Application.StartupPath, "RENVITECConfig.mdb"); }
        }

        // Runs the test's body on a new UI thread and fails with what it threw
        public static void Run(Action body)
        {
            Exception error = null;
            // WinForms dialogs and message boxes need a single-threaded apartment, so the body
            // runs on its own STA thread, and Run blocks until it returns.
            Thread ui = new Thread(() =>
            {
                // Two timers, so that a message box that a dialog's answer opens is still closed
                System.Windows.Forms.Timer boxes = Every(50, CloseMessageBoxes), dialogs = Every(50, AnswerDialogs);
                // The exception is kept and rethrown on the test's thread, and
                // ExceptionDispatchInfo keeps its original stack trace.
                try { body(); }
                catch (Exception e) { error = e; }
                boxes.Dispose();
                dialogs.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            // Both lists are emptied before the thread starts, so a test never sees messages or
            // unused answers left by an earlier one.
            Messages.Clear();
            answers.Clear();
            ui.Start();
            ui.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        // A new database from the shipped schema, then the given statements
        public static void NewDatabase(params string[] statements)
        {
            // Any database left by an earlier test is overwritten before the schema runs.
            File.WriteAllBytes(DbPath, new byte[0]);
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RENVITECConfig.sql"));
            SettingsDataAccess db = new SettingsDataAccess();
            // Global.DbName points at the new file before Update runs the schema.
            Global.DbName = DbPath;
            db.Update(schema + string.Join(";\n", statements));
        }

        // A DeviceLocation row for an address where nothing answers
        public static string Device(string room, string building, string ip = "127.0.0.9", string query = "")
        {
            // The "?" in query becomes LAMP for Lamp_Hours and FILTER for Filter_Life, so "?<CR>"
            // gives "LAMP<CR>" and "FILTER<CR>"; an empty query leaves both columns empty. Room
            // "A1" gives MAC "00-11-A1" and serial "SA1".
            return "Insert into DeviceLocation (Mac_Address, IP_Address, Building, Room_Num, Model, Serial_Num, Baud_Rate, Parity, Mode, Lamp_Hours, Filter_Life) " +
                "Values ('00-11-" + room + "', '" + ip + "', '" + building + "', '" + room + "', 'X1', 'S" + room + "', '19200', 'None', 'Text', '" +
                query.Replace("?", "LAMP") + "', '" + query.Replace("?", "FILTER") + "')";
        }

        public static System.Data.DataRowCollection Query(string sql)
        {
            return new SettingsDataAccess().Select(sql, "Result").Tables[0].Rows;
        }

        // Starts the main window as Main does, and lets it finish its first check
        public static frmMain Start()
        {
            frmMain main = new frmMain();
            main.Show();
            Pump(1500);
            return main;
        }

        public static void Pump(int milliseconds)
        {
            // Messages are pumped rather than slept through, so the answering timers keep firing
            // while a test waits.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object owner, string name)
        {
            // Only instance fields are found; a wrong name makes GetField return null, and the
            // call then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
        }

        // Clicks a menu item, toolbar button or button of a form
        public static void Click(object owner, string name)
        {
            object item = Get<object>(owner, name);
            // Anything that is not a ToolStripItem is cast to Button, and any other type throws
            // InvalidCastException.
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        // The next dialog of type T that opens gets this answer
        public static void OnDialog<T>(Action<T> answer) where T : Form
        {
            // Each answer is used once; for the same dialog type, answers are used in the order
            // they were added, because FindIndex takes the first.
            answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
        }

        private static System.Windows.Forms.Timer Every(int milliseconds, Action tick)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = milliseconds;
            timer.Tick += delegate { tick(); };
            timer.Start();
            return timer;
        }

        private static void CloseMessageBoxes()
        {
            // OpenForms is copied first because closing a form changes the collection while it is
            // enumerated.
            foreach (Form form in new List<Form>(ToForms(Application.OpenForms)))
            {
                if (form.Visible && form.GetType().Name == "MessageBoxForm")
                {
                    // When the form has no msgbox_text field, its caption is recorded instead.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.Close();
                }
            }
        }

        private static void AnswerDialogs()
        {
            foreach (Form form in new List<Form>(ToForms(Application.OpenForms)))
            {
                int i = answers.FindIndex(a => a.Key == form.GetType());
                // Only a visible dialog is answered, so the answer runs after the dialog has
                // shown.
                if (form.Visible && i >= 0)
                {
                    Action<Form> answer = answers[i].Value;
                    answers.RemoveAt(i);
                    answer(form);
                    // At most one dialog is answered on each tick, one every 50 ms.
                    return;
                }
            }
        }

        private static IEnumerable<Form> ToForms(FormCollection forms)
        {
            foreach (Form f in forms)
                yield return f;
        }
    }
}
