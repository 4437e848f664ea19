/*
 * Two view models wrap one shared SSDProPluginModel, which the editor interface hands to both
 * through the write-only Model property. The editor model reads and writes the two tuning flags,
 * and the summary model only reads them and turns each into display text.
 */
using System.Windows;
using System.Resources;
using ProfileEditorCommons;
using ProSSDProfileEditorPlugin.Model;
using ProSSDProfileEditorPlugin.Properties;
using System.Xml.Serialization;

namespace ProSSDProfileEditorPlugin.ViewModel
{
    public class SSDProPluginEditorViewModel : SSDProPluginViewModelBase
    {
        /// <summary>
        /// View model for the plugin: Intel SSD Pro Plugin
        /// </summary>
        private SSDProPluginModel _model;
        
        //Constructor
        public SSDProPluginEditorViewModel()
        {
            
        }

        //Model property
        public SSDProPluginModel Model { set { _model = value; } }

        //Proxy properties
        public bool ShouldTuneDIMP
        {
            // Model must be assigned before any read or write, or this throws.
            get { return _model.TuneDIPM; }
            set 
            { 
                // The model stores "tuned" or "not tuned" and marks the profile changed, even when
                // the value is the same as before.
                _model.TuneDIPM = value;
                OnPropertyChanged("ShouldTuneDIMP");
            }
        }

        public bool ShouldTuneSuperFetch
        {
            get { return _model.TuneSuperFetch; }
            set
            {
                _model.TuneSuperFetch = value;
                OnPropertyChanged("ShouldTuneSuperFetch");
            }
        }
        
    }

    public class SSDProPluginSummaryViewModel : SSDProPluginViewModelBase
    {
        private SSDProPluginModel _model;
        
        //Constructor
        public SSDProPluginSummaryViewModel()
        {
            
        }

        //Model property
        public SSDProPluginModel Model { set { _model = value; } }

        //Proxy properties
        public string TuneDIMP
        {
            get 
            {
                // Recomputed from the model on each read, so a stored "tuned" shows as "Tuned";
                // this class raises no change notification for it.
                return (_model.TuneDIPM) ? "Tuned" : "Not Tuned";
            }
        }

        public string TuneSuperFetch
        {
            get
            {
                return (_model.TuneSuperFetch) ? "Tuned" : "Not Tuned";
            }
        }
    }
}
