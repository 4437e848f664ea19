using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using ProfileEditorCommons;

namespace ProSSDProfileEditorPlugin.Tests
{
    /// <summary>
    /// Plays the host's part: creates the plug-in's editor class from its assembly.
    /// </summary>
    static class PluginHost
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
                // The views' WPF base can't load here; the other types can.
                types = e.Types;
            }
            Type editor = types.Single(t => t != null && !t.IsInterface && typeof(IPluginEditor_1_0).IsAssignableFrom(t));
            return (IPluginEditor_1_0)Activator.CreateInstance(editor);
        }

        public static string Option(XmlDocument profile, string name)
        {
            return profile.SelectSingleNode("/Management/ManagedElement/Profile/" + name).InnerText;
        }
    }
}
