/*
 * Code-behind for the summary view: the constructor only loads the XAML, and GetSummaryViewer
 * later assigns the summary view model as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using ProfileEditorCommons;

namespace ProSSDProfileEditorPlugin.View
{
    /// <summary>
    /// Interaction logic for SSDProPluginSummary.xaml
    /// </summary>
    public partial class SSDProPluginSummary : PluginView
    {
        public SSDProPluginSummary()
        {
            InitializeComponent();
        }
    }
}
