using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows;
using ProfileEditorCommons;
using ProSSDProfileEditorPlugin.Model;
using Intel.SCSUICommons;

namespace ProSSDProfileEditorPlugin.ViewModel
{
    /// <summary>
    /// Bridges the editor framework and this plugin; both view models share the one model, so edits
    /// show in the summary.
    /// </summary>
    class SSDProPluginEditorInterface : IPluginEditor_1_0 
	{
        private SSDProPluginModel _PluginModel;
        private SSDProPluginEditorViewModel _EditorViewModel;
        private SSDProPluginSummaryViewModel _SummaryViewModel;
        private PluginView _EditorContent;
        private PluginView _SummaryContent;

        private Uri _HelpUri;
        private string _HelpCacheFolder;

        //Constructor
        public SSDProPluginEditorInterface()
        {
            //Model for the plugin
            _PluginModel = new SSDProPluginModel();

            //View Model for the plugin Editor
            _EditorViewModel = new SSDProPluginEditorViewModel()
            {
                Model = _PluginModel
            };

            //View Model for the plugin summary
            _SummaryViewModel = new SSDProPluginSummaryViewModel()
            {
                Model = _PluginModel
            };

            //set help target folder
            string strippedTitle = Regex.Replace(Solution.Title, @"\s+", ""); // strip spaces from title
            // Spaces are stripped from the title, so the folder becomes
            // "Intel®SSDProSeriesHelpCache" under the temp path.
            _HelpCacheFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), strippedTitle + "HelpCache");
            // Stays null until Init extracts the help, so GetHelp can tell a failed extraction
            // apart.
            _HelpUri = null;
        }

        /// <summary>
        /// Method: init
        ///      Called by the handler on loading the plugin (constructor might not be called
        ///      until the user has selected the plugin).
        ///      Can optionally open files that may be displayed later...
        /// </summary>
        public void Init()
        {
            // extract help files
            try
            {
                // Any failure leaves _HelpUri null, and GetHelp then reports the error rather than
                // Init.
                Intel.SCSUICommons.Utils.ExtractHelpFiles(_HelpCacheFolder, Assembly.GetExecutingAssembly());
                _HelpUri = new Uri(Path.Combine(_HelpCacheFolder, "default.htm"));
            }
            catch { }
        }

        /// <summary>
        /// Method: deInit
        ///      Called by the framework when it is about to exit. Here the plugin may
        ///      want to clean up (like removing dynamic generated help files).
        /// </summary>
        public void Deinit()
        {
            //only needed when the plugin generate dynamic files like this
            try
            {
                // Recursive delete; errors such as files still open are ignored while shutting
                // down.
                Directory.Delete(_HelpCacheFolder, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Method: getProfile
        ///      The framework call this function to retrieve the profile from the 
        ///      plugin as an XmlDocument. A plugin is not forced to have a profile, if 
        ///      no profile exists, return a new empty object.
        /// 
        ///      this is a read opertion and should never throw any expections
        /// </summary>
        /// <returns>Current profile from plugin</returns>
        public XmlDocument GetProfile()
        {
            // The framework is expected to save what it gets, so the change flag is cleared after
            // serializing.
            XmlDocument xdoc = _PluginModel.Profile;
            _PluginModel.IsProfileChanged = false;
            return xdoc;
        }

        /// <summary>
        /// Method: setProfile
        ///     This function is called by the framework when a profile has been loaded
        ///     from file. As input parameter it takes the profile object that were 
        ///     earlier serialized/saved to file.
        /// 
        ///      this function is allowed to throw exceptions of any kind.
        /// </summary>
        /// <param name="profile">Profile to be set</param>
        public void SetProfile(XmlDocument profile)
        {
            // Exceptions from deserialization or the version check go straight to the framework,
            // which this method allows.
            _PluginModel.Profile = profile;
        }

        /// <summary>
        /// Method: New profile
        /// the plugin should clear (or preferabley recreate the object from scratch
        /// </summary>
        public void ClearProfile()
        {
            _PluginModel.Reset();
        }

        /// <summary>
        /// this is called whenever the profile is about to be saved,
        /// the plugin has to decide wether or not it will allow the save.
        /// If allowed, ProfileEditorValidation.OK should be returned
        /// In case the profile cannot be saved without the user 
        /// taking some action in the editor, the result shold be one of following:
        /// 
        ///  UnspesifiedError - 
        ///     plugin uses it's own error message
        ///
        ///  MissingEntries
        ///     the profile is missing one or more entries that
        ///     the user has to modify using the editor.
        ///     A list of missing entries should be included
        ///     in the error message.
        ///     
        /// </summary>
        public void ValidateProfile()
        {
            //Nothing to validate
        }

        /// <summary>
        /// Flag informing if the profile has been changed
        /// </summary>
        public bool IsProfileChanged
        {
            get { return _PluginModel.IsProfileChanged; }
            set { _PluginModel.IsProfileChanged = value; }
        }

        /// <summary>
        /// Method: getProfileEditor
        /// The framework will get the View Responsible for GUI representation of
        /// the plugin Editor in the Framework
        /// </summary>
        /// <returns>A UserControl containing the GUI for the plugin</returns>
        public PluginView GetProfileEditor()
        {
            // A fresh view on every call, all bound to the same view model.
            _EditorContent = new SSDProPluginEditor()
            {
                DataContext = _EditorViewModel
            };
            return _EditorContent;
        }

        /// <summary>
        /// Method: getSummaryViewer
        /// The framework will get the View Responsible for GUI representation of
        /// the plugin Summary in the Framework
        /// </summary>
        /// <returns>A UserControl containing the GUI for the plugin</returns>
        public PluginView GetSummaryViewer()
        {
            _SummaryContent = new View.SSDProPluginSummary()
            {
                DataContext = _SummaryViewModel
            };
            return _SummaryContent;
        }

        /// <summary>
        /// Property: WindowTitle
        ///     The framework caption. 
        /// </summary>
        public string WindowTitle
        {
            get { return SSDProPluginModel.Solution.Title; }
        }
        
        /// <summary>
        /// Property: Solution 
        ///     See Solution declaration above for details.
        /// </summary>
        public SolutionFramework Solution
        {
            get { return SSDProPluginModel.Solution; }
        }

        /// <summary>
        /// Property: Help 
        ///     The framework expects to be able to obtain absolute URIs for the plugin help and info
        /// </summary> 
        public Uri GetHelp()
        {
            if (_HelpUri != null)
            {
                return _HelpUri;
            }
            else
            {
                // Resource text has {0} for the folder path.
                throw new PluginGeneralException(String.Format(Properties.Resources.FailedToExtractHelpFiles, _HelpCacheFolder));
            }
        }
        /// <summary>
        /// Property: Info 
        ///     No further comments.
        /// </summary>
        public string GetInfo()
        {
            // Only "@0@" is replaced; the other placeholders in the template stay as they are.
            return Properties.Resources.Info.Replace("@0@", GetVersion().ToString());
        }
        /// <summary>
        /// Property: Plugin icon 
        ///     Expected 32x32. 
        /// </summary>
        public Icon GetIcon()
        {
            // No icon is supplied.
            return null;
        }

        /// <summary>
        /// Method: AssemblyVersion
        ///     The GetVersion function will be called by the framework to present the user
        ///     with version information when the user selects one of the plugins. 
        /// </summary>
        /// <returns></returns>
        public Version GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
