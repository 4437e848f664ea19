// Stands in for the host's library (ProfileEditorCommons), which can't be had here: the base of
// the plug-in's views.
using System.Windows.Controls;

namespace ProfileEditorCommons
{
    public class PluginView : UserControl
    {
        /// <summary>
        /// Puts "Self" into the view's resources before its XAML loads: an object whose Text is
        /// the title of the assembly that holds the view.
        /// </summary>
        public PluginView()
        {
            Resources.Add("Self", new TextBlock { Text = WinAssemblyInfo.TitleOf(GetType().Assembly) });
        }
    }
}
