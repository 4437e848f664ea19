/*
 * Checks the plug-in's help and info as the host reaches them. Init followed by GetHelp must give
 * an extracted default.htm. Deinit must remove that file's folder. A plain file left at the
 * folder's path must make GetHelp throw PluginGeneralException with the folder named in the
 * message.
 */
using System;
using System.IO;
using ProfileEditorCommons;
using Xunit;
using static PluginLoader;

namespace ProSSDProfileEditorPlugin.Tests
{
    /// <summary>
    /// One class, so that its tests, which share the help cache folder, don't run at once.
    /// </summary>
    public class PluginHelpTests
    {
        [Fact]
        public void InitExtractsTheHelpAndDeinitRemovesIt()
        {
            IPluginEditor_1_0 plugin = Create();
            plugin.Init();

            Uri help = plugin.GetHelp();

            Assert.Equal("default.htm", Path.GetFileName(help.LocalPath));
            Assert.Contains("Supported Devices:", File.ReadAllText(help.LocalPath));
            plugin.Deinit();
            Assert.False(Directory.Exists(Path.GetDirectoryName(help.LocalPath)));
        }

        [Fact]
        public void HelpFailsNamingTheFolderWhenItCanNotBeExtracted()
        {
            IPluginEditor_1_0 plugin = Create();
            plugin.Init();
            string folder = Path.GetDirectoryName(plugin.GetHelp().LocalPath);
            plugin.Deinit();
            // A file with the folder's name means the folder can't be created at that path. This
            // test relies on a new plug-in choosing the same path.
            File.WriteAllText(folder, "a plain file where the help folder goes");
            try
            {
                plugin = Create();
                plugin.Init();

                PluginGeneralException e = Assert.Throws<PluginGeneralException>(() => plugin.GetHelp());
                Assert.Contains(folder, e.Message);
            }
            finally
            {
                // Removes the blocking file so that later runs can extract the help again.
                File.Delete(folder);
            }
        }

        [Fact]
        public void InfoIsTheInfoTemplate()
        {
            Assert.Contains("<div id=\"pluginEditor_@PLUGIN@\">", Create().GetInfo());
        }
    }
}
