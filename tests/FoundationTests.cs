/*
 * Exercises the Foundation layer's model helpers against a fresh model file per test. Manipulation
 * builds packages, diagrams, elements, connectors, files, stereotypes and tagged values and then
 * finds them again. SqlUtility reads and writes the model's tables through SQL, and OutputWindow
 * echoes numbered lines to the console. The type helpers convert enum names and tagged value
 * lists. Every test builds its own repository through TestModel.New, so no model content passes
 * from one test to the next.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using EA;
using SELDAZO.EAAddin.Foundation;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.Foundation.Data.Sql;
using SELDAZO.EAAddin.Foundation.Types;
using Xunit;
using TaggedValues = SELDAZO.EAAddin.Foundation.Types.TaggedValues;

namespace Tests
{
    public class ManipulationTests
    {
        [Fact]
        public void BuildsPackageDiagramElementsConnectorAndTaggedValuesAndFindsThemAgain()
        {
            var repository = TestModel.New();
            var root = TestModel.Root(repository);
            var package = Manipulation.AddPackage(root, "Build");
            var diagram = Manipulation.AddDiagram(package, "Overview", DiagramTypes.Custom);
            // The optional fourth argument becomes the element's stereotype, read back below as
            // "MSBuildTask"; B is created without one.
            var a = Manipulation.AddElement(package, "A", ElementTypes.Class, "MSBuildTask");
            var b = Manipulation.AddElement(package, "B", ElementTypes.Class);
            // Adding to an element rather than a package nests Inner under A, so Inner shows up in
            // the package walk but not on the diagram.
            Manipulation.AddElement(a, "Inner", ElementTypes.Class);
            Manipulation.AddElement(diagram, a);
            Manipulation.AddElement(diagram, b);
            // The first argument ends up as the connector's SupplierID and the second as its
            // ClientID, as the asserts below check.
            var connector = Manipulation.AddConnector(a, b, ConnectorTypes.Association, DirectionTypes.SourceToDestination);
            Manipulation.SetTaggedValue(a.TaggedValues, "Owner", "me");
            // Setting a name that already exists overwrites its value instead of adding a second
            // entry, so A keeps one tagged value holding "you".
            Manipulation.SetTaggedValue(a.TaggedValues, "Owner", "you");
            // The "<NOTES>" entry is expected to fill B's Notes, while "Kind" becomes an ordinary
            // tagged value.
            Manipulation.AddTaggedValuesToElement(b, new TaggedValues { { "<NOTES>", "text" }, { "Kind", "x" } });

            // The package walk is depth-first: A is followed by its nested Inner before its
            // sibling B.
            Assert.Equal(new[] { "A", "Inner", "B" }, Manipulation.GetAllElements(root).Select(e => e.Name));
            // Only elements placed on the diagram count here, so Inner, which was never added to
            // it, is absent.
            Assert.Equal(new[] { "A", "B" }, Manipulation.GetAllElements(repository, diagram).Select(e => e.Name));
            Assert.Equal("MSBuildTask", a.Stereotype);
            Assert.Equal("Inner", Manipulation.GetSubElementFromElement(a, "Inner").Name);
            Assert.Equal(package.PackageID, Manipulation.GetElementPackage(repository, a.ElementID).PackageID);
            Assert.Equal(b.ElementID, Manipulation.GetDiagramObject(diagram, b).ElementID);
            Assert.Equal("Overview", Manipulation.GetAllDiagrams(root).Single().Name);

            Assert.Equal(a.ElementID, connector.SupplierID);
            Assert.Equal(b.ElementID, connector.ClientID);
            Assert.Equal("Source -> Destination", connector.Direction);
            Assert.Equal(new[] { connector.ConnectorID }, Manipulation.GetAllElementConnectors(root).Select(c => c.ConnectorID));

            Assert.Equal(1, a.TaggedValues.Count);
            Assert.Equal("you", Manipulation.GetTaggedValue(a.TaggedValues, "Owner", "none"));
            // A missing name yields the supplied default rather than null or an exception.
            Assert.Equal("none", Manipulation.GetTaggedValue(a.TaggedValues, "Missing", "none"));
            Assert.Equal("text", b.Notes);
            Assert.Equal("x", Manipulation.GetTaggedValue(b.TaggedValues, "Kind", string.Empty));
        }

        [Fact]
        public void GetAllElementsOfTheRepositoryIncludesElementsNestedInRootPackageElements()
        {
            var repository = TestModel.New();
            var root = TestModel.Root(repository);
            var outer = Manipulation.AddElement(root, "Outer", ElementTypes.Class);
            Manipulation.AddElement(outer, "Nested", ElementTypes.Class);
            // The walk over the whole repository visits root elements together with their nested
            // children first, then descends into sub-packages, which gives the order Outer,
            // Nested, Deep.
            Manipulation.AddElement(Manipulation.AddPackage(root, "Sub"), "Deep", ElementTypes.Class);

            Assert.Equal(new[] { "Outer", "Nested", "Deep" }, Manipulation.GetAllElements(repository).Select(e => e.Name));
        }

        [Fact]
        public void APackageIsShownOnADiagramThroughItsOwnElementAndDiagramsAndLinksStayOnTheDiagramTheyAreAddedTo()
        {
            var repository = TestModel.New();
            var root = TestModel.Root(repository);
            var package = Manipulation.AddPackage(root, "Shown");
            var diagram = Manipulation.AddDiagram(root, "Main", DiagramTypes.Package);

            // A package is placed through the element that represents it, and that element's ID
            // differs from the PackageID, so the diagram object carries the element's ID.
            var diagramObject = Manipulation.AddPackage(diagram, package);

            Assert.NotEqual(package.PackageID, package.Element.ElementID);
            Assert.Equal(package.Element.ElementID, diagramObject.ElementID);
            Assert.Equal("Shown", Manipulation.GetAllElements(repository, diagram).Single().Name);

            var other = Manipulation.AddDiagram(root, "Other", DiagramTypes.Package);
            // Adding a diagram to a diagram returns an object on the host diagram, so the host
            // gains a second object while the added diagram stays empty.
            Assert.Equal(diagram.DiagramID, Manipulation.AddDiagram(diagram, other, "Text").DiagramID);
            Assert.Equal(2, diagram.DiagramObjects.Count);
            Assert.Equal(0, other.DiagramObjects.Count);
            // A diagram link is likewise placed on the host diagram, which is passed first.
            Assert.Equal(diagram.DiagramID, Manipulation.AddDiagramLink(diagram, other, string.Empty).DiagramID);
        }

        [Fact]
        public void SetPropertiesAsTaggedValuesWritesEveryPropertyNotIgnored()
        {
            var repository = TestModel.New();
            var element = Manipulation.AddElement(TestModel.Root(repository), "E", ElementTypes.Class);
            // AltImage is set to null to check how an empty property is written.
            var source = new EAElement("Source") { AltImage = null };

            Manipulation.SetPropertiesAsTaggedValues(element.TaggedValues, source, new StringCollection());
            Assert.Equal("Source", Manipulation.GetTaggedValue(element.TaggedValues, "Name", null));
            // A null property value is written as an empty string rather than skipped.
            Assert.Equal(string.Empty, Manipulation.GetTaggedValue(element.TaggedValues, "AltImage", null));

            var other = Manipulation.AddElement(TestModel.Root(repository), "F", ElementTypes.Class);
            // Names in the ignore collection are not written, but the remaining properties are,
            // such as Type, which an EAElement made from a name alone reports as "Object".
            Manipulation.SetPropertiesAsTaggedValues(other.TaggedValues, source, new StringCollection { "Name" });
            Assert.Null(Manipulation.GetTaggedValue(other.TaggedValues, "Name", null));
            Assert.Equal("Object", Manipulation.GetTaggedValue(other.TaggedValues, "Type", null));
        }

        [Fact]
        public void FilesAndStereotypesAreUpdatedInPlaceAndFoundIgnoringCase()
        {
            var repository = TestModel.New();
            var element = Manipulation.AddElement(TestModel.Root(repository), "E", ElementTypes.Class);

            Manipulation.SetFile(element, "Build.proj", FileTypes.Local_File);
            // A second call with the same file name in different case updates the existing entry's
            // type in place, so the element still has only one file.
            Manipulation.SetFile(element, "BUILD.proj", FileTypes.Web_Address);

            Assert.Equal(1, element.Files.Count);
            Assert.True(Manipulation.IsFileInElement(element, "build.PROJ"));
            // The file type reads back with the enum's underscore shown as a space.
            Assert.Equal("Web Address", Manipulation.GetFileInElement(element, "build.proj").Type);

            var first = Manipulation.AddorGetStereotype(repository, "MSBuild", "class", "style");
            // The stereotype lookup ignores case, so this call returns the existing stereotype
            // with its first style and does not apply "other".
            var again = Manipulation.AddorGetStereotype(repository, "msbuild", "class", "other");
            Assert.Equal(1, repository.Stereotypes.Count);
            Assert.Equal("style", again.Style);
            Assert.Equal(first.Name, again.Name);
        }

        [Fact]
        public void TreeSelectionOfAnAttributeGivesItsElement()
        {
            var repository = TestModel.New();
            var element = Manipulation.AddElement(TestModel.Root(repository), "E", ElementTypes.Class);
            // ShowInProjectView selects the new attribute in the tree, and the lookup then returns
            // the element that owns it.
            repository.ShowInProjectView(element.Attributes.AddNew("Path", string.Empty));

            Assert.Equal(element.ElementID, Manipulation.GetTreeSelectedElement(repository).ElementID);

            // A selected package is not an element, so the lookup gives null.
            repository.ShowInProjectView(TestModel.Root(repository));
            Assert.Null(Manipulation.GetTreeSelectedElement(repository));
        }
    }

    public class SqlUtilityTests
    {
        [Fact]
        public void ReadsAndWritesFieldAndTagValuesThroughTheModelsSql()
        {
            var repository = TestModel.New();
            var root = TestModel.Root(repository);
            var diagram = Manipulation.AddDiagram(root, "D", DiagramTypes.Custom);
            var compiler = Manipulation.AddElement(root, "Compiler", ElementTypes.Class, "MSBuildTask");
            // The apostrophe in the name checks that values are quoted with doubled single quotes
            // in the generated SQL.
            var other = Manipulation.AddElement(root, "O'Neil", ElementTypes.Class);
            Manipulation.AddElement(diagram, compiler);
            // The tag row is inserted by raw SQL so that the tag read below goes straight to the
            // table; its ElementID column holds the compiler element's ID.
            repository.Execute("insert into t_operationtag (ElementID, Property, VALUE) values (" + compiler.ElementID + ", 'Tag', 'old')");
            var sql = new SqlUtility(repository);

            Assert.Equal("MSBuildTask", sql.GetFieldValueByName("Compiler", EATables.t_Object.Stereotype));
            Assert.Equal("O'Neil", sql.GetFieldValueByGuid(other.ElementGUID, EATables.t_Object.Name));
            // The arguments are the field to return, the field to match and the value to match;
            // here a name is matched to return a GUID.
            Assert.Equal(other.ElementGUID, sql.GetFieldValue(EATables.t_Object.ea_guid, EATables.t_Object.Name, "O'Neil"));
            Assert.Equal("Compiler", sql.GetFieldValue(EATables.t_Object.Name, EATables.t_Object.Object_ID, compiler.ElementID));
            // A name comes back for every row of t_object, in the order the elements were created.
            Assert.Equal(new[] { "Compiler", "O'Neil" }, sql.GetFieldValues(EATables.t_Object.Name));
            // Only class elements on this diagram with the Neither subtype are returned, as GUIDs;
            // O'Neil is a class but was never placed on the diagram.
            Assert.Equal(new[] { compiler.ElementGUID },
                sql.GetDiagramElementsByType(diagram.DiagramID, ElementTypes.Class, ElementSubTypes.Class.Neither));
            // Asking for the Association_Class subtype excludes the plain class, so no GUIDs come
            // back.
            Assert.Empty(sql.GetDiagramElementsByType(diagram.DiagramID, ElementTypes.Class, ElementSubTypes.Class.Association_Class));
            // A name that matches no row yields an empty string, not null.
            Assert.Equal(string.Empty, sql.GetFieldValueByName("Nobody", EATables.t_Object.Name));

            Assert.Equal("old", sql.GetTagFieldByNameAndObjectGuid(compiler.ElementID, "Tag", EATables.t_OperationTag.VALUE));
            // SetSqlValue runs the statement exactly as given, so the quote inside the value must
            // already be doubled.
            sql.SetSqlValue("update t_operationtag set VALUE = 'it''s new' where Property = 'Tag'");
            Assert.Equal("it's new", sql.GetTagFieldByNameAndObjectGuid(compiler.ElementID, "Tag", EATables.t_OperationTag.VALUE));
        }

        [Fact]
        public void WithoutARepositoryReadsAreEmptyAndWritesDoNothing()
        {
            // With no repository every read returns an empty result, and the write only has to
            // return without throwing.
            var sql = new SqlUtility(null);

            Assert.Equal(string.Empty, sql.GetFieldValueByName("x", EATables.t_Object.Name));
            Assert.Empty(sql.GetFieldValues(EATables.t_Object.Name));
            sql.SetTagFieldByNameAndObjectGuid(1, "Tag", EATables.t_OperationTag.VALUE, "v");
        }

        [Fact]
        public void SelectHelperJoinsConditionsWithAnd()
        {
            var sh = new SqlUtility.SelectHelper("Name", "t_object");
            sh.AddWhere("Name", "a'b");
            sh.AddWhere("Object_ID", 3);

            // String values are quoted with their inner quotes doubled, numbers are written bare,
            // and the conditions are joined by "and" in the order they were added.
            Assert.Equal("select Name from t_object where Name = 'a''b' and Object_ID = 3", sh.Select);
            // The Update text reuses the field and the same where clause as the Select text.
            Assert.Equal("update t_object set Name where Name = 'a''b' and Object_ID = 3", sh.Update);
        }
    }

    public class OutputWindowTests
    {
        [Fact]
        public void WritesNumberedLinesToItsTabAndClearRestartsTheCount()
        {
            var console = new StringWriter();
            var previous = Console.Out;
            // Console output is captured because the window writes its lines there; the finally
            // block restores the previous writer even if an assert fails.
            Console.SetOut(console);
            try
            {
                var output = new OutputWindow(TestModel.New(), "Build");
                output.Show();
                // Each line is written as the tab name, a colon, a space and the text, as the
                // final assert checks.
                output.WriteLine("one");
                output.WriteLine("two");
                Assert.Equal(2, output.Lines);
                output.Clear();
                Assert.Equal(0, output.Lines);

                // A window built without a repository or tab name drops what it is given and
                // counts nothing, so "lost" never reaches the console.
                var inert = new OutputWindow();
                inert.WriteLine("lost");
                Assert.Equal(0, inert.Lines);
            }
            finally
            {
                Console.SetOut(previous);
            }
            // The captured text is checked after the console is restored and holds only the two
            // lines written before Clear.
            Assert.Equal("Build: one" + Environment.NewLine + "Build: two" + Environment.NewLine, console.ToString());
        }
    }

    public class FoundationTypesTests
    {
        [Fact]
        public void EnumTypeConverterMapsUnderscoresToSpacesAndBack()
        {
            // Underscores in enum names become spaces, and a null type gives an empty string.
            Assert.Equal("Use Case", EnumTypeConverter.GetTypeName(DiagramTypes.Use_Case));
            Assert.Equal(string.Empty, EnumTypeConverter.GetTypeName(null));
            // Comparing an enum value with a display name ignores case.
            Assert.True(EnumTypeConverter.EqualsType(ElementSubTypes.Activity.Composite_Activity, "composite activity"));
            Assert.Equal(ElementSubTypes.Activity.Composite_Activity,
                EnumTypeConverter.GetTypeByName(typeof(ElementSubTypes.Activity), "Composite Activity"));
            // A name that matches no member of the given enum type throws ArgumentException.
            Assert.Throws<ArgumentException>(() => EnumTypeConverter.GetTypeByName(typeof(DiagramTypes), "Unknown"));
        }

        [Fact]
        public void DirectionTypesGiveTheToolsStrings()
        {
            // Each direction prints the text used in a connector's Direction field, the same
            // "Source -> Destination" the first test reads back.
            Assert.Equal("Bi-Directional", DirectionTypes.BiDirectinal.ToString());
            Assert.Equal("Source -> Destination", DirectionTypes.SourceToDestination.ToString());
            Assert.Equal("Destination -> Source", DirectionTypes.DestinationToSource.ToString());
            Assert.Equal("Unspecified", DirectionTypes.Unspecified.ToString());
            Assert.NotEqual(DirectionTypes.SourceToDestination, DirectionTypes.DestinationToSource);
        }

        [Fact]
        public void GetNoteGivesTheFirstNotesValueOrNull()
        {
            // The list holds two "<notes>" entries; only the first one is returned, and a list
            // without any gives null.
            var tvs = new TaggedValues { { "Kind", "x" }, { "<notes>", "first" }, { "<notes>", "second" } };

            Assert.Equal("first", tvs.GetNote());
            Assert.Null(new TaggedValues { { "Kind", "x" } }.GetNote());
        }
    }
}
