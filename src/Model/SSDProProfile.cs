using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using ProfileEditorCommons;


namespace ProSSDProfileEditorPlugin.Model
{
    /// <summary>
    /// Wraps the serializable Management tree and owns its round trip to and from XML, including
    /// the version check on load.
    /// </summary>
    class SSDProProfile
    {
        private Management _Profile;

        /**************************************************************************
         * Constructor
         *************************************************************************/
        public SSDProProfile()
        {
            _Profile = new Management();
            Reset();
        }

        /**************************************************************************
         * Properties
         *************************************************************************/
        public Management Profile { get { return _Profile; } }

        /**************************************************************************
         * Methods
         *************************************************************************/
        /// <summary>
        /// Resets the model
        /// </summary>
        public void Reset()
        {
            _Profile.Reset();
        }

        /// <summary>
        /// Serializes the model
        /// </summary>
        /// <returns>Profile as an XMLDocument</returns>
        public XmlDocument Serialize()
        {
            // Serializes the current _Profile; Deserialize replaces that reference, so Profile
            // returns the new tree afterwards.
            var serializer = new XmlSerializer(typeof(Management));

            // Removes the existing namespace
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops XmlSerializer from adding the xsi
            // and xsd declarations to the root element.
            ns.Add(String.Empty, String.Empty);

            var doc = new XmlDocument();
            var stringWriter = new StringWriter();
            XmlWriter writer = XmlWriter.Create(stringWriter);
            serializer.Serialize(writer, _Profile, ns);
            // Going through a string and LoadXml hands back a standalone document that does not
            // depend on the writer.
            doc.LoadXml(stringWriter.ToString());

            return doc;
        }

        /// <summary>
        /// Deserializes the model.
        /// </summary>
        /// <param name="doc">The XmlDocument to deserialize from.</param>
        public void Deserialize(XmlDocument doc)
        {
            Management previous = _Profile;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Management));
                using (XmlReader reader = XmlReader.Create(new StringReader(doc.InnerXml)))
                {
                    // On success the whole tree is replaced; on failure _Profile keeps its
                    // previous value.
                    _Profile = (Management)serializer.Deserialize(reader);
                }
            }
            catch
            {
                // Any parse or shape error is reported as an unsupported profile rather than the
                // raw serializer exception.
                throw new ProfileEditorCommons.InvalidProfileException(String.Format(
                    Properties.Resources.UnsupportedProfileVersion, SSDProPluginModel.Solution.Title));
            }

            // Runs after the swap, so a newer-version profile gives way to the previous one again
            // before the exception goes on.
            try
            {
                ValidateProfile();
            }
            catch
            {
                _Profile = previous;
                throw;
            }
        }

        /// <summary>
        /// Validates whether the profile is valid for this plugin.
        /// </summary>
        public void ValidateProfile()
        {
            // A missing or empty version attribute passes without any check.
            string profileVersion = _Profile.PluginVersion;
            if (!String.IsNullOrEmpty(profileVersion))
            {
                // "1" is accepted as is; new Version would throw on a string with a single
                // component.
                if (profileVersion.Equals("1"))
                    return;
                //Throw nice exception message if the profile version is higher than the plugin version
                else if (new Version(profileVersion) > Assembly.GetExecutingAssembly().GetName().Version)
                    throw new UnsupportedProfileException(String.Format(
                        Properties.Resources.UnsupportedProfileVersion, profileVersion));
                else
                    return;
            }
        }
    }
}
