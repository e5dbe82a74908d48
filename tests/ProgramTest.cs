using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StandIn;
using Tessitura_MailChimp;
using Xunit;

// Every test starts the stand-in on the same address.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts a fresh stand-in for each test, at the address that the program's settings name, and
    /// answers the modal dialogs that the program opens on the test's thread.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;

        protected readonly StandInServer StandIn;
        // The texts of the message boxes, each closed as soon as it is seen.
        protected readonly List<string> Messages = new List<string>();
        // What to do with the next NewSegmentForm that opens.
        protected Action<NewSegmentForm> OnNewSegment;
        private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 50 };
        private SyncForm program;

        protected ProgramTest()
        {
            string address = new Uri(ConfigurationManager.AppSettings["TessituraBaseURI"]).GetLeftPart(UriPartial.Authority) + "/";
            StandIn = new StandInServer(address, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            StandIn.Start();
            dialogs.Tick += AnswerDialogs;
            dialogs.Start();
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is NewSegmentForm && OnNewSegment != null)
                {
                    Action<NewSegmentForm> answer = OnNewSegment;
                    OnNewSegment = null;
                    form.BeginInvoke(answer, form);
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    // Mono's message box keeps its text in this field.
                    Messages.Add((string)form.GetType().GetField("msgbox_text", Members).GetValue(form));
                    form.Close();
                }
            }
        }

        // Builds and shows SyncForm as Program does, and waits for its MailChimp lists unless told not to.
        protected SyncForm StartProgram(bool waitForLists = true)
        {
            program = new SyncForm();
            program.Show();
            Pump(() => !waitForLists || Control<ComboBox>(program, "MailChimpList").Enabled);
            return program;
        }

        protected static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        protected static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, Members).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        protected static string[] Items(ComboBox box)
        {
            return box.Items.Cast<object>().Select(box.GetItemText).ToArray();
        }

        protected static void Pump(Func<bool> done)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(waited.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            dialogs.Dispose();
            program?.Dispose();
            StandIn.Stop();
        }
    }
}
