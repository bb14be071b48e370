/*
 * Creates, finds and links items in an EA repository through the EA automation objects:
 * stereotypes, tagged values, files, connectors, elements, packages, diagrams, and the objects and
 * links placed on diagrams. All members are static, and the only state they share is the
 * AutoRefersh flag, which decides whether an owner's collection is refreshed after an item is
 * added to it. The adders follow one pattern: call AddNew on the owner's collection, set fields on
 * the new item, Update it, then Update its owner. Many overloads only turn enum values into type
 * or direction strings and forward to one fuller overload that does the work. The GetAll methods
 * walk packages and elements recursively and collect their results depth first into new lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Reflection;
using EA;
using Attribute = EA.Attribute;
using File = EA.File;
using SELDAZO.EAAddin.Foundation.Properties;
using SELDAZO.EAAddin.Foundation.Types;

namespace SELDAZO.EAAddin.Foundation.Data
{
    /// <summary>
    /// Stateless helper class apart from AutoRefersh. Every method takes the repository objects it
    /// works on as arguments and writes changes through their Update calls.
    /// </summary>
    public class Manipulation
    {
        /// <summary>
        /// Process-wide switch read by the AddElement, AddDiagram and AddPackage overloads that add
        /// to an Element or Package. When true, they call Refresh on the owner's collection after
        /// adding, so later reads of that collection see the new item. Setting it to false affects
        /// every caller, and those callers must then refresh for themselves where they need to.
        /// </summary>
        public static bool AutoRefersh = true;

        #region EARepository Editing

        /// <summary>
        /// Creates a link on the diagram, named after linkToDiagram. Returns null when AddNew
        /// yields nothing.
        /// </summary>
        public static DiagramLink AddDiagramLink(Diagram diagram,
            Diagram linkToDiagram,
            string type)
        {
            // AddNew returns object, so the result is checked before the cast. The target's name
            // becomes the name of the new link.
            var zw = diagram.DiagramLinks.AddNew(linkToDiagram.Name, type);
            if (!Equals(zw, null))
            {
                var diaglink = (DiagramLink)zw;

                // DiagramID is the diagram that holds the link, so it stays the one it was added
                // to; the target gives the link its name.
                diaglink.DiagramID = diagram.DiagramID;
                // The link is saved first, then both diagrams, so each diagram persists with the
                // new link in place.
                diaglink.Update();
                diagram.Update();
                linkToDiagram.Update();

                return diaglink;
            }

            return null;
        }


        public static Stereotype AddorGetStereotype(Repository repository, string stereotype, string type)
        {
            // Linear scan over every stereotype in the repository. The first name that matches
            // without regard to case is returned, and only if none matches is a new one created.
            var enu = repository.Stereotypes.GetEnumerator();

            enu.Reset();
            while (enu.MoveNext())
            {
                var s = (Stereotype)enu.Current;

                // The match is by name alone. An existing stereotype is returned as it is, even if
                // it was made for a different type than the one passed in, because type is used
                // only when creating.
                if (s.Name.ToLower().Equals(stereotype.ToLower()))
                {
                    return s;
                }
            }

            // Same as the four-argument overload with an empty style.
            return AddStereotype(repository, stereotype, type, string.Empty);
        }


        public static Stereotype AddorGetStereotype(Repository repository,
            string stereotype,
            string type,
            string style)
        {
            // Same lookup as the three-argument overload. The style is applied only when no
            // stereotype of that name exists yet.
            var enu = repository.Stereotypes.GetEnumerator();

            enu.Reset();
            while (enu.MoveNext())
            {
                var s = (Stereotype)enu.Current;

                if (s.Name.ToLower().Equals(stereotype.ToLower()))
                {
                    return s;
                }
            }

            return AddStereotype(repository, stereotype, type, style);
        }

        public static Stereotype AddStereotype(Repository repository,
            string stereotype,
            string type,
            string style)
        {
            // AddNew is cast directly, so a null result reaches the try block below, where setting
            // Style throws and the method returns null.
            var sty = (Stereotype)repository.Stereotypes.AddNew(stereotype, type);

            try
            {
                sty.Style = style;

                // If setting Style or calling Update throws, the exception text is not kept and
                // the method returns null. Callers must therefore handle a null stereotype.
                sty.Update();
            }
            catch (Exception ex)
            {
                ex.ToString();

                return null;
            }

            return sty;
        }


        public static void AddTaggedValuesToElement(Element element, TaggedValues tvList)
        {
            // Each pair is a key and a value. A key that equals Resources.NotesString, compared
            // without regard to case, goes into the element's Notes instead of becoming a tagged
            // value.
            foreach (var pair in tvList)
            {
                if (pair.Key.Equals(Resources.NotesString, StringComparison.CurrentCultureIgnoreCase))
                {
                    element.Notes = pair.Value;
                }
                else
                {
                    // SetTaggedValue creates the tag if it is missing and saves it straight away,
                    // so the tag is stored even before element.Update runs.
                    SetTaggedValue(element.TaggedValues, pair.Key, pair.Value);
                }
            }

            // A single Update at the end persists Notes, which is the only element field changed
            // here.
            element.Update();
        }

        /// <summary>
        /// Upsert by name. With a null collection nothing happens.
        /// </summary>
        public static void SetTaggedValue(Collection taggedValues, string name, string value)
        {
            if (!Equals(taggedValues, null))
            {
                // GetByName gives the existing tag. The as-cast turns any other result into null,
                // which leads to creating the tag.
                var tv = taggedValues.GetByName(name) as TaggedValue;

                if (Equals(tv, null))
                {
                    // A new tag starts with an empty value and receives the real value below, so
                    // the create and update paths both end in the same assignment and Update.
                    tv = taggedValues.AddNew(name, string.Empty) as TaggedValue;
                }

                if (!Equals(tv, null))
                {
                    tv.Value = value;
                    tv.Update();
                }
            }
        }

        /// <summary>
        /// Returns defaultval when the collection is null or holds no tag with that name. Otherwise
        /// it returns the stored value, which may be an empty string.
        /// </summary>
        public static string GetTaggedValue(Collection taggedValues, string name, string defaultval)
        {
            if (!Equals(taggedValues, null))
            {
                var tv = taggedValues.GetByName(name) as TaggedValue;

                if (!Equals(tv, null))
                {
                    return tv.Value;
                }
            }

            return defaultval;
        }

        public static void SetPropertiesAsTaggedValues(Collection taggedValues, object obj)
        {
            // Delegates with an empty ignore list, so every named public property is written.
            SetPropertiesAsTaggedValues(taggedValues, obj, new List<string>());
        }

        /// <summary>
        /// Copies the ignore list, empty or not, into a List&lt;string&gt; and hands it to the List
        /// overload.
        /// </summary>
        public static void SetPropertiesAsTaggedValues(Collection taggedValues,
            object obj,
            StringCollection ignoreProperty)
        {
            // The array is sized to Count, so an empty StringCollection becomes an empty list and
            // no property is skipped.
            var sIgnore = new string[ignoreProperty.Count];
            ignoreProperty.CopyTo(sIgnore, 0);

            SetPropertiesAsTaggedValues(taggedValues,
                obj,
                new List<string>(sIgnore));
        }

        public static void SetPropertiesAsTaggedValues(Collection taggedValues,
            object obj,
            List<string> ignoreProperty)
        {
            // If any of the three arguments is null, nothing is written.
            if (!Equals(obj, null) && !Equals(taggedValues, null) && !Equals(ignoreProperty, null))
            {
                // Public properties of the runtime type, not the declared type, so a subclass's
                // extra properties are written too.
                var propL = new List<PropertyInfo>(obj.GetType().GetProperties());

                // Names in ignoreProperty are skipped. IndexOf matches exactly, so case must match
                // the property name.
                foreach (var p in from p in propL
                    where !string.IsNullOrEmpty(p.Name)
                    where ignoreProperty.IndexOf(p.Name).Equals(-1)
                    select p)
                {
                    // A null property value is written as an empty string. Every other value is
                    // stored through ToString, so a property of 3 is stored as "3".
                    var val = p.GetValue(obj, null);
                    if (Equals(val, null))
                    {
                        val = string.Empty;
                    }

                    // The tag name is the property name, and a later call overwrites the value
                    // written by an earlier one.
                    SetTaggedValue(taggedValues, p.Name, val.ToString());
                }
            }
        }

        /// <summary>
        /// Adds or updates a file entry on the element. Nothing happens when element is null or
        /// fileName is empty.
        /// </summary>
        public static void SetFile(Element element, string fileName, FileTypes type)
        {
            if (!Equals(element, null) && !string.IsNullOrEmpty(fileName))
            {
                // Lookup is by name without regard to case. An existing entry is reused, so
                // calling this twice does not add a duplicate.
                var f = GetFileInElement(element, fileName);

                if (Equals(f, null))
                {
                    // Each underscore in the enum member's name becomes a space to form the type
                    // string.
                    f = (File)element.Files.AddNew(fileName, type.ToString().Replace(@"_", " "));
                }

                if (!Equals(f, null))
                {
                    // Both paths rewrite the name and type, so a reused entry takes on the casing
                    // of the given fileName and the new type.
                    f.Name = fileName;
                    f.Type = type.ToString().Replace(@"_", " ");
                    f.Update();
                }

                element.Update();
            }
        }

        /// <summary>
        /// True when GetFileInElement finds an entry, with the same case-insensitive name match and
        /// null or empty handling.
        /// </summary>
        public static bool IsFileInElement(Element element, string fileName)
        {
            return !Equals(GetFileInElement(element, fileName), null);
        }

        public static File GetFileInElement(Element element, string fileName)
        {
            if (!Equals(element, null) && !string.IsNullOrEmpty(fileName))
            {
                // The first file whose name matches without regard to case is returned. Null is
                // returned when element is null, fileName is empty, or no file matches.
                foreach (File file in element.Files)
                {
                    if (file.Name.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return file;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves an element id to the package that holds it. Returns null when the repository is
        /// null or the element lookup returns null.
        /// </summary>
        public static Package GetElementPackage(Repository Repository, int ElementID)
        {
            Package pkg = null;

            if (!Equals(Repository, null))
            {
                var ele = Repository.GetElementByID(ElementID);

                if (ele != null)
                {
                    pkg = Repository.GetPackageByID(ele.PackageID);
                }
            }

            return pkg;
        }

        /// <summary>
        /// Looks only at direct child elements of main, by name through GetByName.
        /// </summary>
        public static Element GetSubElementFromElement(Element main, string name)
        {
            return (Element)main.Elements.GetByName(name);
        }

        public static Element GetTreeSelectedElement(Repository repository)
        {
            object obj = null;

            // The out object's real type depends on the returned ObjectType, and each case below
            // casts it accordingly.
            var objTypeValue = repository.GetTreeSelectedItem(out obj);
            Element element = null;

            switch (objTypeValue)
            {
                case ObjectType.otElement:
                    element = (Element)obj;

                    break;
                // For a selected attribute or method, the owning element is found through
                // ParentID. Any other kind of selection, such as a package or diagram, leaves
                // element null.
                case ObjectType.otAttribute:
                    var attr = (Attribute)obj;

                    element = repository.GetElementByID(attr.ParentID);

                    break;
                case ObjectType.otMethod:
                    var met = (Method)obj;

                    element = repository.GetElementByID(met.ParentID);

                    break;
            }

            return element;
        }

        public static DiagramObject GetDiagramObject(Diagram diagram, Element element)
        {
            if (!Equals(diagram, null) && !Equals(element, null))
            {
                // Returns the first diagram object that shows the element, matched by ElementID,
                // or null if the element is not on the diagram.
                foreach (DiagramObject dgo in diagram.DiagramObjects)
                {
                    if (dgo.ElementID.Equals(element.ElementID))
                    {
                        return dgo;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the connectors attached to each package's own element (Package.Element),
        /// recursing through sub-packages. Connectors of ordinary elements inside the packages are
        /// not gathered here.
        /// </summary>
        public static List<Connector> GetAllPackageConnectors(Package Package)
        {
            var conL = new List<Connector>();

            if (Package != null)
            {
                IEnumerator enu = null;

                // A package with no element of its own contributes no connectors at this level,
                // but its sub-packages are still walked.
                if (Package.Element != null)
                {
                    var owner = Package.Element;

                    enu = owner.Connectors.GetEnumerator();
                    enu.Reset();
                    while (enu.MoveNext())
                    {
                        conL.Add((Connector)enu.Current);
                    }
                }

                enu = Package.Packages.GetEnumerator();
                enu.Reset();
                while (enu.MoveNext())
                {
                    conL.AddRange(GetAllPackageConnectors((Package)enu.Current));
                }
            }

            return conL;
        }

        /// <summary>
        /// Collects connectors of every element directly in the package and its sub-packages.
        /// Elements nested inside other elements are not visited.
        /// </summary>
        public static List<Connector> GetAllElementConnectors(Package Package)
        {
            var conL = new List<Connector>();

            if (Package != null)
            {
                var enu = Package.Elements.GetEnumerator();
                enu.Reset();
                while (enu.MoveNext())
                {
                    var owner = (Element)enu.Current;

                    var enu2 = owner.Connectors.GetEnumerator();
                    enu2.Reset();
                    while (enu2.MoveNext())
                    {
                        Connector ele = (Connector)enu2.Current;
                        // A connector appears in the Connectors collection of the element at each
                        // end. Keeping only the cases where the element is the supplier means a
                        // connector reached from its client end is skipped, so a connector with
                        // both ends in the walked packages is counted once.
                        if (owner.ElementID == ele.SupplierID)
                        {
                            conL.Add(ele);
                        }
                    }
                }

                var enu3 = Package.Packages.GetEnumerator();
                enu3.Reset();
                while (enu3.MoveNext())
                {
                    conL.AddRange(GetAllElementConnectors((Package)enu3.Current));
                }
            }

            return conL;
        }

        /// <summary>
        /// Depth-first order: each element is followed by all elements nested under it, then the
        /// sub-packages follow in turn. An empty or null package gives an empty list.
        /// </summary>
        public static List<Element> GetAllElements(Package Package)
        {
            var eleL = new List<Element>();

            if (Package != null)
            {
                var enu = Package.Elements.GetEnumerator();
                enu.Reset();
                while (enu.MoveNext())
                {
                    eleL.Add((Element)enu.Current);
                    // The Element overload adds the children of children, so nesting of any depth
                    // is included.
                    eleL.AddRange(GetAllElements((Element)enu.Current));
                }

                var enu2=Package.Packages.GetEnumerator();
                enu2.Reset();
                while (enu2.MoveNext())
                {
                    eleL.AddRange(GetAllElements((Package)enu2.Current));
                }
            }

            return eleL;
        }

        /// <summary>
        /// Elements in the order of the diagram's objects. No duplicates are removed, and objects
        /// whose element lookup returns null are skipped.
        /// </summary>
        public static List<Element> GetAllElements(Repository repository, Diagram diagram)
        {
            var eleL = new List<Element>();

            if (diagram != null)
            {
                foreach (DiagramObject obj in diagram.DiagramObjects)
                {
                    // A non-null diagram with a null repository throws here.
                    var ele = repository.GetElementByID(obj.ElementID);

                    if (!Equals(ele, null))
                    {
                        eleL.Add(ele);
                    }
                }
            }

            return eleL;
        }

        /// <summary>
        /// Every element nested under rootElement at any depth, each followed by its own
        /// descendants. The root itself is not included.
        /// </summary>
        public static List<Element> GetAllElements(Element rootElement)
        {
            var eleL = new List<Element>();

            if (rootElement != null)
            {
                var enu = rootElement.Elements.GetEnumerator();
                enu.Reset();
                while (enu.MoveNext())
                {
                    eleL.Add((Element)enu.Current);
                    eleL.AddRange(GetAllElements((Element)enu.Current));
                }
            }

            return eleL;
        }

        /// <summary>
        /// Walks every root model. Elements directly in a root package are added with their nested
        /// elements, and sub-packages are collected in full through GetAllElements(Package).
        /// </summary>
        public static List<Element> GetAllElements(Repository repository)
        {
            var etl = new List<Element>();

            // Each root model is a Package, and its direct elements and sub-packages are walked
            // the same way as in GetAllElements(Package).
            var ie2 = repository.Models.GetEnumerator();
            while (ie2.MoveNext())
            {
                var rootPackage = (Package)ie2.Current;

                var enu3 = rootPackage.Elements.GetEnumerator();
                enu3.Reset();
                while (enu3.MoveNext())
                {
                    etl.Add((Element)enu3.Current);
                    etl.AddRange(GetAllElements((Element)enu3.Current));
                }

                var enu2 = rootPackage.Packages.GetEnumerator();
                enu2.Reset();
                while (enu2.MoveNext())
                {
                    etl.AddRange(GetAllElements((Package)enu2.Current));
                }
            }

            return etl;
        }

        /// <summary>
        /// Diagrams owned by the package come first, then those of its sub-packages, recursively.
        /// Diagrams owned by elements inside the packages are not included.
        /// </summary>
        public static List<Diagram> GetAllDiagrams(Package Package)
        {
            var diaL = new List<Diagram>();

            if (Package != null)
            {
                var enu = Package.Packages.GetEnumerator();
                var enu2 = Package.Diagrams.GetEnumerator();
                enu2.Reset();
                while (enu2.MoveNext())
                {
                    diaL.Add((Diagram)enu2.Current);
                }
                enu.Reset();
                while (enu.MoveNext())
                {
                    diaL.AddRange(GetAllDiagrams((Package)enu.Current));
                }
            }

            return diaL;
        }

        /// <summary>
        /// The element's own diagrams come first, then those of its nested elements at any depth.
        /// Diagrams owned by packages are not reached from here.
        /// </summary>
        public static List<Diagram> GetAllDiagrams(Element element)
        {
            var diaL = new List<Diagram>();

            if (element != null)
            {
                var enu = element.Elements.GetEnumerator();
                var enu2 = element.Diagrams.GetEnumerator();
                enu2.Reset();
                while (enu2.MoveNext())
                {
                    diaL.Add((Diagram)enu2.Current);
                }
                enu.Reset();
                while (enu.MoveNext())
                {
                    diaL.AddRange(GetAllDiagrams((Element)enu.Current));
                }
            }

            return diaL;
        }




        /// <summary>
        /// All optional fields are left empty, so the fuller overload creates a "Dependency"
        /// connector with no name, stereotype or set direction.
        /// </summary>
        public static Connector AddConnector(Element supplierElement,
            Element clientElement)
        {
            return AddConnector(supplierElement,
                clientElement,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty);
        }

        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            ConnectorTypes type)
        {
            // ConnectorTypes values are turned into type strings by EnumTypeConverter.GetTypeName.
            // DirectionTypes values, in the overloads that take them, go through ToString.
            return AddConnector(supplierElement,
                clientElement,
                string.Empty,
                string.Empty,
                EnumTypeConverter.GetTypeName(type),
                string.Empty);
        }

        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                string.Empty,
                string.Empty,
                string.Empty);
        }

        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            ConnectorTypes type)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                string.Empty,
                EnumTypeConverter.GetTypeName(type),
                string.Empty);
        }

        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            ConnectorTypes type,
            DirectionTypes direction)
        {
            // The direction string is the DirectionTypes member name as given by ToString.
            return AddConnector(supplierElement,
                clientElement,
                string.Empty,
                direction.ToString(),
                EnumTypeConverter.GetTypeName(type),
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            string direction)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                direction,
                string.Empty,
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            DirectionTypes direction)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                direction.ToString(),
                string.Empty,
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            string direction,
            string type)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                direction,
                type,
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            DirectionTypes direction,
            string type)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                direction.ToString(),
                type,
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            string direction,
            ConnectorTypes type)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                direction,
                EnumTypeConverter.GetTypeName(type),
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            string direction,
            ConnectorTypes type,
            string stereotype)
        {
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                direction,
                EnumTypeConverter.GetTypeName(type),
                stereotype);
        }

        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            DirectionTypes direction,
            ConnectorTypes type,
            string stereotype)
        {
            // Converts the enum arguments and forwards to the string overload that creates the
            // connector.
            return AddConnector(supplierElement,
                clientElement,
                connectorName,
                direction.ToString(),
                EnumTypeConverter.GetTypeName(type),
                stereotype);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Connector AddConnector(Element supplierElement,
            Element clientElement,
            string connectorName,
            string direction,
            string type,
            string stereotype)
        {
            // An empty or null type falls back to "Dependency".
            if (string.IsNullOrEmpty(type))
            {
                type = @"Dependency";
            }

            // The connector is created in the supplier's collection. The client end is set only
            // through ClientID below.
            var newConnector = (Connector)supplierElement.Connectors
                .AddNew(connectorName, type);

            if (!string.IsNullOrEmpty(stereotype))
            {
                newConnector.Stereotype = stereotype;
            }

            // Both ends are set before the first Update of the connector, so it is never saved
            // without them.
            newConnector.SupplierID = supplierElement.ElementID;
            newConnector.ClientID = clientElement.ElementID;

            // Both elements are updated before the connector is saved.
            supplierElement.Update();
            clientElement.Update();

            // An empty direction leaves whatever direction AddNew gave the connector.
            if (!string.IsNullOrEmpty(direction))
            {
                newConnector.Direction = direction;
            }

            try
            {
                // If Update throws, the exception text is not kept and the method returns null
                // instead of the unsaved connector.
                newConnector.Update();

                return newConnector;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return null;
        }

        /// <summary>
        /// Places sourceDiagram on targetDiagram as a diagram object named after the source. The
        /// object's DiagramID is the diagram that holds it, the target.
        /// </summary>
        [Obsolete(StringConsts.ObsoleteMethod)]
        public static DiagramObject AddDiagram(Diagram targetDiagram,
            Diagram sourceDiagram,
            string type)
        {
            // The source diagram's name becomes the name of the new object, and type is passed to
            // AddNew as the object type.
            var zw = targetDiagram.DiagramObjects.AddNew(sourceDiagram.Name, type);
            if (!Equals(zw, null))
            {
                var diagram = (DiagramObject)zw;

                diagram.DiagramID = targetDiagram.DiagramID;
                diagram.Update();
                sourceDiagram.Update();
                targetDiagram.Update();

                return diagram;
            }

            return null;
        }

        public static DiagramObject AddElement(Diagram diagram, Element element, Rectangle rect)
        {
            // Builds the position string that is passed to AddNew as the object's name. For
            // example, Rectangle(10, 20, 100, 80) gives "l=10;r=110;t=20;b=100;".
            var pos = "l=" + rect.Left + ";r=" + rect.Right + ";t=" + rect.Top + ";b=" + rect.Bottom + ";";

            // An empty type is passed to the four-argument overload, with style left empty.
            return AddElement(diagram, element, string.Empty, pos);
        }

        public static DiagramObject AddElement(Diagram diagram, Element element, Point pos)
        {
            // Gives a fixed box of 100 by 80 from the top-left point. For example, Point(30, 40)
            // gives "l=30;r=130;t=40;b=120;".
            var bot = pos.Y + 80;
            var right = pos.X + 100;
            var spos = "l=" + pos.X + ";r=" + right + ";t=" + pos.Y + ";b=" + bot + ";";

            return AddElement(diagram, element, string.Empty, spos);
        }

        public static DiagramObject AddElement(Diagram diagram, Element element, string style)
        {
            // Uses the element's own type as the object type and leaves the position string empty.
            return AddElement(diagram, element, element.Type, style, string.Empty);
        }

        public static DiagramObject AddElement(Diagram diagram,
            Element element,
            string type,
            string pos)
        {
            return AddElement(diagram, element, type, string.Empty, pos);
        }

        public static DiagramObject AddElement(Diagram diagram,
            Element element,
            string type,
            string style,
            string pos)
        {
            // The pos string is passed as the name argument of AddNew, so this is where the
            // l/r/t/b position reaches the new object.
            var zw = diagram.DiagramObjects.AddNew(pos, type);
            if (!Equals(zw, null))
            {
                var diaObject = (DiagramObject)zw;

                // ElementID ties the diagram object to the model element it shows.
                diaObject.ElementID = element.ElementID;

                // An empty style keeps the object's default style.
                if (!string.IsNullOrEmpty(style))
                {
                    diaObject.Style = style;
                }

                // The object is saved first, then the diagram and the element.
                diaObject.Update();
                diagram.Update();
                element.Update();

                return diaObject;
            }

            return null;
        }

        public static DiagramObject AddElement(Diagram targetDiagram,
            Element element)
        {
            // Unlike the pos-based overloads, the element's name is passed to AddNew and no
            // position is given.
            var zw = targetDiagram.DiagramObjects.AddNew(element.Name, element.Type);
            if (!Equals(zw, null))
            {
                var diaObject = (DiagramObject)zw;

                diaObject.ElementID = element.ElementID;

                diaObject.Update();
                targetDiagram.Update();
                element.Update();

                return diaObject;
            }

            return null;
        }

        /// <summary>
        /// Shows the package on the diagram through its own element: the object's ElementID is the
        /// ElementID of package.Element.
        /// </summary>
        public static DiagramObject AddPackage(Diagram targetDiagram,
            Package package)
        {
            // The type string is the ElementTypes.Package member name from ToString, not from
            // EnumTypeConverter.
            var zw = targetDiagram.DiagramObjects.AddNew(package.Name,
                ElementTypes.Package.ToString());
            if (!Equals(zw, null))
            {
                var diaObject = (DiagramObject)zw;

                // Throws when package.Element is null, because the object is tied to the package's
                // own element.
                diaObject.ElementID = package.Element.ElementID;

                diaObject.Update();
                targetDiagram.Update();
                package.Update();

                return diaObject;
            }

            return null;
        }

        /// <summary>
        /// Converts the enum through EnumTypeConverter.GetTypeName and forwards to the string
        /// overload.
        /// </summary>
        public static Element AddElement(Element targetElement,
            string elementName,
            ElementTypes type,
            string stereotype,
            string style)
        {
            return AddElement(targetElement,
                elementName,
                EnumTypeConverter.GetTypeName(type),
                stereotype,
                style);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Element AddElement(Element targetElement,
            string elementName,
            string type,
            string stereotype,
            string style)
        {
            // The as-cast makes a failed AddNew return null. The new element is then neither
            // updated nor refreshed.
            var ele = targetElement.Elements.AddNew(elementName, type) as Element;

            if (ele != null)
            {
                // Stereotype and StyleEx are both always assigned, so empty strings clear them.
                ele.Stereotype = stereotype;
                ele.StyleEx = style;
                ele.Update();

                if (AutoRefersh)
                {
                    // Runs after the child's Update, so the refreshed collection includes the
                    // saved child.
                    targetElement.Elements.Refresh();
                }


                targetElement.Update();
            }

            return ele;
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Diagram AddDiagram(Element targetElement, string diagramName, string type)
        {
            // The direct cast throws if AddNew yields an object that is not a Diagram.
            var diagram = (Diagram)targetElement.Diagrams.AddNew(diagramName, type);

            // ShowDetails is set to 0 on every new diagram before its first Update.
            diagram.ShowDetails = 0;
            diagram.Update();

            if (AutoRefersh)
            {
                targetElement.Diagrams.Refresh();
            }

            targetElement.Update();

            return diagram;
        }

        public static Diagram AddDiagram(Element targetElement,
            string diagramName,
            DiagramTypes diagramType)
        {
            return AddDiagram(targetElement,
                diagramName,
                EnumTypeConverter.GetTypeName(diagramType));
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Element AddElement(Element targetElement,
            string elementName,
            string type)
        {
            // An empty stereotype is passed on, and the five-argument overload then also sets an
            // empty style.
            return AddElement(targetElement,
                elementName,
                type,
                string.Empty);
        }

        public static Element AddElement(Element targetElement,
            string elementName,
            ElementTypes type)
        {
            // Forwards through the four-argument string overload, which ends in the five-argument
            // one with empty stereotype and style.
            return AddElement(targetElement,
                elementName,
                EnumTypeConverter.GetTypeName(type),
                string.Empty);
        }

        public static Element AddElement(Element targetElement,
            string elementName,
            ElementTypes type,
            string stereotype)
        {
            return AddElement(targetElement,
                elementName,
                EnumTypeConverter.GetTypeName(type),
                stereotype,
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Element AddElement(Element targetElement,
            string elementName,
            string type,
            string stereotype)
        {
            return AddElement(targetElement,
                elementName,
                type,
                stereotype,
                string.Empty);
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Diagram AddDiagram(Package targetPackage,
            string diagramName,
            string type)
        {
            // Same steps as the Element version, but the diagram belongs to the package.
            var diagram = (Diagram)targetPackage.Diagrams.AddNew(diagramName, type);

            diagram.ShowDetails = 0;
            diagram.Update();

            if (AutoRefersh)
            {
                targetPackage.Diagrams.Refresh();
            }

            targetPackage.Update();

            return diagram;
        }

        public static Diagram AddDiagram(Package targetPackage,
            string diagramName,
            DiagramTypes diagramType)
        {
            // Unlike the string overload, the as-cast and null check mean a failed AddNew returns
            // null instead of throwing.
            var disobj = targetPackage.Diagrams.AddNew(
                diagramName,
                EnumTypeConverter.GetTypeName(diagramType)) as Diagram;
            if (disobj != null)
            {
                disobj.ShowDetails = 0;
                disobj.Update();

                if (AutoRefersh)
                {
                    targetPackage.Diagrams.Refresh();
                }

                targetPackage.Update();
            }

            return disobj;
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Element AddElement(Package targetPackage,
            string elementName,
            string type,
            string stereotype)
        {
            // The stereotype is assigned even when empty. No style is set on this path.
            var ele = targetPackage.Elements.AddNew(elementName, type) as Element;
            if (ele != null)
            {
                ele.Stereotype = stereotype;
                ele.Update();

                if (AutoRefersh)
                {
                    targetPackage.Elements.Refresh();
                }

                targetPackage.Update();
            }

            return ele;
        }

        public static Element AddElement(Package targetPackage,
            string elementName,
            ElementTypes type,
            string stereotype)
        {
            // Goes to the four-argument string overload, which null-checks the new element.
            return AddElement(targetPackage,
                elementName,
                EnumTypeConverter.GetTypeName(type),
                stereotype);
        }

        public static Element AddElement(Package targetPackage,
            string elementName,
            ElementTypes type)
        {
            // Goes to the three-argument string overload, which casts directly and does not
            // null-check.
            return AddElement(targetPackage, elementName, EnumTypeConverter.GetTypeName(type));
        }

        [Obsolete(StringConsts.ObsoleteMethod)]
        public static Element AddElement(Package targetPackage,
            string elementName,
            string type)
        {
            // Direct cast: a null from AddNew makes the Update call below throw.
            var ele = (Element)targetPackage.Elements.AddNew(elementName, type);
            ele.Update();

            if (AutoRefersh)
            {
                targetPackage.Elements.Refresh();
            }

            targetPackage.Update();

            return ele;
        }

        public static Package AddPackage(Package targetPackage,
            string packageName)
        {
            // An empty type is passed to AddNew.
            return AddPackage(targetPackage, packageName, string.Empty);
        }

        public static Package AddPackage(Package targetPackage,
            string packageName,
            string type)
        {
            // The as-cast with the null check means a failed AddNew returns null and the parent
            // package is left unchanged.
            var pkg = targetPackage.Packages.AddNew(packageName, type) as Package;
            if (pkg != null)
            {
                pkg.Update();

                if (AutoRefersh)
                {
                    // Refreshes the parent's package list only after the new package has been
                    // saved.
                    targetPackage.Packages.Refresh();
                }

                targetPackage.Update();
            }

            return pkg;
        }

        #endregion
    }
}
