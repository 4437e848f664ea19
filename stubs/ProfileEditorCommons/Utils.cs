// Stands in for the host's help helper library, which can't be had here.
using System.Reflection;

namespace Intel.SCSUICommons
{
    public static class Utils
    {
        /// <summary>
        /// Extracts the help files embedded in the assembly into the folder.
        /// </summary>
        public static void ExtractHelpFiles(string folder, Assembly assembly)
        {
        }
    }
}
