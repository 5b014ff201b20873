/*
 * Packs named files or folders under one base path into a single archive. CompressFiles and
 * CompressFolders differ only in the flag they pass to CompressProcedure, which creates the
 * destination folder if needed. It then either hands the work to an external archiver for the
 * "rar" format or writes a zip with System.IO.Compression.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace FilesEvents.Methods
{
    internal class Compress
    {
        #region Methods

        internal static void CompressFiles(string path, List<string> fileNames, string destinationFolder, string zipName, string compressFormat)
        {
            CompressProcedure(path, fileNames, destinationFolder, zipName, compressFormat, false);
        }

        internal static void CompressFolders(string path, List<string> folderNames, string destinationFolder, string zipName, string compressFormat)
        {
            CompressProcedure(path, folderNames, destinationFolder, zipName, compressFormat, true);
        }

        private static void CompressProcedure(string path, List<string> names, string destinationFolder, string zipName, string compressFormat, bool folders)
        {
            if (!Directory.Exists(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }

            // Only the exact lowercase "rar" picks this path; every other value, "RAR" included,
            // produces a zip. ChangeExtension turns backup.zip or backup into backup.rar.
            if (compressFormat == "rar")
            {
                CompressRar(path, names, Path.Combine(destinationFolder, Path.ChangeExtension(zipName, ".rar")));
                return;
            }

            // The .zip suffix is added unless already present, checked case-sensitively: backup
            // gives backup.zip, backup.ZIP gives backup.ZIP.zip.
            string zipPath = Path.Combine(destinationFolder, zipName.EndsWith(".zip") ? zipName : zipName + ".zip");
            // Create mode makes a new archive and throws if the file already exists, so rerunning
            // with the same name fails instead of replacing or appending.
            using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                foreach (string name in names)
                {
                    string source = Path.Combine(path, name);
                    if (!folders)
                    {
                        // The entry is named exactly as given, so a name holding a subpath keeps
                        // that subpath inside the zip.
                        zip.CreateEntryFromFile(source, name);
                        continue;
                    }
                    // This explicit directory entry makes the folder appear even when it holds no
                    // files; empty subfolders deeper down get no entry, since only files are
                    // enumerated below.
                    zip.CreateEntry(name + "/");
                    foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                    {
                        // Entries take the folder name plus each file's path relative to it, with
                        // forward slashes: docs\a\b.txt becomes docs/a/b.txt.
                        zip.CreateEntryFromFile(file, Path.Combine(name, Path.GetRelativePath(source, file)).Replace('\\', '/'));
                    }
                }
            }
        }

        private static void CompressRar(string path, List<string> names, string rarPath)
        {
            // Each source is the base path joined with one name, every one quoted and separated by
            // spaces after the quoted archive path.
            string arg = string.Format("a -ep1 -r \"{0}\" \"{1}\"", rarPath, string.Join("\" \"", names.ConvertAll(n => Path.Combine(path, n))));
            var startInfo = new ProcessStartInfo()
            {
                ErrorDialog = false,
                UseShellExecute = true,
                Arguments = arg,
                FileName = "C:\\Program Files\\WinRAR\\WinRAR.exe",
                CreateNoWindow = false,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            var process = Process.Start(startInfo);
            // Process.Start can return null when shell execution starts no new process; otherwise
            // this blocks until the archiver exits.
            process?.WaitForExit();
        }

        #endregion
    }
}
