// Stands in for the host's library (ProfileEditorCommons), which can't be had here: only the
// members that the plug-in uses, so that the host's part can be played by the tests and example.
using System;
using System.Drawing;
using System.Reflection;
using System.Xml;

namespace ProfileEditorCommons
{
    /// <summary>
    /// What the host calls on the plug-in's editor class.
    /// </summary>
    public interface IPluginEditor_1_0
    {
        void Init();
        void Deinit();
        XmlDocument GetProfile();
        void SetProfile(XmlDocument profile);
        void ClearProfile();
        void ValidateProfile();
        bool IsProfileChanged { get; set; }
        PluginView GetProfileEditor();
        PluginView GetSummaryViewer();
        string WindowTitle { get; }
        SolutionFramework Solution { get; }
        Uri GetHelp();
        string GetInfo();
        Icon GetIcon();
        Version GetVersion();
    }

    /// <summary>
    /// A plug-in's identity within the host.
    /// </summary>
    public class SolutionFramework
    {
        public Guid PluginGuid { get; set; }
        public string Title { get; set; }
    }

    public class InvalidProfileException : Exception
    {
        public InvalidProfileException(string message) : base(message) { }
    }

    public class UnsupportedProfileException : Exception
    {
        public UnsupportedProfileException(string message) : base(message) { }
    }

    public class PluginGeneralException : Exception
    {
        public PluginGeneralException(string message) : base(message) { }
    }

    public static class WinAssemblyInfo
    {
        /// <summary>
        /// The title of the entry assembly, the host program.
        /// </summary>
        public static string ObjectAssemblyTitle
        {
            get { return TitleOf(Assembly.GetEntryAssembly()); }
        }

        internal static string TitleOf(Assembly assembly)
        {
            AssemblyTitleAttribute title = assembly?.GetCustomAttribute<AssemblyTitleAttribute>();
            return title?.Title;
        }
    }
}
