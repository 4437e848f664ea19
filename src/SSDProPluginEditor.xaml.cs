using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;
using Intel.SCSUICommons;
using ProfileEditorCommons;
using ProSSDProfileEditorPlugin.ViewModel;

using UseEmbeddedAsseblies;
using ProSSDProfileEditorPlugin.Properties;

namespace ProSSDProfileEditorPlugin
{
    /// <summary>
    /// Interaction logic for SSDProPluginEditor.xaml
    /// </summary>
    public partial class SSDProPluginEditor : PluginView
    {
        #region Static and Constructor
        /// <summary>
        /// Runs before the first editor instance is built, so embedded assemblies resolve before
        /// the XAML loads them.
        /// </summary>
        static SSDProPluginEditor()
        {
            // required for executing a plugin from an isolated storage folder
			ResourceHelper.UseEmbeddedAssemblies(typeof(SSDProPluginEditor).Namespace);
        }

        /// <summary>
        /// The static constructor has already registered the resolver when this runs.
        /// </summary>
        public SSDProPluginEditor()
        {
            InitializeComponent();
        }
        #endregion
    }
}
