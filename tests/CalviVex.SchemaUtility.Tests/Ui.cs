/*
 * Lets the form tests run real WinForms jobs without a person: a Ui starts a WinForms timer whose
 * ticks, on the UI thread and inside modal loops too, record and answer message boxes and close
 * the windows a predicate picks. The assembly attribute runs tests one at a time, since Ui scans
 * every open form and Form1 keeps a static session. Get, Text and NewDatabase reach private
 * fields, the string reader and a fresh database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CalviVex.SchemaUtility.Tests
{
    // Answers the modal windows that a job opens, from a timer on the window's own thread, as a user would.
    internal sealed class Ui : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly Queue<DialogResult> answers;
        private readonly Func<Form, bool> close;

        public Ui(Func<Form, bool> close, params DialogResult[] answers)
        {
            this.close = close;
            this.answers = new Queue<DialogResult>(answers);
            timer.Tick += (s, e) => Answer();
            timer.Start();
        }

        public List<string> Messages { get; } = new List<string>();

        private void Answer()
        {
            // Copied first, as closing a form changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    // Setting DialogResult closes the modal box; once the queue is empty each box
                    // gets OK.
                    form.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                }
                else if (close(form))
                    form.Close();
            }
        }

        public void Dispose() => timer.Dispose();

        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        // The string at offset in the utility's string table.
        public static string Text(int offset) =>
            (string)typeof(LoginForm).Assembly.GetType("CalviVex.SchemaUtility.ResourceStrings+Reader").GetMethod("GetString", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { offset });

        public static string NewDatabase(string contents = "")
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pad");
            File.WriteAllText(path, contents);
            return path;
        }
    }
}
