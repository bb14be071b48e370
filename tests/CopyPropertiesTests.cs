/*
 * Drives the Copy Properties and Edit Tagged Value plugins end to end through a connected add-in.
 * A test builds a small model and queues handlers with UserActions.WhenOpen for the named dialogs
 * that a menu click will open. It then clicks the menu and checks the model afterwards. A handler
 * can queue further handlers for dialogs that open while its own is showing, so the nesting
 * follows the order in which the dialogs appear. The first two tests instead check which plugins
 * load and under which menus they are listed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EA;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.Foundation.Etc;
using SELDAZO.EAAddin.Foundation.Types;
using SELDAZO.EAAddin.IntegrationArchitect;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.CopyProperties;
using SELDAZO.Plugin.PluginFramework;
using Xunit;

namespace Tests
{
    public class CopyPropertiesTests
    {
        /// <summary>
        /// The top-level menu name that EA_GetMenuItems gives for an empty parent name; the leading
        /// dash is the tool's mark for a submenu.
        /// </summary>
        internal const string MainMenuName = "-Integration Architect";

        /// <summary>
        /// Connecting is what loads the plugins, as the next test shows, so every test that clicks
        /// a plugin's menu item goes through here.
        /// </summary>
        internal static IntegrationArchitectAddin Connected(Repository repository)
        {
            var addin = new IntegrationArchitectAddin();
            addin.EA_Connect(repository);
            return addin;
        }

        /// <summary>
        /// The item's enabled and checked state, asked as the tool does once the menu has opened.
        /// </summary>
        internal static bool[] State(IntegrationArchitectAddin addin, Repository repository, string location, string item)
        {
            addin.EA_GetMenuItems(repository, location, MainMenuName);
            bool isEnabled = false, isChecked = true;
            addin.EA_GetMenuState(repository, location, MainMenuName, item, ref isEnabled, ref isChecked);
            return new[] { isEnabled, isChecked };
        }

        [Fact]
        public void TheAddinLoadsItsPluginsAndListsEachWhereItShows()
        {
            var repository = TestModel.New();
            var addin = Connected(repository);

            // One instance per loaded plugin; each must appear exactly once, and each must point
            // back to this add-in's host.
            var plugins = addin.PluginHost.AvailablePlugins.Select(p => p.Instance).ToList();
            Assert.Single(plugins.OfType<CopyProperties>());
            Assert.Single(plugins.OfType<TVEditPlug>());
            Assert.All(plugins, p => Assert.Same(addin.PluginHost, p.Host));

            // Lower-case "treeview" here and "TreeView" in State both reach the tree's items, so
            // the location is matched without regard to case.
            var tree = (string[])addin.EA_GetMenuItems(repository, "treeview", MainMenuName);
            var main = (string[])addin.EA_GetMenuItems(repository, "MainMenu", MainMenuName);
            Assert.Contains("Copy Properties", tree);
            Assert.DoesNotContain("Edit Tagged Value", tree);
            Assert.Contains("Edit Tagged Value", main);
            Assert.DoesNotContain("Copy Properties", main);
            Assert.DoesNotContain("Copy Properties", (string[])addin.EA_GetMenuItems(repository, "Diagram", MainMenuName));

            Assert.Equal(new[] { true, false }, State(addin, repository, "TreeView", "Copy Properties"));
            Assert.Equal(new[] { false, true }, State(addin, repository, "TreeView", "No such item"));
        }

        [Fact]
        public void PluginServicesLoadsOnlyTheFiltersGroupAndPassesOverFilesThatAreNoAssemblies()
        {
            // The folder holding the plugin assembly is scanned as a whole, filtered only by
            // function group.
            var folder = Path.GetDirectoryName(typeof(CopyProperties).Assembly.Location);
            var group = new PluginServices();
            group.LoadPlugins(folder, new PluginFilter { FunctionGroupGUID = "{03863C9B-43C2-4CD1-BF0E-F8994BF2C4DE}" });
            var other = new PluginServices();
            // A group GUID that no plugin declares gives an empty list rather than an error.
            other.LoadPlugins(folder, new PluginFilter { FunctionGroupGUID = "{00000000-0000-0000-0000-000000000000}" });
            // A fresh temp folder with a text file named as a DLL; loading must pass over it and
            // leave the list empty instead of throwing.
            var junk = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            System.IO.File.WriteAllText(Path.Combine(junk, "notes.dll"), "not an assembly");
            var none = new PluginServices();
            none.LoadPlugins(junk, new PluginFilter());

            Assert.Contains(group.AvailablePlugins, p => p.Instance is TVEditPlug && p.Assembly == typeof(TVEditPlug).Assembly);
            Assert.Empty(other.AvailablePlugins);
            Assert.Empty(none.AvailablePlugins);
        }

        /// <summary>
        /// Builds Root &gt; Target &gt; Source, gives Source an author, status, version and two
        /// tagged values, and selects Source in the tree so Copy Properties takes it as the source
        /// and Target (its package) as the default target.
        /// </summary>
        private static Repository ModelWithSource(out Package package, out Element source)
        {
            var repository = TestModel.New();
            package = Manipulation.AddPackage(TestModel.Root(repository), "Target");
            source = Manipulation.AddElement(package, "Source", ElementTypes.Class);
            source.Author = "Ann";
            source.Status = "Approved";
            source.Version = "2.0";
            Manipulation.SetTaggedValue(source.TaggedValues, "Owner", "team");
            Manipulation.SetTaggedValue(source.TaggedValues, "Kind", "build");
            repository.ShowInProjectView(source);
            return repository;
        }

        /// <summary>
        /// The asserts below tie rows 0 and 4 to Author and Status and row 6 to Version; checking
        /// row 7 brings up the TaggedValues dialog, whose handler is queued just before it.
        /// </summary>
        private static ListView.ListViewItemCollection Rows(Form form)
        {
            return ((ListView)UserActions.Find(form, "lvProps")).Items;
        }

        [Fact]
        public void CopyPropertiesCopiesTheCheckedRowsAndChosenTaggedValuesToThePackagesElements()
        {
            var repository = ModelWithSource(out var package, out var source);
            var first = Manipulation.AddElement(package, "First", ElementTypes.Class);
            var nested = Manipulation.AddElement(first, "Nested", ElementTypes.Class);
            nested.Version = "1.0";
            var outside = Manipulation.AddElement(TestModel.Root(repository), "Outside", ElementTypes.Class);
            var addin = Connected(repository);

            // The CopyProps handler is queued before the menu click that opens the form, so it
            // runs while the form is up.
            UserActions.WhenOpen("CopyProps", form =>
            {
                Rows(form)[0].Checked = true;
                Rows(form)[4].Checked = true;
                UserActions.WhenOpen("TaggedValues", tagged =>
                {
                    ((ListView)UserActions.Find(tagged, "lvTaggedValues")).Items.Cast<ListViewItem>().Single(i => i.Text == "Owner").Checked = true;
                    UserActions.Click(tagged, "btnOK");
                });
                Rows(form)[7].Checked = true;
                UserActions.Click(form, "btnOK");
            });
            addin.EA_MenuClick(repository, "TreeView", MainMenuName, "Copy Properties");

            // Nested hangs under First rather than directly in Target, so elements below elements
            // of the target package get the values too.
            foreach (var element in new[] { first, nested })
            {
                Assert.Equal("Ann", element.Author);
                Assert.Equal("Approved", element.Status);
                Assert.Equal("team", Manipulation.GetTaggedValue(element.TaggedValues, "Owner", null));
                // An unchosen tag is not created, so the lookup falls back to the given default,
                // null.
                Assert.Null(Manipulation.GetTaggedValue(element.TaggedValues, "Kind", null));
            }
            // The Version row stays unchecked: First keeps its empty version and Nested its own
            // 1.0, while Outside, outside Target, keeps an empty author.
            Assert.Equal(string.Empty, first.Version);
            Assert.Equal("1.0", nested.Version);
            Assert.Equal(string.Empty, outside.Author);
        }

        [Fact]
        public void CopyingToAPackageWithoutElementsChangesNothing()
        {
            var repository = ModelWithSource(out var package, out var source);
            var sibling = Manipulation.AddElement(package, "Sibling", ElementTypes.Class);
            var empty = Manipulation.AddPackage(TestModel.Root(repository), "Empty");
            var addin = Connected(repository);

            UserActions.WhenOpen("CopyProps", form =>
            {
                Rows(form)[0].Checked = true;
                // Changing the tree selection while the dialog is open moves the target to the
                // empty package, so the target is read when OK is pressed; Sibling in Target
                // staying blank proves it.
                repository.ShowInProjectView(empty);
                UserActions.Click(form, "btnOK");
            });
            addin.EA_MenuClick(repository, "TreeView", MainMenuName, "Copy Properties");

            Assert.Equal(string.Empty, sibling.Author);
            Assert.Equal("Ann", source.Author);
        }

        [Fact]
        public void CopyingToOtherElementsCopiesToThoseCheckedOnly()
        {
            var repository = ModelWithSource(out var package, out var source);
            var chosen = Manipulation.AddElement(TestModel.Root(repository), "Chosen", ElementTypes.Class);
            var left = Manipulation.AddElement(package, "Left", ElementTypes.Class);
            var addin = Connected(repository);
            string[] offered = null;

            UserActions.WhenOpen("CopyProps", form =>
            {
                Rows(form)[6].Checked = true;
                ((RadioButton)UserActions.Find(form, "rbOtherElement")).Checked = true;
                UserActions.WhenOpen("ElementSelection", selection =>
                {
                    var items = ((ListView)UserActions.Find(selection, "lvElements")).Items.Cast<ListViewItem>();
                    offered = items.Select(i => i.Text).ToArray();
                    items.Single(i => i.Text == "Chosen").Checked = true;
                    UserActions.Click(selection, "btnOK");
                });
                UserActions.Click(form, "btnOK");
            });
            addin.EA_MenuClick(repository, "TreeView", MainMenuName, "Copy Properties");

            // The offer spans packages (Chosen is in Root, Left in Target) and leaves out the
            // source itself.
            Assert.Equal(new[] { "Chosen", "Left" }, offered.OrderBy(n => n));
            // Only the checked element gets the version; Left, though in the source's own package,
            // keeps an empty one.
            Assert.Equal("2.0", chosen.Version);
            Assert.Equal(string.Empty, left.Version);
        }

        [Fact]
        public void EditTaggedValueWritesTheTypedValueAndCancelWritesNothing()
        {
            var repository = ModelWithSource(out var package, out var source);
            var addin = Connected(repository);
            string preset = null;

            // The first input box asks for the tag name; the second, opened after OK on the first,
            // asks for the value.
            UserActions.WhenOpen("fInputBox", name =>
            {
                UserActions.Find(name, "textInput").Text = "Owner";
                UserActions.WhenOpen("fInputBox", value =>
                {
                    preset = UserActions.Find(value, "textInput").Text;
                    UserActions.Find(value, "textInput").Text = "ops";
                    UserActions.Click(value, "btnOK");
                });
                UserActions.Click(name, "btnOK");
            });
            addin.EA_MenuClick(repository, "MainMenu", MainMenuName, "Edit Tagged Value");
            // The value box opens pre-filled with the tag's current value.
            Assert.Equal("team", preset);
            Assert.Equal("ops", Manipulation.GetTaggedValue(source.TaggedValues, "Owner", null));

            UserActions.WhenOpen("fInputBox", name =>
            {
                UserActions.Find(name, "textInput").Text = "Owner";
                UserActions.WhenOpen("fInputBox", value =>
                {
                    UserActions.Find(value, "textInput").Text = "discarded";
                    UserActions.Click(value, "btnCancel");
                });
                UserActions.Click(name, "btnOK");
            });
            // Called directly, without the menu, to show that Cancel on the value box writes
            // nothing.
            TVEdit.SetTV(repository);
            Assert.Equal("ops", Manipulation.GetTaggedValue(source.TaggedValues, "Owner", null));
            // Still two tags: neither edit added a new one.
            Assert.Equal(2, source.TaggedValues.Count);
        }

        [Fact]
        public void EditTaggedValueWithoutASelectedElementSaysSoAndAFailingRunIsReported()
        {
            var repository = ModelWithSource(out var package, out var source);
            // With a package rather than an element selected, SetTV shows a message box captioned
            // with the item's name and changes nothing.
            repository.ShowInProjectView(package);
            string caption = null;
            UserActions.WhenOpen("MessageBoxForm", box =>
            {
                caption = box.Text;
                box.Close();
            });
            TVEdit.SetTV(repository);
            Assert.Equal("Edit Tagged Value", caption);
            Assert.Equal(2, source.TaggedValues.Count);

            // This add-in was never connected, so the menu click fails and the error form shows a
            // general message with the cause as detail.
            var unconnected = new IntegrationArchitectAddin();
            string error = null, detail = null;
            UserActions.WhenOpen("fErrorMessage", form =>
            {
                error = UserActions.Find(form, "textError").Text;
                detail = UserActions.Find(form, "textDetail").Text;
                UserActions.Click(form, "btnOK");
            });
            unconnected.EA_MenuClick(repository, "MainMenu", MainMenuName, "Edit Tagged Value");
            Assert.Equal("An unknown error occurred.", error);
            Assert.Equal("No model is open.", detail);
        }
    }
}
