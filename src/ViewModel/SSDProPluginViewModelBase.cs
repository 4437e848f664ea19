using System.ComponentModel;

namespace ProSSDProfileEditorPlugin.ViewModel
{
    /// <summary>
    /// Base of the plugin view models; tells the bound views which property changed.
    /// </summary>
    public class SSDProPluginViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
