/*
 * Exercises the shard window pieces of App against a throwaway temporary folder: the bundle file
 * monitor, the file watcher, saving and restoring a window's placement, and the confirm dialog.
 * Each instance creates its own uniquely named folder, and Dispose deletes it with everything in
 * it. Watchers deliver their callbacks through the Windows Forms message loop, so the tests poll
 * with pump_until instead of blocking; a blocking wait would starve those callbacks. Files are
 * created backdated so that any later write is a clear change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App;
using Sheet.Shards;
using Xunit;

namespace Games.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own folder and no files
    /// are shared between tests.
    /// </summary>
    public class ShardWindowTests : IDisposable
    {
        private readonly string folder = Path.Combine (Path.GetTempPath (), "shard-" + Guid.NewGuid ().ToString ("N"));

        public ShardWindowTests ()
        {
            Directory.CreateDirectory (folder);
        }

        public void Dispose ()
        {
            Directory.Delete (folder, true);
        }

        /// <summary>
        /// Polls every 20 ms and calls Application.DoEvents between polls, so callbacks posted to
        /// this thread's message queue can run. It returns the final evaluation of done, so a
        /// condition that turns true just at the deadline still counts.
        /// </summary>
        private static bool pump_until (Func<bool> done, int milliseconds)
        {
            var watch = Stopwatch.StartNew ();
            while (!done () && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents ();
                Thread.Sleep (20);
            }
            return done ();
        }

        /// <summary>
        /// Writes "old" and moves the write time back one hour, so the test's later write changes
        /// both the content and the timestamp by a wide margin.
        /// </summary>
        private string old_file (string name)
        {
            var path = Path.Combine (folder, name);
            File.WriteAllText (path, "old");
            File.SetLastWriteTime (path, DateTime.Now.AddHours (-1));
            return path;
        }

        [Fact]
        public void MonitorCallsUpdateOnlyForTheBundleFileAndNotWhileModifyStop ()
        {
            var bundle = old_file ("my.shard");
            var other = old_file ("other.txt");
            var updates = 0;
            var monitor = new ShardFileMonitor (new ShardPath (bundle), new ShardManager (), () => Interlocked.Increment (ref updates));

            File.WriteAllText (other, "new");
            // A change to a sibling file in the same folder must not reach the callback within 1.5
            // s.
            Assert.False (pump_until (() => updates > 0, 1500));

            File.WriteAllText (bundle, "new");
            Assert.True (pump_until (() => updates > 0, 5000));
            // Pumps for a further second so any duplicate change events from the single write
            // arrive before the count is taken as the baseline.
            pump_until (() => false, 1000);
            var seen = updates;

            // ModifyStop is private, so the test sets it by reflection. From here on, neither a
            // new write nor a write time pushed an hour into the future may raise the count above
            // the baseline.
            typeof (ShardFileMonitor).GetField ("ModifyStop", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (monitor, true);
            File.WriteAllText (bundle, "newer");
            File.SetLastWriteTime (bundle, DateTime.Now.AddHours (1));
            Assert.False (pump_until (() => updates > seen, 1500));
        }

        [Fact]
        public void FileWatcherCallsUpdateOnTheFormsThread ()
        {
            var bundle = old_file ("my.shard");
            using (var form = new Form ())
            {
                // The handle gives the form its thread for the watcher's calls.
                _ = form.Handle;
                int? thread = null;
                // The watcher is not kept in a variable. Its callback records the managed id of
                // the thread it runs on.
                new FileWatcher (form, bundle, () => thread = Thread.CurrentThread.ManagedThreadId);
                File.WriteAllText (bundle, "new");
                Assert.True (pump_until (() => thread != null, 5000));
                // The callback must run on the test thread, which created the form's handle, and
                // not on a file system worker thread.
                Assert.Equal (Thread.CurrentThread.ManagedThreadId, thread);
            }
        }

        [Fact]
        public void ShardForm2PlacementSurvivesARestart ()
        {
            var placement = Path.Combine (folder, "placement.xml");
            using (var form = new ShardForm2 (placement))
            {
                form.Show ();
                form.Location = new System.Drawing.Point (120, 90);
                form.Size = new System.Drawing.Size (420, 310);
                // Waits up to 6 s for the placement file to be written with a value of 420, which
                // shows the new size was saved and not only the move.
                Assert.True (pump_until (() => File.Exists (placement) && File.ReadAllText (placement).Contains (">420<"), 6000));
            }
            // The saved XML has an Application root holding four ShardWindowPlacement elements.
            var xml = System.Xml.Linq.XDocument.Load (placement).Root;
            Assert.Equal ("Application", xml.Name.LocalName);
            Assert.Equal (4, xml.Elements ("ShardWindowPlacement").Count ());

            using (var again = new ShardForm2 (placement))
            {
                again.Show ();
                Application.DoEvents ();
                // A second form over the same file must come back with the exact bounds set above:
                // 120, 90, 420 by 310.
                Assert.Equal (new System.Drawing.Rectangle (120, 90, 420, 310), again.Bounds);
            }
        }

        [Fact]
        public void ConfirmDialogShowsCaptionsAndClosesWithTheButtonsAnswer ()
        {
            using (var dialog = new ConfirmDialog ())
            {
                // The caption must equal what Japanese.Text returns for the literal. There are
                // seven controls, each with non-empty text; the assertion message names any
                // control that fails. Before any click, Result is Cancel.
                Assert.Equal (TmBase.Utility.Japanese.Text ("サイン情報入力"), dialog.Text);
                Assert.Equal (7, dialog.Controls.Count);
                Assert.All (dialog.Controls.Cast<Control> (), c => Assert.False (string.IsNullOrEmpty (c.Text), c.Name));
                Assert.Equal (ShardPriority.Cancel, dialog.Result);

                // The dialog must be shown so that PerformClick acts on its buttons.
                dialog.Show ();
                ((CheckBox) dialog.Controls["CloseInfoCheck"]).Checked = true;
                ((Button) dialog.Controls["MakeButton"]).PerformClick ();
                // Make becomes the result, and the dialog hides itself. Save is true because
                // CloseInfoCheck was ticked before the click.
                Assert.Equal (ShardPriority.Make, dialog.Result);
                Assert.True (dialog.Save);
                Assert.False (dialog.Visible);
            }
            using (var dialog = new ConfirmDialog ())
            {
                // This new dialog has its check box left unticked.
                dialog.Show ();
                ((Button) dialog.Controls["SaveButton"]).PerformClick ();
                // Save follows the check box, not the button, so clicking SaveButton still leaves
                // Save false.
                Assert.Equal (ShardPriority.Save, dialog.Result);
                Assert.False (dialog.Save);
            }
        }
    }
}
