/*
 * Extracts a .zip with the framework's ZipFile and any other archive by running WinRAR.
 * DecompressMethod splits the full path, creates the destination folder if needed and dispatches
 * through DecompressProcedure. Failures surface as exceptions for the caller.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace FilesEvents.Files.Decompression.Methods
{
    internal class Decompress
    {
        #region Methods

        internal static void DecompressMethod(string fileName, string destinationFolder)
        {

            // For example, "C:\in\a.rar" splits into "C:\in" and "a.rar".
            string path = Path.GetDirectoryName(fileName);
            fileName = Path.GetFileName(fileName);

            if (!Directory.Exists(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }
            DecompressProcedure(path, fileName, destinationFolder);
        }


        private static bool DecompressProcedure(string path, string fileName, string destinationFolder)
        {

            //aqui valido si es zip o rar
            if(fileName.EndsWith(".zip"))
            {
                try
                {
                    // The name test is case-sensitive, so "a.ZIP" takes the WinRAR branch. This
                    // overload throws if an extracted file already exists in the destination.
                    System.IO.Compression.ZipFile.ExtractToDirectory(Path.Combine(path, fileName), destinationFolder);
                    return true;
                }
                catch (Exception)
                {

                    throw;
                }
            }
            else
            {
                // Rebuilds the path with a backslash, so the archive is found in the folder it was
                // split from.
                string rarPath = path + "\\" + fileName;
                string outPath = destinationFolder;
                return DecompressRar(rarPath, outPath);
            }
        }


        private static bool DecompressRar(string rarPath, string outPath)
        {
            try
            {
                // Both paths are quoted so spaces survive, and the output folder gets a trailing
                // backslash.
                string arg = string.Format("x -s \"{0}\" *.* \"{1}\\\"", rarPath, outPath);
                var startInfo = new ProcessStartInfo()
                {
                    ErrorDialog = false,
                    UseShellExecute = true,
                    Arguments = arg,
                    FileName = "C:\\Program Files\\WinRAR\\WinRAR.exe",
                    CreateNoWindow = false,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                using (var process = Process.Start(startInfo))
                {
                    process?.WaitForExit();
                    // With shell execute, Process.Start may return null, which skips the wait and
                    // the exit check and returns true. A non-zero exit code becomes an exception.
                    if (process != null && process.ExitCode != 0)
                    {
                        throw new InvalidOperationException("Extraction failed with exit code " + process.ExitCode + ".");
                    }
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

    }
}
