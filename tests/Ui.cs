using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IDO211846.Tests
{
    /// <summary>
    /// Drives the program's modal dialogs and message boxes from a timer, every wait bounded.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs open, which shows a modal dialog of main's, while a timer has step run every
        /// 50 ms until it returns true or limitMs passes; then the forms it left are closed.
        /// Step is posted to main rather than run in the tick, as Mono holds a timer's ticks
        /// while one runs, and a step may open a nested message box that later steps close.
        /// </summary>
        public static void Modal(MainForm main, Action open, Func<bool> step, int limitMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            Exception error = null;
            bool done = false;
            Action check = delegate
            {
                try
                {
                    if (!done)
                        done = step();
                }
                catch (Exception ex)
                {
                    error = ex;
                    done = true;
                }
            };
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    if (!done && watch.ElapsedMilliseconds < limitMs)
                    {
                        main.BeginInvoke(check);
                        return;
                    }
                    // Done or out of time: the newest form but main is closed, one a tick,
                    // until open returns.
                    Form last = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != main);
                    if (last != null)
                        last.Close();
                };
                timer.Start();
                open();
            }
            check();// the dialog may close itself before a step sees it done
            if (error != null)
                throw new Exception("step failed", error);
            Assert.True(done, "timed out");
        }

        /// <summary>
        /// Opens a dialog from main's menu, clicks the dialog's button once, then waits for done.
        /// </summary>
        public static void Press(MainForm main, string menuItem, Func<Form> dialog, string button, Func<bool> done, int limitMs)
        {
            bool clicked = false;
            Modal(main, () => Click(main, menuItem), () =>
            {
                if (!clicked)
                {
                    clicked = true;
                    Find<Button>(dialog(), button).PerformClick();
                }
                return done();
            }, limitMs);
        }

        /// <summary>Closes an open message box and gives its text, or null when none is open.</summary>
        public static string CloseMessageBox()
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null)
                return null;
            // Mono's message box keeps its text in this field.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Close();
            return text;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(MainForm main, string menuItem)
        {
            Find<MenuStrip>(main, "menuMain").Items[menuItem].PerformClick();
        }
    }
}
