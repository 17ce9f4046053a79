/*
 * Drives the WinForms windows in-process: the main window's layout, the .bat it writes for texture
 * conversion, the export checkbox's saving, and the log window's background conversion and
 * cancellation. Each test gets a fresh temporary folder that Dispose deletes. No Application.Run
 * loop is running, so the tests pump messages themselves for shown forms, timers and
 * BackgroundWorker events to make progress.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DecMECMesh.Properties;
using Xunit;

namespace DecMECMesh.Tests
{
    /// <summary>
    /// The program's own windows, on the display that the README's test command starts.
    /// </summary>
    public class WindowTests : IDisposable
    {
        readonly string dir = Samples.NewDir();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Pumps messages until the condition holds, so the worker's log lines and completion reach
        /// the form, giving up after 60 seconds.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < until) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checking once more after the loop makes a timeout fail the test.
            Assert.True(done());
        }

        [Fact]
        public void MainWindowOpensWithItsGroupsAndButtonImage()
        {
            using (var form = new Form1()) {
                form.Show();
                Application.DoEvents();
                Assert.Equal(new[] { "Convert .mesh to .py for Blender", "Convert dds textures to png" },
                    form.Controls.OfType<GroupBox>().Select(g => g.Text));
                var button = (Button)form.Controls.Find("buttonConvertMesh", true).Single();
                Assert.NotNull(button.Image);
                Assert.True(button.AllowDrop);
            }
        }

        [Fact]
        public void BatFileNamesEveryTextureInTheCodePageCmdReads()
        {
            // Non-ASCII folder and file names test the encoding the .bat is written in.
            Directory.CreateDirectory(Path.Combine(dir, "Texturé", "deep"));
            File.WriteAllBytes(Path.Combine(dir, "Texturé", "ä.dds"), new byte[4]);
            File.WriteAllBytes(Path.Combine(dir, "Texturé", "deep", "b.dds"), new byte[4]);
            Settings.Default.DirRes = dir;
            // The .bat is written beside the program, not in the test folder, so the finally below
            // deletes it.
            var bat = Path.Combine(Application.StartupPath, "Convert-dds-textures-to-png.bat");

            using (var form = new Form1())
            using (var answer = new System.Windows.Forms.Timer { Interval = 200 }) {
                form.Show();
                // Accepts the folder dialog, which keeps the folder it was given, then the message box.
                answer.Tick += (s, e) => {
                    foreach (var dialog in Application.OpenForms.OfType<Form>().Where(f => f != form).ToList())
                        dialog.DialogResult = DialogResult.OK;
                };
                // The timer ticks on this thread's message loop, which the modal dialogs keep
                // running while PerformClick waits for them.
                answer.Start();
                ((Button)form.Controls.Find("buttonConvertDDS2png", true).Single()).PerformClick();
            }
            try {
                // The .bat is decoded in the console's OEM code page, as cmd reads it; it names
                // every .dds, subfolders included, with forward slashes.
                var oem = System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
                Assert.Equal(new[] {
                    "SET RESDIR=" + dir,
                    "SET TEXCONV=texconv.exe -f R8G8B8A8_UNORM_SRGB -ft png ",
                    "%TEXCONV% -o \"%RESDIR%/Texturé\" \"%RESDIR%/Texturé/ä.dds\"",
                    "%TEXCONV% -o \"%RESDIR%/Texturé/deep\" \"%RESDIR%/Texturé/deep/b.dds\"" },
                    oem.GetString(File.ReadAllBytes(bat)).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            } finally {
                File.Delete(bat);
            }
        }

        [Fact]
        public void ExportCheckBoxIsSavedAtOnce()
        {
            using (var form = new Form1()) {
                form.Show();
                var json = (CheckBox)form.Controls.Find("cbJson", true).Single();
                // Kept so the finally can put the saved setting back.
                var before = Settings.Default.ExportJson;
                try {
                    json.Checked = !before;
                    // Reload rereads the stored value, so this passes only if the checkbox handler
                    // saved the change at once.
                    Settings.Default.Reload();
                    Assert.Equal(!before, Settings.Default.ExportJson);
                } finally {
                    json.Checked = before;
                }
            }
        }

        [Fact]
        public void LogWindowConvertsWhatTheExportSettingsAskForBesideEachFile()
        {
            Samples.WriteMesh(Path.Combine(dir, "a_mesh.mesh"));
            Samples.WriteSkeleton(Path.Combine(dir, "skeleton_test.ebx"));
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a mesh");
            File.WriteAllBytes(Path.Combine(dir, "broken.mesh"), new byte[10]);
            // Only H2O and JSON for the first level are asked for, so no .py appears and only
            // level 1 gets .h2o files.
            Settings.Default.ExportPy = false;
            Settings.Default.ExportH2O = true;
            Settings.Default.ExportJson = true;
            Settings.Default.ExportOnlyFirstLOD = true;

            using (var form = new ConvMeshForm()) {
                form.Show();
                // The worker takes an array of paths, and a folder is walked for its files.
                form.bwConv.RunWorkerAsync(new[] { dir });
                var log = form.Controls.OfType<RichTextBox>().Single();
                PumpUntil(() => log.Text.Contains("All done."));
                // An unknown extension is logged and skipped, and a .mesh that fails to read is
                // logged as a failure while the run goes on to the end.
                Assert.Contains("notes.txt\n Unknown file extension skipped.", log.Text);
                Assert.Contains("broken.mesh\n Assume MEC mesh.\n Failure: ", log.Text);
            }
            // Ordinal sort makes the comparison stable; the skeleton is converted too, and the
            // mesh's JSON is named like its level script.
            Assert.Equal(new[] { "a_mesh-lod1.json", "a_mesh.mesh", "a_mesh_1_1.h2o", "a_mesh_1_2.h2o", "broken.mesh", "notes.txt",
                "skeleton_test.ebx", "skeleton_test.json", "skeleton_test.skel.txt" },
                Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Fact]
        public void ClosingTheLogWindowWhileItConvertsCancelsInstead()
        {
            Samples.WriteMesh(Path.Combine(dir, "a_mesh.mesh"));

            using (var form = new ConvMeshForm()) {
                form.Show();
                // The worker waits for this thread to show its first log line, so it is still busy.
                form.bwConv.RunWorkerAsync(new[] { dir });
                // While the worker runs, Close only asks it to cancel and keeps the form open.
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.True(form.bwConv.CancellationPending);

                var completed = false;
                // Hooked after starting, yet not missed: completion is posted to this thread and
                // runs only once PumpUntil pumps messages.
                form.bwConv.RunWorkerCompleted += (s, e) => completed = true;
                var log = form.Controls.OfType<RichTextBox>().Single();
                PumpUntil(() => completed);
                Assert.Contains("Cancel!", log.Text);
                Assert.DoesNotContain("Converting", log.Text);
                // With the worker finished, a second Close closes and disposes the form.
                form.Close();
                Assert.True(form.IsDisposed);
            }
            // Only the mesh remains, since the cancel came before anything was converted.
            Assert.Equal(new[] { Path.Combine(dir, "a_mesh.mesh") }, Directory.GetFiles(dir));
        }
    }
}
