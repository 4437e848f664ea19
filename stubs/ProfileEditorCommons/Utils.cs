// Stands in for the host's help helper library, which can't be had here.
using System;
using System.IO;
using System.Reflection;

namespace Intel.SCSUICommons
{
    public static class Utils
    {
        /// <summary>
        /// Writes each embedded resource of the assembly whose name has a ".Help." part into the
        /// folder, under the rest of that name; throws when the folder or a file can't be written.
        /// </summary>
        public static void ExtractHelpFiles(string folder, Assembly assembly)
        {
            const string helpPart = ".Help.";
            Directory.CreateDirectory(folder);
            foreach (string name in assembly.GetManifestResourceNames())
            {
                int help = name.IndexOf(helpPart, StringComparison.Ordinal);
                if (help < 0)
                    continue;
                using (Stream resource = assembly.GetManifestResourceStream(name))
                using (FileStream file = File.Create(Path.Combine(folder, name.Substring(help + helpPart.Length))))
                {
                    resource.CopyTo(file);
                }
            }
        }
    }
}
