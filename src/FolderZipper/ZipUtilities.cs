/*
 * Packs a folder tree or a single file into a zip archive and extracts archives back to disk with
 * SharpZipLib. ZipFiles gets its file list from the recursive GenerateFileList, names each entry
 * relative to the folder's parent and writes each file whole, while ZipFile streams one file in
 * 4096-byte chunks. UnZipFiles reads entries in order, writes only those whose resolved path stays
 * under the output folder (checked by IsWithinFolder), and shows any exception in a message box
 * instead of throwing. FastUnzip hands extraction to FastZip, which reports through
 * FastZipProgress and asks MyOverWriteDelegate before overwriting. All of them raise the shared
 * static ZipProgressGross event when it has subscribers.
 */
using App.Support;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using AldaVio;

namespace FolderZipper
{
	public static class ZipUtilities
	{
		/// <summary>
		/// Set by MyOverWriteDelegate when the user accepts the second dialog; no method here
		/// clears it, so it also applies to later FastUnzip calls.
		/// </summary>
		private static bool overwriteAll;

		/// <summary>
		/// Always raised with a null sender; each argument set carries a total, a current position
		/// and a message.
		/// </summary>
		public static event ProgressHandler ZipProgressGross;

		public static void ZipFiles(string inputFolderPath, string outputPathAndFile, string password)
		{
			// Holds full paths. An empty folder is stored as a formatted string instead, so it
			// still gets an entry.
			ArrayList arrayList = GenerateFileList(inputFolderPath);
			// With "C:\Lib\Parts" the parent "C:\Lib" is 6 characters, plus 1 for the separator
			// gives 7, so "C:\Lib\Parts\a.txt" becomes entry "Parts\a.txt" and the top folder's
			// name is kept. A parent that already ends in a separator (a drive or file-system
			// root) gets no extra 1, so the first letter of each entry is kept.
			int trimLength = Directory.GetParent(inputFolderPath).ToString().Length;
			if (!Directory.GetParent(inputFolderPath).ToString().EndsWith(Path.DirectorySeparatorChar.ToString()))
				trimLength++;
			// File.Create replaces any existing archive at this path.
			ZipOutputStream zipOutputStream = new ZipOutputStream(File.Create(outputPathAndFile));
			try
			{
				if (password != null && password != string.Empty)
				{
					zipOutputStream.Password = password;
				}
				// Level 9 is the strongest deflate compression.
				zipOutputStream.SetLevel(9);
				int index = 0;
				foreach (string fileName in arrayList)
				{
					if (ZipProgressGross != null)
					{
						// The total is Count - 1 so the last index equals it: with 3 files the
						// reports are 0, 1 and 2 of 2.
						ZipProgressGross(null, new ProgressEventArgs(arrayList.Count - 1, index++, string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(7652)), fileName)));
					}
					// The entry is put before the suffix check and before the read, so skipped files
					// still appear as entries with no data; a file that cannot be read stops the zip.
					ZipEntry entry = new ZipEntry(fileName.Remove(0, trimLength));
					zipOutputStream.PutNextEntry(entry);
					if (fileName.EndsWith(ResourceLookup.StringTable.GetString(7678)))
					{
						continue;
					}
					try
					{
						using (FileStream fileStream = File.OpenRead(fileName))
						{
							// Each file is read into one buffer the size of the file.
							byte[] array = new byte[fileStream.Length];
							fileStream.Read(array, 0, array.Length);
							zipOutputStream.Write(array, 0, array.Length);
						}
					}
					catch (IOException)
					{
						throw;
					}
				}
				// Finish writes the archive's central directory. The finally block disposes the
				// stream even when a read throws.
				zipOutputStream.Finish();
				zipOutputStream.Close();
			}
			finally
			{
				if (zipOutputStream != null)
				{
					zipOutputStream.Dispose();
				}
			}
		}

		public static void ZipFile(string inputFileNameAndPath, string outputPathAndFile)
		{
			ZipOutputStream zipOutputStream = new ZipOutputStream(File.Create(outputPathAndFile));
			try
			{
				zipOutputStream.SetLevel(9);
				byte[] buffer = new byte[4096];
				// The entry gets only the file name, and its time is the moment of zipping, not
				// the file's own time.
				ZipEntry zipEntry = new ZipEntry(Path.GetFileName(inputFileNameAndPath));
				zipEntry.DateTime = DateTime.Now;
				zipOutputStream.PutNextEntry(zipEntry);
				using (FileStream fileStream = File.OpenRead(inputFileNameAndPath))
				{
					int sourceBytes;
					// The last pass writes the zero-byte read, then the loop ends.
					do
					{
						sourceBytes = fileStream.Read(buffer, 0, buffer.Length);
						zipOutputStream.Write(buffer, 0, sourceBytes);
					}
					while (sourceBytes > 0);
				}
				zipOutputStream.Finish();
				zipOutputStream.Close();
			}
			finally
			{
				if (zipOutputStream != null)
				{
					zipOutputStream.Dispose();
				}
			}
		}

		/// <summary>
		/// Depth-first: a folder's files come before the contents of its subfolders.
		/// </summary>
		private static ArrayList GenerateFileList(string directory)
		{
			ArrayList arrayList = new ArrayList();
			bool isEmpty = true;
			string[] files = Directory.GetFiles(directory);
			for (int i = 0; i < files.Length; i++)
			{
				arrayList.Add(files[i]);
				isEmpty = false;
			}
			// Only a folder with neither files nor subfolders gets the placeholder entry.
			if (isEmpty && Directory.GetDirectories(directory).Length == 0)
			{
				arrayList.Add(string.Format(ResourceLookup.StringTable.GetString(7684), directory));
			}
			string[] directories = Directory.GetDirectories(directory);
			for (int i = 0; i < directories.Length; i++)
			{
				foreach (object obj in GenerateFileList(directories[i]))
				{
					arrayList.Add(obj);
				}
			}
			return arrayList;
		}

		public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile, Workspace ws)
		{
			byte[] array = null;
			try
			{
				ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipPathAndFile));
				try
				{
					if (password != null && password != string.Empty)
					{
						zipInputStream.Password = password;
					}
					ZipEntry entry;
					while ((entry = zipInputStream.GetNextEntry()) != null)
					{
						string directoryName = outputFolder;
						string fileName = Path.GetFileName(entry.Name);
						if (ZipProgressGross != null)
						{
							// Progress is fixed at 50 of 100 for every entry, since the entry
							// count is not known ahead.
							ZipProgressGross(null, new ProgressEventArgs(100, 50, string.Format(ResourceLookup.StringTable.GetString(7696), fileName)));
						}
						if (directoryName != "")
						{
							Directory.CreateDirectory(directoryName);
						}
						// Entries whose name ends in a separator have an empty file name and are
						// skipped, as are names containing the looked-up text.
						if (fileName == string.Empty || entry.Name.IndexOf(ResourceLookup.StringTable.GetString(7728)) >= 0)
						{
							continue;
						}
						string fullPath = string.Format(ResourceLookup.StringTable.GetString(7740), directoryName, entry.Name);
						fullPath = fullPath.Replace(ResourceLookup.StringTable.GetString(7758), ResourceLookup.StringTable.GetString(7766));
						// Entries that resolve outside the output folder are skipped without a
						// message.
						if (!IsWithinFolder(directoryName, fullPath))
						{
							continue;
						}
						string fullDirPath = Path.GetDirectoryName(fullPath);
						if (!Directory.Exists(fullDirPath))
						{
							Directory.CreateDirectory(fullDirPath);
						}
						using (FileStream fileStream = File.Create(fullPath))
						{
							int size = 2048;
							array = new byte[2048];
							while (true)
							{
								// Read returns 0 at the end of the current entry, not the end of
								// the archive.
								size = zipInputStream.Read(array, 0, array.Length);
								if (size <= 0)
								{
									break;
								}
								fileStream.Write(array, 0, size);
							}
							fileStream.Close();
						}
					}
					zipInputStream.Close();
				}
				finally
				{
					if (zipInputStream != null)
					{
						zipInputStream.Dispose();
					}
				}
				// Reached only when every entry was read without an exception.
				if (deleteZipFile)
				{
					File.Delete(zipPathAndFile);
				}
			}
			catch (Exception ex)
			{
				// Every exception ends here, so a caller cannot tell from the return that
				// extraction failed.
				XtraMessageBox.Show(ws.MainForm, ex.Message, StubHelpers.Echo(ResourceLookup.StringTable.GetString(7772)));
			}
		}

		/// <summary>
		/// Both paths are made absolute before comparing. Root "C:\Out" becomes "C:\Out\", so
		/// "C:\Output\a" does not match, and "C:\Out\..\x.txt" resolves to "C:\x.txt" and fails.
		/// The comparison ignores case.
		/// </summary>
		private static bool IsWithinFolder(string folder, string path)
		{
			string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		public static void FastUnzip(string ZipFile, string Target, string passWord)
		{
			FastZipEvents fastZipEvents = new FastZipEvents();
			fastZipEvents.Progress = new ICSharpCode.SharpZipLib.Core.ProgressHandler(FastZipProgress);
			FastZip fastZip = new FastZip(fastZipEvents);
			fastZip.RestoreDateTimeOnExtract = true;
			fastZip.RestoreAttributesOnExtract = true;
			fastZip.CreateEmptyDirectories = true;
			fastZip.Password = passWord;
			// With Overwrite.Prompt, FastZip calls MyOverWriteDelegate for each file that already
			// exists.
			fastZip.ExtractZip(ZipFile, Target, FastZip.Overwrite.Prompt, new FastZip.ConfirmOverwriteDelegate(MyOverWriteDelegate), "", "", true);
		}

		private static void FastZipProgress(object sender, ICSharpCode.SharpZipLib.Core.ProgressEventArgs progressEventArgs)
		{
			if (ZipProgressGross == null)
			{
				return;
			}
			// Convert.ToInt32 rounds the percentage, so 49.6 is reported as 50.
			ZipProgressGross(null, new ProgressEventArgs(100, Convert.ToInt32(progressEventArgs.PercentComplete), string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(7800)), progressEventArgs.Name)));
		}

		private static bool MyOverWriteDelegate(string fileName)
		{
			// Once the user has chosen "all", both dialogs are skipped.
			if (overwriteAll)
			{
				return true;
			}
			// The first dialog asks about this file. The second is shown only after a yes.
			bool declined = XtraMessageBox.Show(string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(7830)), fileName), StubHelpers.Echo(ResourceLookup.StringTable.GetString(7872)), MessageBoxButtons.YesNo) != DialogResult.Yes;
			if (!declined)
			{
				if (XtraMessageBox.Show(string.Format(StubHelpers.Echo(ResourceLookup.StringTable.GetString(7910)), fileName), StubHelpers.Echo(ResourceLookup.StringTable.GetString(7942)), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					overwriteAll = true;
				}
			}
			// The first answer decides this file; the second only decides the later ones.
			return !declined;
		}
	}
}
