using System;
using System.Xml.Serialization;
using System.Reflection;

namespace ProSSDProfileEditorPlugin.Model
{
    /// <summary>
    /// Serialization classes for SSD Pro Profiles
    /// </summary>

    [Serializable]
    [XmlRoot("Management")]
    public class Management
    {
        /// <summary>
        /// Root of the profile XML; the version attribute carries the plugin version that wrote the
        /// profile.
        /// </summary>
        private ManagedElement _ManagedElement;
        private string _PluginVersion;

        [XmlElement("ManagedElement")]
        public ManagedElement ManagedElement
        {
            get { return _ManagedElement; }
            set { _ManagedElement = value; }
        }

        [XmlAttribute("version")]
        public string PluginVersion
        {
            get { return _PluginVersion; }
            set { _PluginVersion = value; }
        }

        /// <summary>
        /// initialize and reset
        /// </summary>
        public Management()
        {
            ManagedElement = new ManagedElement();
            // Reset expects _ManagedElement to exist, so it is created first.
            Reset();
        }

        /// <summary>
        /// Reset the managementa properties and the plugin version
        /// </summary>
        public void Reset()
        {
            // Stamps the running assembly version, so a reset or new profile always carries this
            // build's version.
            PluginVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            _ManagedElement.Reset();
        }

    }

    /// <summary>
    /// The component-id attribute ties the element to this plugin's Guid; Reset always rewrites it.
    /// </summary>
    [Serializable]
    public class ManagedElement
    {
        private Profile _Profile;

        [XmlAttribute("component-id")]
        public string ComponentID { get; set; }

        [XmlElement("Profile")]
        public Profile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        /// <summary>
        /// initialize and reset
        /// </summary>
        public ManagedElement()
        {
            // Profile must exist before Reset, which calls its Reset.
            Profile = new Profile();
            Reset();
        }
        /// <summary>
        /// Reset the managedElement properties
        /// </summary>
        public void Reset()
        {
            ComponentID = SSDProPluginModel.Solution.PluginGuid.ToString();
            _Profile.Reset();
        }

    }

    /// <summary>
    /// The tuning options, each stored as "tuned" or "not tuned".
    /// </summary>
    [Serializable]
    public class Profile
    {
        [XmlElement("TuneDIPM")]
        public string TuneDIPM { get; set; }

        [XmlElement("TuneSuperFetch")]
        public string TuneSuperFetch { get; set; }

        /// <summary>
        /// initialize and reset
        /// </summary>
        public Profile()
        {
            Reset();
        }
        /// <summary>
        /// Reset the options to not tuned
        /// </summary>
        public void Reset()
        {
            TuneDIPM = "not tuned";
            TuneSuperFetch = "not tuned";
        }

    }
}
