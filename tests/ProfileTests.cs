/*
 * Checks the plug-in's profile round trip and editing through the editor interface, the model and
 * the two view models. Option reads one option under /Management/ManagedElement/Profile, and Tuned
 * alters a saved profile. Most tests save with GetProfile, open with SetProfile or clear, then
 * compare the XML and check that IsProfileChanged ends false.
 */
using System.Collections.Generic;
using System.Xml;
using ProfileEditorCommons;
using ProSSDProfileEditorPlugin.Model;
using ProSSDProfileEditorPlugin.ViewModel;
using Xunit;
using static PluginLoader;

namespace ProSSDProfileEditorPlugin.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// If the option element is missing, SelectSingleNode gives null and reading InnerText
        /// throws, which fails the test.
        /// </summary>
        static string Option(XmlDocument profile, string name)
        {
            return profile.SelectSingleNode("/Management/ManagedElement/Profile/" + name).InnerText;
        }

        /// <summary>
        /// Starts from the plug-in's saved defaults and changes only TuneDIPM, so TuneSuperFetch
        /// stays "not tuned". A null version removes the attribute, to open a profile that has
        /// none.
        /// </summary>
        static XmlDocument Tuned(IPluginEditor_1_0 plugin, string version)
        {
            XmlDocument profile = plugin.GetProfile();
            profile.SelectSingleNode("/Management/ManagedElement/Profile/TuneDIPM").InnerText = "tuned";
            if (version == null)
                profile.DocumentElement.RemoveAttribute("version");
            else
                profile.DocumentElement.SetAttribute("version", version);
            return profile;
        }

        [Fact]
        public void SaveGivesVersionComponentAndOptionsAndClearsTheChange()
        {
            IPluginEditor_1_0 plugin = Create();
            // Set first, so that the last assertion shows that saving itself clears the flag.
            plugin.IsProfileChanged = true;

            XmlDocument saved = plugin.GetProfile();

            Assert.Equal("Management", saved.DocumentElement.Name);
            // The root's version must be the plug-in's version, and the component-id must be its
            // Guid, each as its ToString writes it.
            Assert.Equal(plugin.GetVersion().ToString(), saved.DocumentElement.GetAttribute("version"));
            XmlElement element = (XmlElement)saved.SelectSingleNode("/Management/ManagedElement");
            Assert.Equal(plugin.Solution.PluginGuid.ToString(), element.GetAttribute("component-id"));
            Assert.Equal("not tuned", Option(saved, "TuneDIPM"));
            Assert.Equal("not tuned", Option(saved, "TuneSuperFetch"));
            Assert.False(plugin.IsProfileChanged);
        }

        [Theory]
        [InlineData("0.9")]
        [InlineData("1")]
        [InlineData(null)]
        public void OpenBringsBackTheSavedValuesAndClearsTheChange(string version)
        {
            IPluginEditor_1_0 plugin = Create();
            // The profile is built by a second instance, so a "tuned" value in the plug-in under
            // test can only have come through SetProfile.
            XmlDocument profile = Tuned(Create(), version);
            plugin.IsProfileChanged = true;

            plugin.SetProfile(profile);

            XmlDocument saved = plugin.GetProfile();
            Assert.Equal("tuned", Option(saved, "TuneDIPM"));
            Assert.Equal("not tuned", Option(saved, "TuneSuperFetch"));
            Assert.False(plugin.IsProfileChanged);
        }

        [Fact]
        public void OpenRefusesADocumentThatIsNotAProfile()
        {
            XmlDocument other = new XmlDocument();
            other.LoadXml("<Settings><TuneDIPM>tuned</TuneDIPM></Settings>");

            IPluginEditor_1_0 plugin = Create();
            InvalidProfileException e = Assert.Throws<InvalidProfileException>(() => plugin.SetProfile(other));
            // The message must end a sentence with the window title.
            Assert.Contains("version of the " + plugin.WindowTitle + ".", e.Message);
        }

        [Fact]
        public void OpenRefusesAProfileOfANewerVersion()
        {
            IPluginEditor_1_0 plugin = Create();
            // One major version above the plug-in's: for a plug-in at 1.x this gives Version(2,
            // 0), written as "2.0".
            string newer = new System.Version(plugin.GetVersion().Major + 1, 0).ToString();

            UnsupportedProfileException e = Assert.Throws<UnsupportedProfileException>(() => plugin.SetProfile(Tuned(plugin, newer)));
            Assert.Contains(newer, e.Message);
            // A refused profile must leave the current option values and version as they were.
            Assert.Equal("not tuned", Option(plugin.GetProfile(), "TuneDIPM"));
            Assert.Equal(plugin.GetVersion().ToString(), plugin.GetProfile().DocumentElement.GetAttribute("version"));
        }

        [Fact]
        public void NewProfileGivesTheDefaultsAndNoUnsavedChange()
        {
            IPluginEditor_1_0 plugin = Create();
            // Opens a tuned profile first, so that the defaults checked below can only come from
            // ClearProfile.
            plugin.SetProfile(Tuned(plugin, "0.9"));
            plugin.IsProfileChanged = true;

            plugin.ClearProfile();

            Assert.False(plugin.IsProfileChanged);
            XmlDocument saved = plugin.GetProfile();
            Assert.Equal(plugin.GetVersion().ToString(), saved.DocumentElement.GetAttribute("version"));
            Assert.Equal("not tuned", Option(saved, "TuneDIPM"));
            Assert.Equal("not tuned", Option(saved, "TuneSuperFetch"));
        }

        [Fact]
        public void EditingChangesTheModelTheSavedProfileAndTheSummary()
        {
            // Both view models share one model, so an edit made through the editor must reach the
            // summary with no further call.
            SSDProPluginModel model = new SSDProPluginModel();
            SSDProPluginEditorViewModel editor = new SSDProPluginEditorViewModel() { Model = model };
            SSDProPluginSummaryViewModel summary = new SSDProPluginSummaryViewModel() { Model = model };
            List<string> raised = new List<string>();
            editor.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            editor.ShouldTuneDIMP = true;

            // Each set raises its own property name once, and the summary shows capitalised text
            // where the profile stores lower case.
            Assert.Equal(new[] { "ShouldTuneDIMP" }, raised);
            Assert.True(model.IsProfileChanged);
            Assert.Equal("tuned", Option(model.Profile, "TuneDIPM"));
            Assert.Equal("Tuned", summary.TuneDIMP);
            Assert.Equal("Not Tuned", summary.TuneSuperFetch);

            editor.ShouldTuneSuperFetch = true;
            editor.ShouldTuneDIMP = false;

            Assert.Equal(new[] { "ShouldTuneDIMP", "ShouldTuneSuperFetch", "ShouldTuneDIMP" }, raised);
            Assert.Equal("not tuned", Option(model.Profile, "TuneDIPM"));
            Assert.Equal("tuned", Option(model.Profile, "TuneSuperFetch"));
            Assert.Equal("Not Tuned", summary.TuneDIMP);
            Assert.Equal("Tuned", summary.TuneSuperFetch);
        }
    }
}
