using System;
using System.IO;

namespace GalraZo.Tests
{
    // Reads the program's own files from the repository, for what WPF cannot run here.
    internal static class SourceFiles
    {
        public static string Read(string relativePath)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the build output to the folder holding the solution file. If none is
            // found, dir becomes null and this throws.
            while (!File.Exists(Path.Combine(dir.FullName, "GalraZo.slnx")))
                dir = dir.Parent!;
            return File.ReadAllText(Path.Combine(dir.FullName, "src", "GalraZo", relativePath));
        }
    }
}
