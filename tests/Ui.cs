/*
 * Builds sets of NTFS images with NtfsImage and points the program at them through the
 * UNDOIT_VOLUMES environment variable. It also lets tests reach a panel's private fields, walk its
 * controls, pump messages and answer its dialogs. The cached folders, the environment variable and
 * the open forms are shared by every test in the process, so the assembly turns off test
 * parallelization. Everything runs on the test thread, and Pump keeps the UI alive by calling
 * Application.DoEvents between checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UndoIt.Tests
{
    /// <summary>
    /// Volumes made with NtfsImage, and ways to drive the panels as a user does.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Repeated text sets the sizes: "OLD " 3000 times is 12000 bytes, and "milk " 10 times is
        /// 50 bytes.
        /// </summary>
        public static readonly Dictionary<string, byte[]> Deleted = new Dictionary<string, byte[]>
        {
            { "\\Docs\\old.txt", Bytes("OLD ", 3000) },
            { "\\Docs\\report.doc", Bytes("REPORT ", 3000) },
            { "\\Docs\\budget.xls", Bytes("BUDGET ", 2000) },
            { "\\Docs2\\letter.doc", Bytes("LETTER ", 2000) },
            { "\\manual.pdf", Bytes("%PDF ", 2000) },
            { "\\Music\\Song.MP3", Bytes("ID3 ", 3000) },
            { "\\photo.jpg", Bytes("JPEG ", 2000) },
            { "\\todo.txt", Bytes("milk ", 10) },
        };

        /// <summary>
        /// Folders already built, keyed by count and flag, so each set of images is made once per
        /// test run.
        /// </summary>
        private static readonly Dictionary<string, string> folders = new Dictionary<string, string>();

        /// <summary>
        /// Points UNDOIT_VOLUMES at a folder of that many images with the same files, after an image
        /// with no file system when unreadable is set.
        /// </summary>
        public static void UseVolumes(int count, bool unreadable = false)
        {
            // A key such as "2 False" picks a cached folder. On a hit, no images are rebuilt, but
            // the variable is still set.
            string key = count + " " + unreadable;
            if (!folders.ContainsKey(key))
            {
                string folder = Path.Combine(Path.GetTempPath(), "undoit-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                for (int i = 0; i < count; i++)
                {
                    // Each image gets one live file and then \Docs\new.txt of 12000 bytes, which
                    // is written after the deletions into freed clusters.
                    NtfsImage.Create(Path.Combine(folder, i + ".img"),
                        new Dictionary<string, byte[]> { { "\\Docs\\live.txt", Bytes("LIVE ", 100) } }, Deleted,
                        new KeyValuePair<string, byte[]>("\\Docs\\new.txt", Bytes("NEW ", 3000)));
                }
                // 1 MiB of zeros holds no file system.
                if (unreadable) File.WriteAllBytes(Path.Combine(folder, "-.img"), new byte[1 << 20]);
                folders[key] = folder;
            }
            Environment.SetEnvironmentVariable("UNDOIT_VOLUMES", folders[key]);
        }

        public static byte[] Bytes(string text, int repeat)
        {
            return Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat(text, repeat)));
        }

        public static Form Show(Control panel)
        {
            var form = new Form { Width = 900, Height = 650 };
            form.Controls.Add(panel);
            form.Show();
            Pump(() => false, 200);
            return form;
        }

        /// <summary>
        /// Polls the condition every 10 ms and dispatches messages between polls so that timers and
        /// scan updates run. On timeout it just returns, and the caller's asserts then fail.
        /// Pump(() =&gt; false, n) is a plain n-millisecond wait that keeps the UI running.
        /// </summary>
        public static void Pump(Func<bool> until, int milliseconds = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object owner, string field)
        {
            // Reads a non-public instance field of the owner's runtime type by name. An unknown
            // name makes GetField return null, and the call throws.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }

        /// <summary>
        /// The names listed by the panel's visible viewer.
        /// </summary>
        public static string[] Listed(Control panel)
        {
            return Items(panel).Select(item => item.Text).OrderBy(name => name).ToArray();
        }

        public static IEnumerable<ListViewItem> Items(Control panel)
        {
            // Only visible viewers count, and each must hold exactly one ListView, or Single
            // throws.
            return All<FileViewer>(panel).Where(viewer => viewer.Visible)
                .SelectMany(viewer => All<ListView>(viewer).Single().Items.Cast<ListViewItem>());
        }

        public static System.Drawing.Rectangle OnScreen(Control control)
        {
            // Bounds are in parent coordinates, so they are mapped through the parent.
            return control.Parent.RectangleToScreen(control.Bounds);
        }

        public static IEnumerable<T> All<T>(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                // Depth first: each control comes before its descendants.
                if (child is T) yield return (T)(object)child;
                foreach (T found in All<T>(child)) yield return found;
            }
        }

        /// <summary>
        /// Runs the action and answers the Dialog that it shows; gives the dialog's message.
        /// </summary>
        public static string AnswerDialog(Action action)
        {
            string message = null;
            // Started before the action, the timer still ticks if the action blocks in a modal
            // dialog, because a modal loop dispatches timer messages. The handler takes the first
            // Label's text and closes the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Dialog dialog = Application.OpenForms.OfType<Dialog>().FirstOrDefault();
                if (dialog == null) return;
                message = All<Label>(dialog).First().Text;
                dialog.Close();
            };
            timer.Start();
            action();
            // Returns null if no Dialog appears within 5 seconds.
            Pump(() => message != null, 5000);
            timer.Stop();
            return message;
        }
    }
}
