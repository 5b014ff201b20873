/*
 * Thin wrappers over Directory.GetFiles and Directory.GetDirectories that search every level below
 * a start folder, treat the name as a pattern accepting * and ? wildcards, and return full paths
 * as a list; a missing start folder throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FilesEvents.Methods
{
    internal class Locate
    {
        internal static List<string> LocateFile(string initialFolder, string fileName)
        {
            return Directory.GetFiles(initialFolder, fileName, SearchOption.AllDirectories).ToList();
        }

        internal static List<string> LocateFolder(string initialFolder, string folderName)
        {
            return Directory.GetDirectories(initialFolder, folderName, SearchOption.AllDirectories).ToList();
        }
    }
}
