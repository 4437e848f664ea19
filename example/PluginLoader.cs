using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ProfileEditorCommons;

/// <summary>
/// Creates the plug-in as the host does: the class in ProSSDProfileEditorPlugin.dll, beside this
/// program, that implements IPluginEditor_1_0. The tests create it through this too.
/// </summary>
static class PluginLoader
{
    public static IPluginEditor_1_0 Create()
    {
        Assembly plugin = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "ProSSDProfileEditorPlugin.dll"));
        Type[] types;
        try
        {
            types = plugin.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            // The views' WPF base can't load without WPF; the other types can.
            types = e.Types;
        }
        Type editor = types.Single(t => t != null && !t.IsInterface && typeof(IPluginEditor_1_0).IsAssignableFrom(t));
        return (IPluginEditor_1_0)Activator.CreateInstance(editor);
    }
}
