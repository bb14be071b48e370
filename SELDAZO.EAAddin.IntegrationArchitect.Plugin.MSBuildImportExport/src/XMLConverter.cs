using System;
using System.Collections.Generic;
using SELDAZO.EAAddin.Foundation.Data;
using SELDAZO.EAAddin.Foundation.Types;
using EA;
using System.Xml;
using System.IO;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.MSBuildImportExport.Properties;
using SELDAZO.UserInfo;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration;
using Attribute = EA.Attribute;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.MSBuildImportExport {

    /// <summary>
    /// Converts MSBuild project into element tree in EA and vice versa.
    /// </summary>
    class XMLConverter {

        /// <summary>
        /// Stereotype prefix
        /// </summary>
        private string StereotypePrefix = SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties.Resources.StereoptypePrefix;

        /// <summary>
        /// Identifier of generalization for child elements
        /// </summary>
        private string Generalization = SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties.Resources.XPathGeneralizationType;

        /// <summary>
        /// Dependencies added in EA. This will create connections after all elements were creates otherwise
        /// problems with already existing package name
        /// </summary>
        private Dictionary<Element, string> dependencies = new Dictionary<Element, string>();

        /// <summary>
        /// List of connector IDs for elements that are in current diagram
        /// </summary>
        private List<int> inDiagramConnector = new List<int>();

        /// <summary>
        /// Reposiroty of current package
        /// </summary>
        private Repository repository;

       /// <summary>
        /// Converts a specific msbuild project file into EA elements.
        /// </summary>
        /// <param name="filename">File info to project file</param>
        /// <param name="package">Root package, where to start to create elements</param>
        /// <param name="diagram">Diagram reference of current diagram. If it is not created it will create new diagram.</param>
        public Element ToElements(FileInfo filename, ref Package package, ref Diagram diagram) {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename.FullName);

            // create diagram if it is empty
            if (Object.Equals(diagram, null)) { 
                // The diagram is passed by reference so the caller receives the diagram created
                // here and can reuse it for later files.
                diagram = Manipulation.AddDiagram(package, filename.Name, DiagramTypes.Custom);
            } // fi

            // create elements in EA
            Element element = ToElements(doc, package, diagram);

            // update elements
            element.Update();
            package.Update();

            // add dependencies from added attributed
            SetDependencies(package);

            return element;
        }

        /// <summary>
        /// Find element in specific package with the attribute name wiith a specific name. This is used to
        /// find dependency elements to create a connection in EA.
        /// </summary>
        /// <param name="package">Package where found element have to be in </param>
        /// <param name="name">Value of attribute name of element</param>
        private Element FindElement(Package package, string name) {

            // Only elements directly in this package are searched. The first element whose "name"
            // attribute equals the value, ignoring case, wins, so duplicate names always resolve
            // to the same element.
            foreach (Element element in package.Elements) {
                foreach (Attribute attribute in element.Attributes) {
                    if (attribute.Name.Equals("name", StringComparison.CurrentCultureIgnoreCase) && attribute.Default.Equals(name, StringComparison.CurrentCultureIgnoreCase)) {
                        return element;
                    } // fi
                }
            }

            return null;
        }

        /// <summary>
        /// Set dependencies in EA, which are stored during element creation
        /// </summary>
        /// <param name="package">Package whichs findes possible dependency connected elements</param>
        private void SetDependencies(Package package) {

            // This runs after the whole tree is built, because a supplier can appear later in the
            // file than the element that depends on it. The dictionary is cleared afterwards, so
            // a later import on this instance processes only its own entries.
            foreach (Element element in dependencies.Keys) {
                // The depend value is a semicolon separated list, for example "Core;Utils". This
                // gives two lookups, and a connector is added for each name that matches.
                string[] depends = dependencies[element].Split(';');
                foreach (string depend in depends) {
                    Element supplier = FindElement(package, depend);
                    // Names with no matching element are skipped silently, so no connector is
                    // created for them.
                    if (!Object.Equals(supplier, null)) {
                        Connector connector = Manipulation.AddConnector(supplier, element);
                        connector.Stereotype = Resources.DependLink;
                        connector.Update();
                    } // fi
                }
            }
            dependencies.Clear();
        }

        /// <summary>
        /// Converts a specific msbuild document into element tree in EA.
        /// </summary>
        /// <param name="doc">XML document for which childs elements are to create.</param>
        /// <param name="package">Root package, where to start to create elements.</param>
        /// <param name="diagram">Diagram reference of current diagram. If it is not created it will create new diagram.</param>
        public Element ToElements(XmlDocument doc, Package package, Diagram diagram) { 
            if (!Object.Equals(doc, null) && !Object.Equals(package, null)) {
                if (!Object.Equals(doc.DocumentElement, null)) {

                    // create root element and link this to current diagram
                    Element root = Manipulation.AddElement(package, doc.DocumentElement.Name, ElementTypes.Class, StereotypePrefix+ MSBuildTypes.GetGeneralization(doc.DocumentElement.Name));
                    Manipulation.AddElement(diagram, root);

                    // add root attributes and create next element
                    AddAttributes(doc.DocumentElement, root);
                    // Root attributes are added first, so a depend attribute on the root is
                    // recorded before any children are processed.
                    CreateElements(doc.DocumentElement.ChildNodes, root, package, diagram);

                    // update root element
                    root.Update();

                    return root;
                } // fi
            } // fi

            return null;
        }


        /// <summary>
        /// Add a list of attributes to a specific element.
        /// </summary>
        /// <param name="node">Xml node with attributes to add.</param>
        /// <param name="element">Element where to add the attributes.</param>
        private void AddAttributes(XmlNode node, Element element) {
            if (!Object.Equals(node, null) && !Object.Equals(element, null)) {
                // Every XML attribute becomes an element attribute of the plain attribute type.
                // Its value is kept in Default, and that is what export reads back.
                foreach (XmlAttribute xmlAttribute in node.Attributes) {
                    AddAttribute(element, xmlAttribute.Name, xmlAttribute.Value, Resources.AttAttribute);
                } // efor
                element.Update();
            } // fi
        }

        /// <summary>
        /// Adds a new attributes to a specific element.
        /// </summary>
        /// <param name="element">Element where to add the attribute.</param>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Value (Default) of the attribute.</param>
        /// <param name="type">Type of attribute</param>
        private void AddAttribute(Element element, string name, string value, string type) {
 
            // Dependency values are only recorded here. Connectors are created later in
            // SetDependencies, once every element exists and can be found by its name attribute.
            // The match is case-insensitive, and only the first depend value per element is kept.
            if (name.Equals(Resources.Depending, StringComparison.CurrentCultureIgnoreCase)) { 
                if (!dependencies.ContainsKey(element)) 
                    dependencies.Add(element, value); 
            } // efor

            // create attribute
            Attribute attribute = element.Attributes.AddNew(name, string.Empty) as Attribute;
            if (!Object.Equals(attribute, null)) { 
                attribute.Default = value;
                attribute.Type = type;
                attribute.Update();
            }// fi
        }

        /// <summary>
        /// Create element trees in EA.
        /// </summary>
        /// <param name="nodes">List of XML nodes which are transformed into elements</param>
        /// <param name="rootElement">Parant element to which this one is linked</param>
        /// <param name="package">Package where to create element in</param>
        private void CreateElements(XmlNodeList nodes, Element rootElement, Package package, Diagram diagram) {
            // This variable tracks the previously created sibling. The first child node is
            // connected to the parent with the sub stereotype. Each later sibling is connected to
            // the sibling before it with the next stereotype, so the XML order survives as a chain
            // rather than as a set of children.
            Element element = rootElement;
            if (!Object.Equals(nodes, null) && !Object.Equals(rootElement, null) && !Object.Equals(package, null) && !Object.Equals(diagram, null)) {
                foreach (XmlNode node in nodes) {
                    ProgressInfo.Info = "Working on Element: " + node.Name;
                    ProgressInfo.Next();

                    // Text is stored on the parent element, not as a new element. Export
                    // recognises it by the inner text type and writes it back as the node's inner
                    // text.
                    if (node.NodeType.Equals(XmlNodeType.Text)) { 
                        // root element has inner text property
                        AddAttribute(rootElement, XmlNodeType.Text.ToString(), node.Value, Resources.AttInnerText);
                    } else if (node.NodeType.Equals(XmlNodeType.Comment)) {
                        // root element has notes
                        rootElement.Notes = node.InnerText;
                        // Each comment overwrites the notes, so when a node has several comments
                        // only the last one is kept.
                        rootElement.Update();
                    } else { 
                        // create new think in EA
                        Element persistentElement = Manipulation.AddElement(package, node.Name, ElementTypes.Class, StereotypePrefix + MSBuildTypes.GetGeneralization(node.Name));
                        Manipulation.AddElement(diagram, persistentElement);

                        // add element as child to parent element
                        Connector connector = Manipulation.AddConnector(persistentElement, element, ConnectorTypes.Association);

                        // define if it is a sub element or next element
                        if (element.ElementID.Equals(rootElement.ElementID)) { 
                            connector.Stereotype = Resources.SubLink;
                        } else { 
                            connector.Stereotype = Resources.NextLink;
                        } 
                        connector.Update();
                   
                        // add attributes from concurrent XML node 
                        if (!Object.Equals(node.Attributes, null)) {
                            AddAttributes(node, persistentElement);
                        } // fi

                        // create sub/child elements and add attribute even for child elements to EA
                        if (node.HasChildNodes) {
                            CreateElements(node.ChildNodes, persistentElement, package, diagram);
                        } // fi

                        // update transformed element
                        persistentElement.Update();
                        // Only element-like nodes move the chain forward. Text and comment nodes
                        // between siblings do not break the next link between them.
                        element = persistentElement;
                    } // fi
                } // fe
            } // fi
        }


        /// <summary>
        /// Creats XML MSBuild project files form existing EA elements.
        /// </summary>
        /// <param name="fileName">File name where to save XML data to</param>
        /// <param name="element">Root element to start with</param>
        /// <param name="diagram">The current diagram</param>
        /// <param name="repository">Reporsitory of EA package</param> 
        public void ToXmlDocument(string fileName, Element element, Diagram diagram, Repository repository) {
            this.repository = repository;

            // create XML document into which the transformed XML are stored into
            XmlDocument doc = ToXmlDocument(element, diagram);

            // The saved document is built fresh, and so is inDiagramConnector.
            doc.Save(fileName);
        }

        /// <summary>
        /// Creats XML MSBuild project files form existing EA elements.
        /// </summary>
        /// <param name="root">Root element to start with</param>
        /// <param name="diagram">The current diagram</param>
        private XmlDocument ToXmlDocument(Element element, Diagram diagram) {

            // create XML document into which the transformed XML are stored into
            XmlDocument xmlDocument = new XmlDocument();

            // obtain connector ids for replations, which are in current diagram. This is needed to identify right child
            // elements
            inDiagramConnector.Clear();
            foreach (DiagramLink link in diagram.DiagramLinks) {
                // These IDs are those of this diagram alone. Export follows only connectors that
                // appear on the diagram, so a model element linked elsewhere is ignored.
                inDiagramConnector.Add(link.ConnectorID);
            }

            if (!Object.Equals(element, null)) {

                // create root XML element and append it to the XML document
                XmlElement root = xmlDocument.CreateElement(element.Name);
                xmlDocument.AppendChild(root);

                // add next elements, which are in horizontal and vertical order
                AddNext(root, element);
            } // fi

            // return XML document
            return xmlDocument;
        }

        /// <summary>
        /// Obtain for specific element the next element.
        /// </summary>
        /// <param name="element">Element from which we have to find the next one</param>
        private Element GetNextElement(Element element) {

            // if EA element is in current diagram ad it has a connection with the next element,
            // which is related with this one we have found the next element
            if (!Object.Equals(element, null)) {
                foreach (Connector connector in element.Connectors) {
                    // Only a next connector on the diagram where this element is the client
                    // counts. The first match is returned, so one element yields at most one next
                    // sibling.
                    if (inDiagramConnector.Contains(connector.ConnectorID) && connector.Stereotype.Equals(Resources.NextLink, StringComparison.CurrentCultureIgnoreCase) && connector.ClientID.Equals(element.ElementID)) { 
                        return repository.GetElementByID(connector.SupplierID);
                    } // fi
                } // efor
            } // fi

            return null;
        }

        /// <summary>
        /// Obtain element for a specific element, which is a child element. This is realized through a connection
        /// in EA.
        /// </summary>
        /// <param name="element">Element from which we have to find the child element</param>
        private Element GetSubElement(Element element) {


            // if EA element is in current diagram ad it has a connection with a child element 
            // we have found the next element
            if (!Object.Equals(element, null)) {
                foreach (Connector connector in element.Connectors) {
                    // Only the first sub connector where this element is the client is followed.
                    // Further children are reached through the next chain starting from that
                    // child.
                    if (inDiagramConnector.Contains(connector.ConnectorID) && connector.Stereotype.Equals(Resources.SubLink, StringComparison.CurrentCultureIgnoreCase) && connector.ClientID.Equals(element.ElementID)) { 
                        return repository.GetElementByID(connector.SupplierID);
                    } // fi
                } // efor
            } // fi

            return null;
        }

        /// <summary>
        /// Adds a child XML element to  specific position in XML document.
        /// </summary>
        /// <param name="node">XML node, where to add the child XML element</param>
        /// <param name="rootElement">Element from which we have to find the next one</param>
        private void AddSubElement(XmlNode node, Element rootElement) {
            if (!Object.Equals(node, null) && !Object.Equals(rootElement, null)) {
                ProgressInfo.Info = "Working on Element: " + node.Name;
                ProgressInfo.Next();
                Element element = GetSubElement(rootElement);

                // if element can be obtained we have to add it to the XML node
                if (!Object.Equals(element, null)) {

                    // create XML element, add return it node and add xml attributes of the attributes of
                    // the EA element.
                    XmlElement subElement = node.OwnerDocument.CreateElement(element.Name); 
                    XmlNode appendNode = node.AppendChild(subElement);
                    // The new child's attributes are written here, before its own children and
                    // next siblings are added.
                    AddXmlAttributes(appendNode, element);

                    // find out if XML node and next element can be added as a child element
                    AddNext(appendNode, element);

                } // fi
            } // fi
        }

        /// <summary>
        /// Add next element to a specific XML node. First it will create sub elements.
        /// </summary>
        /// <param name="node">XML node, where to add the child XML element/NextElement</param>
        /// <param name="rootElement">Element from which we have to find the next element or children</param>
        private void AddNext(XmlNode node, Element rootElement) {
            if (!Object.Equals(node, null) && !Object.Equals(rootElement, null)) {
                
                // Attributes come first: an inner text attribute replaces the node's children,
                // so the comment is appended after it.
                AddXmlAttributes(node, rootElement);

                // check for inner text
                if (!string.IsNullOrEmpty(rootElement.Notes.Trim())) { 
                    XmlComment comment = node.OwnerDocument.CreateComment(rootElement.Notes);
                    node.AppendChild(comment);
                }
                // Children are emitted before the next sibling, so the depth-first order of the
                // XML tree is reproduced.
                AddSubElement(node, rootElement);

                // obtain next element ...
                ProgressInfo.Info = "Working on Element: " + node.Name;
                ProgressInfo.Next();
                Element element = GetNextElement(rootElement);

                // if element was found add this element as child to node
                if (!Object.Equals(element, null)) { 

                    XmlElement xmlElement = node.OwnerDocument.CreateElement(element.Name);
                    // A next element is a sibling, so it is appended to the parent of the current
                    // node rather than to the node itself.
                    XmlNode appendNode = node.ParentNode.AppendChild(xmlElement);
                    
                    AddNext(appendNode, element);
                } // fi
            } // fi
        }

        /// <summary>
        /// Add XML attributes of an element to a specific node
        /// </summary>
        /// <param name="node">XML node where to add the XML attributes.</param>
        /// <param name="element">EA element which has attributes.</param>
        private void AddXmlAttributes(XmlNode node, Element element) {
            if (!Object.Equals(node, null) && !Object.Equals(element, null)) {

                bool dependency = false;

                // add current element attributes to XML attribute
                foreach (Attribute attribute in element.Attributes) {
                    // Inner text attributes become the node's text and not an XML attribute. This
                    // mirrors how import stored text nodes.
                    if (attribute.Type.Equals(Resources.AttInnerText)) {
                        node.InnerText = attribute.Default;
                    } else { 
                        XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(attribute.Name);
                        string value = attribute.Default;
                        // Matched ignoring case, as import matches the depend name.
                        if (attribute.Name.Equals(Resources.Depending, StringComparison.CurrentCultureIgnoreCase)) {
                            dependency = true;
                            // Names from the depend connectors on the diagram are merged into the
                            // stored value. For example, "Core" plus a connector to Utils gives
                            // "Core;Utils".
                            value = GetDependencies(value, element);
                        } // fi
                        xmlAttribute.Value = value;
                        node.Attributes.Append(xmlAttribute);
                    } // fi
                } // efor

                // add attribute for depending if it not exists yet
                if (!dependency) { 
                    // Connectors drawn on the diagram can be exported without a stored depend
                    // attribute. In that case the attribute is built from the connectors alone.
                    CreateDependencies(node, element);
                } // fi
            } // fi
        }

        /// <summary>
        /// Returns name attribute value for a specific element.
        /// </summary>
        /// <param name="element">Ea element for which the name attribute is requested.</param>
        /// <returns>The value of the name attribute. If it does not exist string.Empty is returned./returns>
        private string GetName(Element element) { 
            if (!Object.Equals(element, null)) {
                foreach (Attribute attribute in element.Attributes) {
                    // The "name" attribute is preferred because import matches dependencies by it.
                    // The element name is only a fallback.
                    if (attribute.Name.Equals("name", StringComparison.CurrentCultureIgnoreCase)) {
                        return attribute.Default;
                    } // fi
                } // efor

                // if name it not available we can use the element name
                return element.Name;
            } // fi 

            // An empty result only happens for a null element. Callers skip empty names.
            return string.Empty;
        }

        /// <summary>
        /// Returns string of dependend elements. Used for XML transformation and adds aonnections from more than one 
        /// depending elements.
        /// </summary>
        /// <param name="depend">Concurrent string of depends values</param>
        /// <param name="element">EA element from the requested dependend value</param>
        /// <returns>The string of the depend values.</returns>
        private string GetDependencies(string depend, Element element) {

            // get dependency value from EA connection
            foreach (Connector connector in element.Connectors) {
                if (inDiagramConnector.Contains(connector.ConnectorID) && connector.Stereotype.Equals(Resources.DependLink, StringComparison.CurrentCultureIgnoreCase) && connector.ClientID.Equals(element.ElementID)) { 
                    Element dependElement = repository.GetElementByID(connector.SupplierID);
                    if (!Object.Equals(dependElement, null)) { 
                        string name = GetName(dependElement);
                        // A name is skipped when the list already holds it as a whole name,
                        // ignoring case, so "Core" is still added when "CoreLib" is present.
                        if (!string.IsNullOrEmpty(name) && !Array.Exists(depend.Split(';'), d => d.Equals(name, StringComparison.CurrentCultureIgnoreCase))) { 
                            if (String.IsNullOrEmpty(depend)) {
                                depend = name;
                            } else { 
                                depend += ";" + name;
                            } // fi
                        } // fi
                    } // fi
                } // fi
            } // fe


            return depend;        
        }

        /// <summary>
        /// Create an XML attribute for depending elements in the XML file, to be able to import again.
        /// </summary>
        /// <param name="node">XML node on which the attribute is attached</param>
        /// <param name="element">EA element for which values of the depend attribute will created from</param>
        private void CreateDependencies(XmlNode node, Element element) {
            string value = string.Empty;

            // get all dependencies and add it as a value of the depend attribute 
            foreach (Connector connector in element.Connectors) {
                if (inDiagramConnector.Contains(connector.ConnectorID) && connector.Stereotype.Equals(Resources.DependLink, StringComparison.CurrentCultureIgnoreCase) && connector.ClientID.Equals(element.ElementID)) { 
                    Element dependElement = repository.GetElementByID(connector.SupplierID);
                    if (!Object.Equals(dependElement, null)) { 
                        string name = GetName(dependElement);
                        // The same whole-name rule applies as in GetDependencies. The first name
                        // starts the list, and each later one is joined with ";".
                        if (!string.IsNullOrEmpty(name) && !Array.Exists(value.Split(';'), d => d.Equals(name, StringComparison.CurrentCultureIgnoreCase))) { 
                            if (String.IsNullOrEmpty(value)) {
                                value = name;
                            } else { 
                                value += ";" + name;
                            } // fi
                        } // fi
                    } // fi
                } // fi
            } // fe

            // the element has dependencies. So we have to add the XML attribute 'depend' to this node
            if (!string.IsNullOrEmpty(value)) {
                XmlAttribute attribute = node.OwnerDocument.CreateAttribute(Resources.Depending);
                attribute.Value = value;
                node.Attributes.Append(attribute);
            } // fi
        }
    }
}
