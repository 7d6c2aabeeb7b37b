using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AsistentIT.Tests
{
    /// <summary>Drives forms as a user would: shows them, clicks, pumps events and answers dialogs.</summary>
    internal static class FormDriver
    {
        public static T Show<T>(T form) where T : Form
        {
            // The handlers' awaits come back to the UI thread through this context, as in the program.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static bool Pump(Func<bool> done, int timeoutMs)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Waits for the dialog titled title to open, hands it to inspect, then clicks its button
        /// with the text buttonText.
        /// </summary>
        public static void AnswerDialog(string title, string buttonText, Action<Form> inspect = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
                if (dlg == null) return;
                timer.Stop();
                inspect?.Invoke(dlg);
                dlg.Controls.OfType<Button>().First(b => b.Text == buttonText).PerformClick();
            };
            timer.Start();
        }

        public static List<string> Texts(Control root)
        {
            var texts = new List<string>();
            foreach (Control c in root.Controls)
            {
                texts.Add(c.Text);
                texts.AddRange(Texts(c));
            }
            return texts;
        }

        public static void ClickLink(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }
    }
}
