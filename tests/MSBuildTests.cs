/*
 * Drives the IntegrationArchitect add-in's MSBuild integration end to end. MSBuildTypes is checked
 * against the runtime's schema. Project files are then imported through the add-in's menu into
 * elements, attributes and connectors, edited in the model, and exported back to XML. Each file
 * action goes through Run, which arms an answer for the file dialog before the menu query and
 * click, because the dialog opens modally inside the click. The export item and the attributes
 * plugin are also checked for when they are enabled, through the State helper's pair of flags.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EA;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.Foundation.Types;
using SELDAZO.EAAddin.IntegrationArchitect;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties;
using Xunit;
using static Tests.CopyPropertiesTests;

namespace Tests
{
    public class MSBuildTests
    {
        /// <summary>
        /// The project holds a comment, a property group with text content and three targets, the
        /// last of which has a lower-case depend attribute naming the other two and holds a Csc
        /// task.
        /// </summary>
        private const string Project =
            "<Project DefaultTargets=\"Build\">" +
            "<!-- builds the library -->" +
            "<PropertyGroup><OutputPath>bin</OutputPath></PropertyGroup>" +
            "<Target Name=\"Core\" />" +
            "<Target Name=\"CoreLib\" />" +
            "<Target Name=\"Build\" depend=\"Core;CoreLib\"><Csc Sources=\"a.cs\" OutputAssembly=\"a.dll\" /></Target>" +
            "</Project>";

        private static string WriteFile(string xml)
        {
            // Each call gets a new random file in the temp folder, so the tests share no input
            // files.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".proj");
            System.IO.File.WriteAllText(path, xml);
            return path;
        }

        private static string NewPath()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
        }

        private static Element Named(Package package, string name, int index = 0)
        {
            // Returns the element of that name at the given index in the package's element order,
            // because several imported elements share the name Target.
            return package.Elements.Cast<Element>().Where(e => e.Name == name).ElementAt(index);
        }

        private static string[] Links(Element element, string stereotype, Repository repository)
        {
            // Lists only connectors with that stereotype whose client is this element, each as the
            // supplier's name, a slash and its Name attribute; where the supplier has no Name
            // attribute the null joins as nothing, which gives "PropertyGroup/".
            return element.Connectors.Cast<Connector>().Where(c => c.Stereotype == stereotype && c.ClientID == element.ElementID)
                .Select(c => repository.GetElementByID(c.SupplierID).Name + "/" + Attribute(repository.GetElementByID(c.SupplierID), "Name")).ToArray();
        }

        private static string Attribute(Element element, string name)
        {
            var attribute = element.Attributes.Cast<EA.Attribute>().FirstOrDefault(a => a.Name == name);
            // The attribute's Default holds the imported XML value; null comes back when no
            // attribute has that name.
            return attribute == null ? null : attribute.Default;
        }

        private static string Run(IntegrationArchitectAddin addin, Repository repository, string location, string item, string file)
        {
            // The answer must be armed before the click, because the file dialog is modal and the
            // timer armed here answers it while the click waits.
            UserActions.ChooseFile(file);
            // The menu items for the location are queried before each click, the same order every
            // menu action in these tests follows.
            addin.EA_GetMenuItems(repository, location, MainMenuName);
            addin.EA_MenuClick(repository, location, MainMenuName, item);
            return file;
        }

        [Fact]
        public void MSBuildTypesAnswerFromTheRuntimesSchema()
        {
            // The schema tells tasks, items and properties apart; the root Project and unknown
            // names both give an empty string.
            Assert.Equal("Task", MSBuildTypes.GetGeneralization("Csc"));
            Assert.Equal("Item", MSBuildTypes.GetGeneralization("Reference"));
            Assert.Equal("Property", MSBuildTypes.GetGeneralization("OutputPath"));
            Assert.Equal(string.Empty, MSBuildTypes.GetGeneralization("Project"));
            Assert.Equal(string.Empty, MSBuildTypes.GetGeneralization("NoSuchElement"));

            // Attribute names are read from the schema through the XPath held in the add-in's
            // resources; an unknown element gives none.
            Assert.Contains("Sources", MSBuildTypes.GetXmlAttributes(Resources.XPathFields, "Csc"));
            Assert.Contains("OutputAssembly", MSBuildTypes.GetXmlAttributes(Resources.XPathFields, "Csc"));
            Assert.Contains("DependsOnTargets", MSBuildTypes.GetXmlAttributes(Resources.XPathFields, "Target"));
            Assert.Contains("Name", MSBuildTypes.GetXmlAttributes(Resources.XPathFields, "Target"));
            Assert.Contains("DefaultTargets", MSBuildTypes.GetXmlAttributes(Resources.XPathFields, "Project"));
            Assert.Empty(MSBuildTypes.GetXmlAttributes(Resources.XPathFields, "NoSuchElement"));
        }

        [Fact]
        public void ImportBuildsTheTreeOnANewDiagramAndExportWritesItBack()
        {
            var repository = TestModel.New();
            var package = Manipulation.AddPackage(TestModel.Root(repository), "Build");
            // Selecting the package in the tree makes it the import target, and the import adds
            // one new diagram to it named after the file.
            repository.ShowInProjectView(package);
            var addin = Connected(repository);
            var input = Run(addin, repository, "TreeView", "Import MSBuild Project", WriteFile(Project));

            var diagram = (Diagram)package.Diagrams.GetAt(0);
            Assert.Equal(Path.GetFileName(input), diagram.Name);
            var root = Named(package, "Project");
            var csc = Named(package, "Csc");
            // The three Target elements come in file order, so index 2 is Build.
            var build = Named(package, "Target", 2);
            // The seven objects are Project, PropertyGroup, OutputPath, the three targets and Csc;
            // the XML comment becomes the root's Notes rather than an object.
            Assert.Equal(7, diagram.DiagramObjects.Count);
            Assert.Equal("MSBuild", root.Stereotype);
            Assert.Equal("MSBuildTask", csc.Stereotype);
            Assert.Equal("MSBuildProperty", Named(package, "OutputPath").Stereotype);
            Assert.Equal(" builds the library ", root.Notes);
            Assert.Equal("Build", Attribute(root, "DefaultTargets"));
            // Element text becomes a single attribute named Text of type XmlText, holding "bin".
            Assert.Equal("XmlText", Named(package, "OutputPath").Attributes.Cast<EA.Attribute>().Single().Type);
            Assert.Equal("bin", Attribute(Named(package, "OutputPath"), "Text"));
            // A "sub" connector runs from a parent only to its first child, and later siblings
            // follow a "next" chain, so the root has one sub link and PropertyGroup's next link is
            // the first target.
            Assert.Equal(new[] { "PropertyGroup/" }, Links(root, "sub", repository));
            Assert.Equal(new[] { "Target/Core" }, Links(Named(package, "PropertyGroup"), "next", repository));
            Assert.Equal(new[] { "Csc/" }, Links(build, "sub", repository));
            // The two names in the depend attribute become two depend connectors from Build to
            // Core and to CoreLib.
            Assert.Equal(new[] { "Target/Core", "Target/CoreLib" }, Links(build, "depend", repository).OrderBy(n => n));

            repository.OpenDiagram(diagram.DiagramID);
            // Selecting the root on the open diagram makes the export item report true, false.
            diagram.SelectedObjects.AddNew(root.ElementID.ToString(), string.Empty);
            Assert.Equal(new[] { true, false }, State(addin, repository, "MainMenu", "Export MSBuild Project"));
            var output = Run(addin, repository, "MainMenu", "Export MSBuild Project", NewPath());

            var expected = new XmlDocument();
            expected.LoadXml(Project);
            var written = new XmlDocument();
            written.Load(output);
            // The root's OuterXml includes the comment, so the export must rebuild the comment,
            // the attribute order and the depend value exactly as they were read.
            Assert.Equal(expected.DocumentElement.OuterXml, written.DocumentElement.OuterXml);
        }

        [Fact]
        public void ExportMergesDrawnDependenciesByWholeNameIntoADependAttributeOfAnyCase()
        {
            var repository = TestModel.New();
            var root = TestModel.Root(repository);
            var diagram = Manipulation.AddDiagram(root, "Current", DiagramTypes.Custom);
            repository.OpenDiagram(diagram.DiagramID);
            var addin = Connected(repository);
            // With a diagram open and the MainMenu location, the import fills the root package and
            // the open diagram instead of creating another diagram, so root keeps one diagram
            // holding Project and the four targets.
            Run(addin, repository, "MainMenu", "Import MSBuild Project",
                WriteFile("<Project><Target Name=\"Core\" /><Target Name=\"CoreLib\" /><Target Name=\"Build\" Depend=\"CoreLib\" /><Target Name=\"Test\" /></Project>"));

            Assert.Equal(1, root.Diagrams.Count);
            Assert.Equal(5, diagram.DiagramObjects.Count);
            var core = Named(root, "Target", 0);
            var build = Named(root, "Target", 2);
            var test = Named(root, "Target", 3);
            // AddConnector makes its first argument the supplier, so Build becomes the client and
            // depends on Core.
            Manipulation.AddConnector(core, build).Stereotype = "depend";
            Manipulation.AddConnector(Named(root, "Target", 1), test).Stereotype = "depend";
            // Test now depends on CoreLib and then on Core, and it has no depend attribute in the
            // file.
            Manipulation.AddConnector(core, test).Stereotype = "depend";

            diagram.SelectedObjects.AddNew(Named(root, "Project").ElementID.ToString(), string.Empty);
            var written = new XmlDocument();
            written.Load(Run(addin, repository, "MainMenu", "Export MSBuild Project", NewPath()));

            var targets = written.DocumentElement.ChildNodes.Cast<XmlElement>().ToArray();
            // Build already had Depend="CoreLib", and Core is appended after it even though "Core"
            // is part of "CoreLib", because names are compared whole; the attribute keeps its
            // upper-case spelling.
            Assert.Equal("CoreLib;Core", targets[2].GetAttribute("Depend"));
            // Exactly two attributes, Name and Depend, show that no second, lower-case depend
            // attribute was added.
            Assert.Equal(2, targets[2].Attributes.Count);
            // Where the file had no such attribute, a lower-case depend is written, listing the
            // suppliers in the order their connectors were drawn.
            Assert.Equal("CoreLib;Core", targets[3].GetAttribute("depend"));
        }

        [Fact]
        public void ExportIsEnabledForOneSelectedMSBuildElementOnly()
        {
            var repository = TestModel.New();
            var root = TestModel.Root(repository);
            var diagram = Manipulation.AddDiagram(root, "Current", DiagramTypes.Custom);
            var plain = Manipulation.AddElement(root, "Plain", ElementTypes.Class);
            var task = Manipulation.AddElement(root, "Csc", ElementTypes.Class, "MSBuildTask");
            Manipulation.AddElement(diagram, plain);
            Manipulation.AddElement(diagram, task);
            var addin = Connected(repository);

            // With no diagram open, the export item stays off.
            Assert.Equal(new[] { false, false }, State(addin, repository, "MainMenu", "Export MSBuild Project"));
            repository.OpenDiagram(diagram.DiagramID);
            diagram.SelectedObjects.AddNew(plain.ElementID.ToString(), string.Empty);
            // A selected element without an MSBuild stereotype keeps it off.
            Assert.Equal(new[] { false, false }, State(addin, repository, "MainMenu", "Export MSBuild Project"));
            diagram.SelectedObjects.AddNew(task.ElementID.ToString(), string.Empty);
            // With two objects selected it stays off, even though one of them is an MSBuild task.
            Assert.Equal(new[] { false, false }, State(addin, repository, "MainMenu", "Export MSBuild Project"));
        }

        [Fact]
        public void TheAttributesPluginIsEnabledForMSBuildElementsWithFieldsAndAddsOnlyNewChosenOnes()
        {
            var repository = TestModel.New();
            var root = TestModel.Root(repository);
            var diagram = Manipulation.AddDiagram(root, "Current", DiagramTypes.Custom);
            var csc = Manipulation.AddElement(root, "Csc", ElementTypes.Class, "MSBuildTask");
            csc.Attributes.AddNew("Sources", string.Empty);
            var unknown = Manipulation.AddElement(root, "Custom", ElementTypes.Class, "MSBuild");
            var plain = Manipulation.AddElement(root, "Csc", ElementTypes.Class);
            Manipulation.AddElement(diagram, csc);
            repository.OpenDiagram(diagram.DiagramID);
            var addin = Connected(repository);

            repository.ShowInProjectView(plain);
            // An element named Csc without an MSBuild stereotype does not enable the plugin.
            Assert.Equal(new[] { false, false }, State(addin, repository, "TreeView", "Add MSBuild Attributes"));
            repository.ShowInProjectView(unknown);
            // An MSBuild element whose name matches no schema element has no fields to offer, so
            // the plugin stays off.
            Assert.Equal(new[] { false, false }, State(addin, repository, "TreeView", "Add MSBuild Attributes"));
            repository.ShowInProjectView(csc);
            Assert.Equal(new[] { true, false }, State(addin, repository, "TreeView", "Add MSBuild Attributes"));
            // At the Diagram location the plugin looks at the selection on the open diagram, not
            // at the tree selection.
            Assert.Equal(new[] { false, false }, State(addin, repository, "Diagram", "Add MSBuild Attributes"));
            diagram.SelectedObjects.AddNew(csc.ElementID.ToString(), string.Empty);
            Assert.Equal(new[] { true, false }, State(addin, repository, "Diagram", "Add MSBuild Attributes"));

            string[] offered = null;
            // The chooser is modal, so its handler is armed before the click; it ticks
            // OutputAssembly and also Sources, which the element already has.
            UserActions.WhenOpen("ElementChooser", chooser =>
            {
                var items = ((ListView)UserActions.Find(chooser, "lvItems")).Items.Cast<ListViewItem>();
                offered = items.Select(i => i.Text).ToArray();
                items.Single(i => i.Text == "OutputAssembly").Checked = true;
                items.Single(i => i.Text == "Sources").Checked = true;
                UserActions.Click(chooser, "btnOK");
            });
            addin.EA_GetMenuItems(repository, "Diagram", MainMenuName);
            addin.EA_MenuClick(repository, "Diagram", MainMenuName, "Add MSBuild Attributes");

            // The offered names are sorted, and they include names already present, such as
            // Sources.
            Assert.Equal(offered.OrderBy(n => n), offered);
            Assert.Contains("DefineConstants", offered);
            // Sources is not added a second time, and OutputAssembly is appended after it.
            Assert.Equal(new[] { "Sources", "OutputAssembly" }, csc.Attributes.Cast<EA.Attribute>().Select(a => a.Name));
        }
    }
}
