// Does the host's part, and no more: loads the plug-in from this program's folder, creates its
// editor class and calls it as the host would.
// Usage: dotnet run --project example -- [profile.xml [saved.xml]]
using System;
using System.Xml;
using ProfileEditorCommons;

IPluginEditor_1_0 plugin = PluginLoader.Create();

plugin.Init();
Console.WriteLine("Title:   " + plugin.WindowTitle);
Console.WriteLine("Guid:    " + plugin.Solution.PluginGuid);
Console.WriteLine("Version: " + plugin.GetVersion());
Console.WriteLine("Info:    " + plugin.GetInfo());
try
{
    Console.WriteLine("Help:    " + plugin.GetHelp());
}
catch (Exception e)
{
    Console.WriteLine("Help:    " + e.Message);
}

if (args.Length > 0)
{
    try
    {
        XmlDocument profile = new XmlDocument();
        profile.Load(args[0]);
        plugin.SetProfile(profile);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
        plugin.Deinit();
        return 1;
    }
}
else
{
    plugin.ClearProfile();
}

plugin.ValidateProfile();
XmlDocument saved = plugin.GetProfile();
if (args.Length > 1)
{
    saved.Save(args[1]);
}
else
{
    saved.Save(Console.Out);
    Console.WriteLine();
}
plugin.Deinit();
return 0;
