using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using VisualStudio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MVCGenerator.Tests
{
    /// <summary>
    /// Runs the add-in as Visual Studio does, through the stand-in host, on a copy of stubs/sample,
    /// and lets a test act on the dialog while it is open. All windows live on one UI thread.
    /// </summary>
    static class HostRun
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static HostRun()
        {
            System.Threading.Thread ui = new System.Threading.Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Copies stubs/sample into a new temporary folder and gives the .sln path.</summary>
        public static string CopySample()
        {
            string to = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (string file in Directory.GetFiles("sample", "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring("sample".Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return Path.Combine(to, "Shop.sln");
        }

        /// <summary>
        /// Starts the host on the solution; once the dialog shows, runs act on it and closes it.
        /// Any other window that opens (a message box) is handed to answer, which returns its
        /// result. Gives the dialog, or null when it never showed.
        /// </summary>
        public static Form1 Open(string sln, Action<Form1> act, Func<Form, DialogResult> answer = null, Action<HostDte> setup = null)
        {
            Form1 shown = null;
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                // Two timers: Mono fires no tick of a timer while its last tick is running, and
                // a message box that act opens runs inside the act timer's tick.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer();
                timer.Interval = boxes.Interval = 50;
                HashSet<Form> answered = new HashSet<Form>();
                boxes.Tick += (s, e) =>
                {
                    Form other = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form1) && f.Visible && !answered.Contains(f));
                    if (other != null)
                    {
                        answered.Add(other);
                        other.DialogResult = answer == null ? DialogResult.OK : answer(other);
                    }
                };
                timer.Tick += (s, e) =>
                {
                    Form1 form = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible);
                    if (form != null && shown == null && Application.OpenForms.Count == 1)
                    {
                        shown = form;
                        try { act(form); }
                        catch (Exception ex) { error = ex; }
                        form.Close();
                    }
                };
                try
                {
                    HostDte dte = new HostDte(sln);
                    if (setup != null) setup(dte);
                    timer.Start();
                    boxes.Start();
                    Host.Run(dte);
                }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Dispose();
                    boxes.Dispose();
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException("the dialog did not close");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return shown;
        }
    }
}
