/*
 * Walks the paths it is given on a background worker and appends coloured status lines to a rich
 * text box. Files ending in .mesh go to Program.Conv, and .ebx files whose names start with
 * "skeleton_" go to Program.Skeleton; every other file is logged as skipped. The worker receives a
 * string array, expands folders by pushing their entries onto a stack, and skips any path it has
 * already seen. LOG is the only way the worker touches the form. Closing the window while the
 * worker runs cancels the run instead of closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DecMECMesh
{
    public partial class ConvMeshForm : Form
    {
        public ConvMeshForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A user close during a run only requests cancellation and keeps the form open. The worker
        /// stops when it next pops a path, so the user must close the window again.
        /// </summary>
        private void ConvMeshForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (bwConv.IsBusy)
                {
                    bwConv.CancelAsync();
                    e.Cancel = true;
                }
            }
        }

        private void bwConv_DoWork(object sender, DoWorkEventArgs e)
        {
            // Options are read once before the loop, so ticking boxes in the main window during a
            // run does not affect that run.
            string DirChunks = Properties.Settings.Default.DirChunks;
            bool ExportPy = Properties.Settings.Default.ExportPy;
            bool ExportH2O = Properties.Settings.Default.ExportH2O;
            bool ExportOnlyFirstLOD = Properties.Settings.Default.ExportOnlyFirstLOD;
            bool ExportJson = Properties.Settings.Default.ExportJson;

            LOG("Searching files.\n", Color.Gray);
            // The stack constructor pushes the array in order, so the last dropped path is handled
            // first.
            var s = new Stack<string>((string[])e.Argument);
            // Paths are stored lowercased, so "A.mesh" and "a.mesh" dropped together are converted
            // once.
            var l = new SortedSet<string>();
            while (s.Count != 0)
            {
                var top = s.Pop();
                // Checked once per popped path, so a conversion already in progress finishes
                // before the cancel takes effect.
                if (bwConv.CancellationPending) { LOG("Cancel!\n", Color.Blue); e.Cancel = true; return; }

                // A path that is neither a file nor a directory is dropped without any log line.
                if (File.Exists(top))
                {
                    if (l.Add(top.ToLowerInvariant()))
                    {
                        LOG("Converting " + top + "\n", Color.Black);
                        try
                        {
                            // The extension test ignores case, so "Body.MESH" is converted. Output
                            // goes to the file's own folder.
                            if (Path.GetExtension(top).ToLowerInvariant().Equals(".mesh"))
                            {
                                LOG(" Assume MEC mesh.\n", Color.Gray);
                                new Program().Conv(top,
                                    Path.GetDirectoryName(top), DirChunks,
                                    ExportPy, ExportH2O, ExportOnlyFirstLOD, ExportJson);
                                LOG(" Success.\n", Color.Black);
                            }
                            else if (Path.GetExtension(top).ToLowerInvariant().Equals(".ebx") &&
                                     Path.GetFileNameWithoutExtension(top).ToLowerInvariant().StartsWith("skeleton_"))
                            {
                                LOG(" Assume MEC skeleton.\n", Color.Gray);
                                new Program().Skeleton(top);
                                LOG(" Success.\n", Color.Black);
                            }
                            else
                            {
                                LOG(" Unknown file extension skipped.\n", Color.Gray);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged with the full exception text, and the loop moves
                            // on to the next path, so one bad file does not end the run.
                            LOG(" Failure: " + ex + "\n", Color.PaleVioletRed);
                            continue;
                        }
                    }
                }
                else if (Directory.Exists(top))
                {
                    // Files are pushed before subdirectories, so subdirectories are popped and
                    // explored first.
                    foreach (var fp in Directory.GetFiles(top))
                        s.Push(fp);
                    foreach (var dp in Directory.GetDirectories(top))
                        s.Push(dp);
                }
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the worker waits until each line is appended. The disposed
        /// check covers a call that reaches the UI thread after the form has gone.
        /// </summary>
        private void LOG(string text, Color color)
        {
            if (richTextBox1.InvokeRequired)
                richTextBox1.Invoke(new Action<string, Color>(LOG), new object[] { text, color });
            else
            {
                if (this.IsDisposed) return;
                // The range just appended is selected and coloured; the selection stays at the end
                // of the text.
                int start = richTextBox1.TextLength;
                richTextBox1.AppendText(text);
                int end = richTextBox1.TextLength;
                richTextBox1.Select(start, end - start);
                richTextBox1.SelectionColor = color;
            }
        }

        private void bwConv_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bwConv_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run has already logged "Cancel!".
            if (e.Cancelled)
                return;
            // DoWork catches every conversion error itself, so Error is set only by a failure
            // outside that try, such as listing a folder that cannot be read.
            if (e.Error == null)
            {
                LOG("All done.", Color.Blue);
            }
            else
            {
                LOG("Error: " + e.Error, Color.Red);
            }
        }
    }
}
