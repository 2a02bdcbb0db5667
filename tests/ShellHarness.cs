/*
 * Starts the shell form as the program does, each time on a new copy of the data file, and runs
 * every scenario on one shared STA background thread that takes work from a blocking queue. Run
 * queues a scenario, waits up to two minutes for it and rethrows its exception on the test thread.
 * The constructor sends Console output into Output, installs a WinForms synchronization context,
 * shows the shell and starts a 50 ms timer that answers modal dialogs while the scenario waits on
 * them. Dispose stops the timer, closes the shell, restores the console and deletes the copy.
 * Parallel test runs are off for the assembly, because the open database and Console.Out are
 * shared by the whole process.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RisServer;
using RisShell;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MassScheduling.Scheduling.Tests
{
    /// <summary>
    /// The RIS shell stand-in started as the program starts it, on a fresh copy of the data file, with a
    /// message loop thread of its own. Message boxes are read and answered (Yes/OK unless Answers says
    /// otherwise); other dialogs go to OnDialog.
    /// </summary>
    public sealed class ShellHarness : IDisposable
    {
        public ShellForm Shell;
        /// <summary>
        /// Text of each message box that was answered, in the order the boxes appeared.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Results given to message boxes in first-in first-out order; once the queue is empty, the
        /// default Yes or OK is used.
        /// </summary>
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        /// <summary>
        /// Offered each visible modal form that is not a message box, on every tick; returning true
        /// marks that dialog as handled.
        /// </summary>
        public Func<Form, bool> OnDialog;
        /// <summary>
        /// Receives Console output, where tests look for the lines that commands write.
        /// </summary>
        public readonly StringWriter Output = new StringWriter();
        private readonly string sDataFile = Path.GetTempFileName();
        private readonly TextWriter consoleOut = Console.Out;
        /// <summary>
        /// A WinForms timer ticks through the UI thread's message loop, so it still fires while a
        /// modal dialog runs its own loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        // One UI thread for all scenarios: WinForms under Mono posts worker completions to the thread that first used it.
        private static readonly BlockingCollection<Action> scenarios = new BlockingCollection<Action>();
        private static readonly Thread uiThread = StartUiThread();

        private static Thread StartUiThread()
        {
            Thread thread = new Thread(() =>
            {
                // Blocks while the queue is empty, then runs the scenarios one at a time in the
                // order they were added.
                foreach (Action scenario in scenarios.GetConsumingEnumerable())
                    scenario();
            });
            // As a background thread it does not keep the test process alive after the tests end.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        public static void Run(decimal dScreeningGroupTypeKey, Action<ShellHarness> scenario)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            scenarios.Add(() =>
            {
                try
                {
                    // The using block disposes the harness even when the scenario throws, and it
                    // does so before the error is recorded.
                    using (ShellHarness harness = new ShellHarness(dScreeningGroupTypeKey))
                    {
                        scenario(harness);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                // Set after the catch, so the waiting test thread wakes on failure as well as on
                // success.
                done.Set();
            });
            // A scenario stuck on an unhandled dialog fails here; the UI thread stays busy, so
            // later scenarios queue behind it.
            if (!done.Wait(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("The scenario did not finish.");
            if (error != null)
                throw new Exception(error.Message, error);
        }

        public static void Run(Action<ShellHarness> scenario)
        {
            Run(1, scenario);
        }

        private ShellHarness(decimal dScreeningGroupTypeKey)
        {
            OpenDataCopy(sDataFile);
            Console.SetOut(Output);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Shell = new ShellForm("tester", dScreeningGroupTypeKey);
            Shell.Show();
            timer.Interval = 50;
            timer.Tick += delegate { AnswerDialogs(); };
            timer.Start();
            Pump();
        }

        /// <summary>
        /// Opens a fresh copy of the data file that the build puts beside the tests.
        /// </summary>
        public static void OpenDataCopy(string sDataFile)
        {
            // Overwrite is needed because GetTempFileName has already created an empty file at
            // that path.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ShellHarness).Assembly.Location), "RisData.xml"), sDataFile, true);
            RisDatabase.Open(sDataFile);
        }

        private void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Visible || !form.Modal)
                    continue;
                // A form with a private msgbox_text field is treated as a message box, and its
                // text is recorded.
                FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (textField != null)
                {
                    Messages.Add((string)textField.GetValue(form));
                    bool bYesNo = form.Controls.Cast<Control>().Any(c => c.Text == "Yes");
                    // Assigning DialogResult closes the modal form. A queued answer comes first;
                    // otherwise the answer is Yes when the box has a Yes button, and OK when it
                    // does not.
                    form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : (bYesNo ? DialogResult.Yes : DialogResult.OK);
                }
                else if (OnDialog != null && OnDialog(form))
                {
                    // Cleared after one handled dialog, so the handler acts only once.
                    OnDialog = null;
                }
            }
        }

        public void Pump()
        {
            // About 100 ms of message processing, which lets posted work and timer ticks run.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // The timer is disposed first, so no tick touches the shell after the shell is
            // disposed.
            timer.Dispose();
            Shell.Dispose();
            Console.SetOut(consoleOut);
            File.Delete(sDataFile);
        }

        public T Open<T>() where T : Control
        {
            Pump();
            // Pumps first so that a tab opened by posted work exists; the view is taken to be the
            // first control of the selected tab.
            return (T)Shell.Workspace.SelectedTab.Controls[0];
        }

        public static T Get<T>(object target, string sName)
        {
            // Walks up the base types, because private fields of a base class are not found
            // through the derived type.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, sName);
        }
    }
}
