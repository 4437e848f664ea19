using System;
using System.Xml;
using ProfileEditorCommons;

namespace ProSSDProfileEditorPlugin.Model
{
    /// <summary>
    /// The plugin model; it maps the booleans onto the "tuned"/"not tuned" strings and tracks
    /// unsaved changes.
    /// </summary>
    public class SSDProPluginModel
    {
        /// <summary>
        /// Plugin uniqueness attributes; this should be filled out with a unique Guid 
        /// value and a Title which represents what the solution is intended for 
        /// example: "Intel® Processor Power Management". Neither of these values are 
        /// intended to be displayed. They are internal identifierss for the plugin 
        /// framework.
        /// </summary>
        static readonly SolutionFramework _Solution = new SolutionFramework()
        {
            PluginGuid = new Guid("0b93a9cb-64b1-43ed-bc33-e5b0b8692694"),
            Title = "Intel® SSD Pro Series"
        };
        /// <summary>
        /// A single shared instance; PluginGuid also feeds component-id in every serialized
        /// profile.
        /// </summary>
        public static SolutionFramework Solution { get { return _Solution; } }

        public bool IsProfileChanged { get; internal set; }

        //Plugin properties. This is the model that the View Model (and the Editor) will be displaying
        private SSDProProfile _ProfileModel;
        public bool TuneDIPM
        {
            // Only the exact string "tuned" counts as true; any other value reads as false, and a
            // null value throws.
            get { return _ProfileModel.Profile.ManagedElement.Profile.TuneDIPM.Equals("tuned"); }
            set 
            {
                if (value)
                    _ProfileModel.Profile.ManagedElement.Profile.TuneDIPM = "tuned";
                else
                    _ProfileModel.Profile.ManagedElement.Profile.TuneDIPM = "not tuned";

                // Set even when the value is unchanged, so toggling twice still counts as a
                // change.
                IsProfileChanged = true;
            }
        }

        public bool TuneSuperFetch
        {
            get { return _ProfileModel.Profile.ManagedElement.Profile.TuneSuperFetch.Equals("tuned"); }
            set
            {
                if (value)
                    _ProfileModel.Profile.ManagedElement.Profile.TuneSuperFetch = "tuned";
                else
                    _ProfileModel.Profile.ManagedElement.Profile.TuneSuperFetch = "not tuned";

                IsProfileChanged = true;
            }
        }

        public XmlDocument Profile
        {
            get { return _ProfileModel.Serialize(); }
            set 
            { 
                // If Deserialize throws, the flag is left as it was.
                _ProfileModel.Deserialize(value);
                // A freshly loaded profile counts as unchanged.
                IsProfileChanged = false;
            }
        }

        //Constructor
        public SSDProPluginModel()
        {
            _ProfileModel = new SSDProProfile();
            Reset();
        }

        //Reset
        internal void Reset()
        {
            _ProfileModel.Reset();
            // A reset profile counts as unchanged.
            IsProfileChanged = false;
        }
    }
}
