using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AldaVio;
using AldaVio.CustomDXValidationRules;
using FolderZipper;
using Xunit;

namespace AldaVio.Tests
{
    /// <summary>
    /// Tests for folder zipping and unzipping, overwrite prompts, and the path and number
    /// validation rules.
    /// </summary>
    public class ZipAndRulesTests
    {
        private static string NewFolder()
        {
            // Each call gets its own folder, so tests never share files.
            string folder = Path.Combine(Path.GetTempPath(), "dlg-zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Makes root/Parts with a.txt and sub/b.bin, and returns the Parts folder.</summary>
        private static string MakeParts(string root)
        {
            string parts = Path.Combine(root, "Parts");
            Directory.CreateDirectory(Path.Combine(parts, "sub"));
            File.WriteAllText(Path.Combine(parts, "a.txt"), "alpha");
            File.WriteAllBytes(Path.Combine(parts, "sub", "b.bin"), new byte[] { 1, 2, 3 });
            return parts;
        }

        /// <summary>
        /// Answers the message boxes that open while the action runs, in order: each answer is the
        /// caption of the box and the text of the button to press.
        /// </summary>
        internal static void AnswerBoxes(Action action, params string[][] answers)
        {
            // Only the answer at the front of the queue is matched, so a box that opens out of
            // turn stays open until its answer comes up.
            Queue<string[]> pending = new Queue<string[]>(answers);
            // This timer ticks on the UI thread, and it keeps ticking inside a message box's modal
            // loop. That is how buttons get pressed while action blocks.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    if (pending.Count == 0)
                        return;
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Text != pending.Peek()[0])
                            continue;
                        foreach (Control control in form.Controls)
                        {
                            if (control is Button && control.Text == pending.Peek()[1])
                            {
                                pending.Dequeue();
                                ((Button)control).PerformClick();
                                // Presses one button per tick, so the next answer waits for a
                                // later tick, after this box has closed.
                                return;
                            }
                        }
                    }
                };
                timer.Start();
                action();
            }
            // Every answer must have been used, so a box that never opened fails the test.
            Assert.Empty(pending);
        }

        [Fact]
        public void J15_FolderZippedAndUnzippedComesBackTheSameWithProgress()
        {
            string root = NewFolder();
            string parts = MakeParts(root);
            string zip = Path.Combine(root, "parts.zip");
            List<AldaVio.ProgressEventArgs> reports = new List<AldaVio.ProgressEventArgs>();
            ProgressHandler handler = delegate (object sender, AldaVio.ProgressEventArgs e) { reports.Add(e); };
            // The event is static, so the handler is removed in finally to keep later tests from
            // adding to this list.
            ZipUtilities.ZipProgressGross += handler;
            try
            {
                ZipUtilities.ZipFiles(parts, zip, null);
                ZipUtilities.FastUnzip(zip, Path.Combine(root, "out"), null);
            }
            finally
            {
                ZipUtilities.ZipProgressGross -= handler;
            }

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(root, "out", "Parts", "a.txt")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(root, "out", "Parts", "sub", "b.bin")));
            // The gross progress counts the whole job as one step: first 0 of 1, then 1.
            Assert.Equal(1, reports[0].Maximum);
            Assert.Equal(new[] { 0, 1 }, new[] { reports[0].Value, reports[1].Value });
        }

        [Fact]
        public void J15_ZipFileAndPasswordArchiveOpenThroughFastUnzip()
        {
            string root = NewFolder();
            string parts = MakeParts(root);
            ZipUtilities.ZipFiles(parts, Path.Combine(root, "locked.zip"), "secret");
            ZipUtilities.ZipFile(Path.Combine(parts, "a.txt"), Path.Combine(root, "one.zip"));

            // FastUnzip hands its password on, so an encrypted archive extracts.
            ZipUtilities.FastUnzip(Path.Combine(root, "locked.zip"), Path.Combine(root, "out"), "secret");
            ZipUtilities.FastUnzip(Path.Combine(root, "one.zip"), Path.Combine(root, "single"), null);

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(root, "out", "Parts", "a.txt")));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(root, "single", "a.txt")));
        }

        [Fact]
        public void J15_FolderDirectlyUnderTheRootKeepsTheFirstLetterOfItsEntries()
        {
            // A folder directly under the root of the temp drive. The test returns without
            // checking anything when it may not create one there.
            string folder = Path.Combine(Path.GetPathRoot(Path.GetTempPath()), "dlgzip" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }
            string zip = Path.Combine(NewFolder(), "root.zip");
            try
            {
                File.WriteAllText(Path.Combine(folder, "a.txt"), "alpha");
                ZipUtilities.ZipFiles(folder, zip, null);
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            using (ICSharpCode.SharpZipLib.Zip.ZipFile archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
            {
                // The whole folder name, first letter included, comes before the file name.
                // Backslashes are changed to slashes before comparing.
                Assert.Equal(Path.GetFileName(folder) + "/a.txt", archive[0].Name.Replace('\\', '/'));
            }
        }

        [Fact]
        public void J15_UnZipFilesSkipsEntriesThatResolveOutsideTheTargetFolder()
        {
            string root = NewFolder();
            string zip = Path.Combine(root, "parts.zip");
            ZipUtilities.ZipFiles(MakeParts(root), zip, null);
            // The entry path comes from the path format string; with the string table's stand-in
            // it resolves against the current folder, so it lands outside the target folder.
            string landing = Path.GetFullPath(ResourceLookup.StringTable.GetString(7740));

            string target = Path.Combine(root, "out");
            ZipUtilities.UnZipFiles(zip, target, null, true, null);

            Assert.Empty(Directory.GetFileSystemEntries(target));
            Assert.False(File.Exists(landing));
            // The archive itself is gone after the call.
            Assert.False(File.Exists(zip));
            MethodInfo isWithinFolder = typeof(ZipUtilities).GetMethod("IsWithinFolder", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True((bool)isWithinFolder.Invoke(null, new object[] { target, Path.Combine(target, "Parts", "a.txt") }));
            Assert.False((bool)isWithinFolder.Invoke(null, new object[] { target, Path.Combine(target, "..", "a.txt") }));
            // For a target ".../out", the path ".../output/a.txt" shares the prefix but is
            // outside, so the check is more than a string prefix test.
            Assert.False((bool)isWithinFolder.Invoke(null, new object[] { target, target + "put" + Path.DirectorySeparatorChar + "a.txt" }));
        }

        [Fact]
        public void J15_FastUnzipOverwritesAnExistingFileOnlyAfterYes()
        {
            string root = NewFolder();
            string zip = Path.Combine(root, "parts.zip");
            ZipUtilities.ZipFiles(MakeParts(root), zip, null);
            string target = Path.Combine(root, "out");
            ZipUtilities.FastUnzip(zip, target, null);
            string file = Path.Combine(target, "Parts", "a.txt");
            // The captions of the two prompt boxes come from the string table.
            string overwrite = ResourceLookup.StringTable.GetString(7872);
            string overwriteAll = ResourceLookup.StringTable.GetString(7942);

            // Yes to this file and No to all others: this file is overwritten, and the next
            // extraction asks again.
            File.WriteAllText(file, "old");
            AnswerBoxes(() => ZipUtilities.FastUnzip(zip, target, null), new[] { overwrite, "Yes" }, new[] { overwriteAll, "No" }, new[] { overwrite, "No" });
            Assert.Equal("alpha", File.ReadAllText(file));

            // Both files already exist, so each one asks. No to both leaves a.txt as "old".
            File.WriteAllText(file, "old");
            AnswerBoxes(() => ZipUtilities.FastUnzip(zip, target, null), new[] { overwrite, "No" }, new[] { overwrite, "No" });
            Assert.Equal("old", File.ReadAllText(file));
        }

        [Fact]
        public void J19_NotEmptyMustBeNumericAcceptsOnlyANumber()
        {
            NotEmptyMustBeNumeric rule = new NotEmptyMustBeNumeric();
            Assert.True(rule.Validate(null, "12.5"));
            // A number followed by a unit is rejected, and so are empty and null.
            Assert.False(rule.Validate(null, "12 mm"));
            Assert.False(rule.Validate(null, ""));
            Assert.False(rule.Validate(null, null));
        }

        [Fact]
        public void J19_NotEmptyNoIllegalPathAndFileCharsAcceptsOnlyABareFileName()
        {
            NotEmptyNoIllegalPathAndFileChars rule = new NotEmptyNoIllegalPathAndFileChars();
            Assert.True(rule.Validate(null, "Mixer 12.dwg"));
            // A separator makes the value a path, not a bare file name. The NUL character is
            // illegal.
            Assert.False(rule.Validate(null, "Blocks" + Path.DirectorySeparatorChar + "Mixer 12.dwg"));
            Assert.False(rule.Validate(null, "Mixer\0"));
            Assert.False(rule.Validate(null, ""));
        }

        [Fact]
        public void J19_NotEmptyNoIllegalPathCharsAcceptsAFullPath()
        {
            NotEmptyNoIllegalPathChars rule = new NotEmptyNoIllegalPathChars();
            Assert.True(rule.Validate(null, Path.Combine(Path.GetTempPath(), "Blocks", "Mixer 12.dwg")));
            Assert.False(rule.Validate(null, "Blocks\0"));
            Assert.False(rule.Validate(null, null));
        }

        [Fact]
        public void J19_NotEmptyNoIllegalPathCharsMustExistAcceptsOnlyAnExistingFolder()
        {
            NotEmptyNoIllegalPathCharsMustExist rule = new NotEmptyNoIllegalPathCharsMustExist();
            string folder = NewFolder();
            // Only an existing folder passes. A well-formed path that does not exist fails.
            Assert.True(rule.Validate(null, folder));
            Assert.False(rule.Validate(null, Path.Combine(folder, "missing")));
            Assert.False(rule.Validate(null, folder + "\0"));
            Assert.False(rule.Validate(null, ""));
        }
    }
}
