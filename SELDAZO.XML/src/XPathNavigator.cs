using System;
using System.IO;
using System.Xml;

namespace SELDAZO.XML
{
    /// <summary>
    /// XPathNavigator
    /// </summary>
    public class XPathNavigator
    {
        /// <summary>
        /// NodeList des Root-XmlDocuments
        /// </summary>
        private XmlNodeList xmlNodeList;

        #region contructors: overloaded
        /// <summary>
        /// Initialisiert den Navigator mit einem FileInfo
        /// </summary>
        /// <param name="file">FileInfo</param>
        public XPathNavigator(FileInfo file)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(file.FullName);
            // Paths start at the document's children, so the first segment must name the root
            // element.
            this.xmlNodeList = doc.ChildNodes;
        }

        /// <summary>
        /// Initialisiert den Navigator mit einem XML-String
        /// </summary>
        /// <param name="xml">XML-String</param>
        public XPathNavigator(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            this.xmlNodeList = doc.ChildNodes;
        }

        /// <summary>
        /// Initialisiert den Navigator mit einem XmlDocument-Object
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        public XPathNavigator(XmlDocument xmlDoc)
        {
            this.xmlNodeList = xmlDoc.ChildNodes;
        }

        /// <summary>
        /// Initialisiert den Navigator mit einem XmlNodeList-Object
        /// </summary>
        /// <param name="nodeList">XmlNodeList</param>
        public XPathNavigator(XmlNodeList nodeList)
        {
            this.xmlNodeList = nodeList;
        }
        #endregion

        #region class methods
        /// <summary>
        /// Liefert den XPath-Ausdruck eines Nodes. 
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public string GetXPath(XmlNode node)
        {
            string retVal = String.Empty;

            if (!Object.Equals(node, null))
            {
                // Climbs until a node without a parent is reached. An attribute node has no
                // ParentNode, so it returns just its own name.
                for (XmlNode nrNode = node; !Object.Equals(nrNode.ParentNode, null); nrNode = nrNode.ParentNode)
                {
                    if (!nrNode.NodeType.Equals(XmlNodeType.Document))
                    {
                        // The index is the node's position among same-named siblings. It is -1
                        // when it is the only one, so "[n]" is written only where a name repeats,
                        // e.g. "root/item[1]/name".
                        int index = this.GetNodeIndex(nrNode, this.CheckNodeNames(nrNode.Name, nrNode.ParentNode.ChildNodes));

                        if (index > -1)
                        {
                            if (retVal.Length == 0)
                                retVal = nrNode.Name + XPathParser.XPathList.Replace("N", index.ToString()).Replace(@"\", "");
                            else
                                retVal = nrNode.Name + XPathParser.XPathList.Replace("N", index.ToString()).Replace(@"\", "") + XPathParser.XPathDelimiter + retVal;
                        }
                        else if (retVal.Length == 0)
                        {
                            retVal = nrNode.Name;
                        }
                        else
                        {
                            retVal = nrNode.Name + XPathParser.XPathDelimiter + retVal;
                        }
                    }
                }

                // Covers nodes without a parent, such as attributes or detached nodes.
                if (retVal.Length == 0)
                    retVal = node.Name;
            }

            return retVal;
        }

        /// <summary>
        /// Liefert den XPath-Ausdruck ohne Index
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public string GetXPathWithoutIndex(XmlNode node)
        {
            // Same walk as GetXPath but with no position filters. Because of this, the result can
            // match several siblings.
            string xPath = String.Empty;

            if (!Object.Equals(node, null))
            {
                xPath = node.Name;
                XmlNode nrNode = node;

                while (!Object.Equals(nrNode.ParentNode, null))
                {
                    nrNode = nrNode.ParentNode;
                    if (!nrNode.NodeType.Equals(XmlNodeType.Document))
                        xPath = nrNode.Name + XPathParser.XPathDelimiter + xPath;
                }
            }

            return xPath;
        }

        /// <summary>
        /// Hängt einen Attribut-Namen an den XPath-Ausdruck an
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public string AddAttribute(string xPath, string attribute)
        {
            return xPath + XPathParser.XPathAttribute + attribute;
        }

        /// <summary>
        /// Hängt einen Wert an den XPath-Ausdruck an
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string AddValue(string xPath, string value)
        {
            return xPath + XPathParser.XPathValue + value;
        }

        /// <summary>
        /// Liefert einen XML-Node. Es wird eine Abfrage auf Element-Namen, 
        /// Wert und Artribut-Namen ausgeführt, ein Wert gefunden ist wird 
        /// der Node zurück geliefert
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public XmlNode SelectSingleNode(string xPath)
        {
            // The first match in document order is returned, or null if nothing matches.
            XmlNode[] nodes = this.SelectNodes(xPath);

            if (nodes.Length > 0)
                return nodes[0];

            return null;
        }

        /// <summary>
        /// Liefert eine XML-NodeList. Es wird eine Abfrage auf 
        /// Element-Namen, Wert und Artribut-Namen ausgeführt
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public XmlNode[] SelectNodes(string xPath)
        {
            try
            {
                /* Pfad wird bereits hier in die einzelnen Filter-Bestandteile
                 * gesplittet
                 */
                string[] splitPath = XPathParser.GetXPathParts(xPath);
                // Builds the full tree of name matches for every segment first. Position and value
                // filters are applied afterwards.
                XPathNodeList nodes = this.CreateXPathNodeList(splitPath, this.xmlNodeList);

                // Nicht benötigte Nodes entfernen
                nodes = this.FilterNodeList(splitPath, 0, nodes);

                // Ergebnis zurückliefern
                return nodes.ConvertToNodeList(xPath);
            }
            catch (Exception ex)
            {
                // Every failure is wrapped here, including an invalid index or a node without
                // attributes, so callers get one exception type.
                throw new Exception("Error finding XPath Element", ex);
            }
        }

        /// <summary>
        /// Liefert das Attribut eines XmlNodes
        /// </summary>
        /// <param name="node">XmlNode das Attribut gehört</param>
        /// <param name="xPath">XPath des Attributs (Format: elementname@attributename)</param>
        /// <returns></returns>
        public static XmlAttribute GetAttriute(XmlNode node, string xPath)
        {
            if (!Object.Equals(node, null))
            {
                // Accepts either a bare attribute name or "element@attribute". The element part is
                // ignored.
                string attName = xPath;

                if (XPathParser.AttributeAt(xPath) > -1)
                    attName = XPathParser.GetXPathAttName(xPath);

                foreach (XmlAttribute obj in node.Attributes)
                {
                    if (obj.Name.Equals(attName, StringComparison.CurrentCultureIgnoreCase))
                        return obj;
                }
            }

            return null;
        }

        /// <summary>
        /// Liefert den Inhalt des Elements
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public string GetNodeInnerText(string xPath)
        {
            XmlNode[] nodes = this.SelectNodes(xPath);

            if (nodes.Length > 0)
                return nodes[0].InnerText;

            // Null means no match, which is different from an element whose text is empty.
            return null;
        }

        /// <summary>
        /// Liefert den Inhalt des Elements
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public string GetNodeInnerXml(string xPath)
        {
            XmlNode[] nodes = this.SelectNodes(xPath);

            if (nodes.Length > 0)
                return nodes[0].InnerXml;

            return null;
        }

        /// <summary>
        /// Liefert den Outer-Content des Elements
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public string GetNodeOuterXml(string xPath)
        {
            XmlNode[] nodes = this.SelectNodes(xPath);

            if (nodes.Length > 0)
                return nodes[0].OuterXml;

            return null;
        }

        /// <summary>
        /// Setzt den Inhalt des Elements
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public bool SetNodeInnerText(string xPath, string text)
        {
            XmlNode[] nodes = this.SelectNodes(xPath);

            if (nodes.Length > 0)
            {
                // Only the first match is changed, even when the path selects several nodes.
                nodes[0].InnerText = text;
                return true;
            }

            // False means no node matched the path.
            return false;
        }

        /// <summary>
        /// Setzt den Inhalt des Elements
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public bool SetNodeInnerXml(string xPath, string xml)
        {
            XmlNode[] nodes = this.SelectNodes(xPath);

            if (nodes.Length > 0)
            {
                // The XML fragment must be well-formed, otherwise the assignment throws.
                nodes[0].InnerXml = xml;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Erstellt und initialisiert die NodeList mit den Pfaden
        /// </summary>
        /// <param name="splitPath"></param>
        /// <param name="xmlNodes"></param>
        /// <returns></returns>
        private XPathNodeList CreateXPathNodeList(string[] splitPath, XmlNodeList xmlNodes)
        {
            XPathNodeList cNodes = new XPathNodeList();

            if (!Object.Equals(splitPath, null) && splitPath.Length > 0 && !Object.Equals(xmlNodes, null))
            {
                // Matching starts at the document's top-level nodes, with the name compared
                // ignoring case.
                cNodes = this.CheckNodeNames(splitPath[0], this.xmlNodeList);
                this.CreateXPathNodeList(splitPath, 1, cNodes);
            }

            return cNodes;
        }

        /// <summary>
        /// Initialisiert die NodeList mit den Pfaden
        /// </summary>
        /// <param name="splitPath"></param>
        /// <param name="i"></param>
        /// <param name="cNodes"></param>
        /// <returns></returns>
        private XPathNodeList CreateXPathNodeList(string[] splitPath, int i, XPathNodeList cNodes)
        {
            if (!Object.Equals(splitPath, null) && splitPath.Length > i)
            {
                for (int idx = 0; idx < cNodes.Count; idx++)
                {
                    // CheckNodeNames appends to the node's own ChildNodes and returns that same
                    // list.
                    cNodes[idx].ChildNodes = this.CheckNodeNames(splitPath[i], cNodes[idx]);
                    cNodes[idx].ChildNodes = this.CreateXPathNodeList(splitPath, i + 1, cNodes[idx].ChildNodes);
                }
            }

            return cNodes;
        }

        /// <summary>
        /// Gibt alle XmlNodes innerhalb des Selektor-Aktuellen 
        /// Pfadteils zurück, die der Bedingung entsprechen
        /// </summary>
        /// <param name="pathPart">Selektor-Pfad-Teil</param>
        /// <param name="xmlNodes">Zu prüfende Nodes</param>
        /// <returns></returns>
        private XPathNodeList CheckNodeNames(string pathPart, XmlNodeList xmlNodes)
        {
            XPathNodeList cNodes = new XPathNodeList();

            if (!Object.Equals(xmlNodes, null))
            {
                string nodeName = XPathParser.GetCleanNodeName(pathPart);

                foreach (XmlNode obj in xmlNodes)
                {
                    // The XML declaration is excluded so that it can never match a segment name.
                    if (obj.Name.Equals(nodeName, StringComparison.CurrentCultureIgnoreCase) && !obj.NodeType.Equals(XmlNodeType.XmlDeclaration))
                        cNodes.Add(obj);
                }
            }

            return cNodes;
        }

        private XPathNodeList CheckNodeNames(string pathPart, XmlNode xmlNode)
        {
            XPathNodeList cNodes = new XPathNodeList();

            if (!Object.Equals(xmlNode, null))
            {
                string nodeName = XPathParser.GetCleanNodeName(pathPart);

                foreach (XmlNode obj in xmlNode.ChildNodes)
                {
                    if (obj.Name.Equals(nodeName, StringComparison.CurrentCultureIgnoreCase) && !obj.NodeType.Equals(XmlNodeType.XmlDeclaration))
                        cNodes.Add(obj);
                }
            }

            return cNodes;
        }

        private XPathNodeList CheckNodeNames(string pathPart, XPathNode cNode)
        {
            string nodeName = XPathParser.GetCleanNodeName(pathPart);

            foreach (XmlNode obj in cNode.XmlNode.ChildNodes)
            {
                if (obj.Name.Equals(nodeName, StringComparison.CurrentCultureIgnoreCase) && !obj.NodeType.Equals(XmlNodeType.XmlDeclaration))
                    cNode.Add(obj);
            }

            return cNode.ChildNodes;
        }

        /// <summary>
        /// Die Nodes werden geprüft und Wert und Art. geholt, damit der Node dann ggf aus der Collection entfernt wird
        /// </summary>
        /// <param name="pathPart"></param>
        /// <param name="cNode"></param>
        /// <returns></returns>
        private bool NodeAllowed(string pathPart, XPathNode cNode)
        {
            // When "@" is present, the value after "=" is compared to the attribute. Otherwise it
            // is compared to the element's text. If there is no "=", the segment accepts every
            // node.
            string xpVal = XPathParser.GetXPathValue(pathPart);

            if (XPathParser.AttributeAt(pathPart) > -1)
            {
                if (!cNode.AttributeEquals(XPathParser.GetXPathAttName(pathPart), xpVal))
                    return false;
            }
            else if (XPathParser.ValueAt(pathPart) > -1 && !cNode.TextEquals(xpVal))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Filtert die NodeList anhand des Index des Selektor-Aktuellen Pfadteils
        /// </summary>
        /// <param name="splitPath"></param>
        /// <param name="idx"></param>
        /// <param name="cNodes"></param>
        /// <returns></returns>
        private XPathNodeList FilterNodeList(string[] splitPath, int idx, XPathNodeList cNodes)
        {
            if (splitPath.Length > idx)
            {
                // Filteren nach Index
                int xpListIndex = XPathParser.GetXPathListIdx(splitPath[idx]);

                // The position filter runs before the attribute or text filter. "item[1]@id=5"
                // takes the second item and then keeps it only if its id is "5".
                if (xpListIndex > -1)
                    cNodes.Leave(xpListIndex);

                // Runs backwards so that Remove does not skip the next entry.
                for (int i = cNodes.Count - 1; i > -1; i--)
                {
                    XPathNode cNode = cNodes[i];

                    if (!this.NodeAllowed(splitPath[idx], cNode))
                    {
                        cNodes.Remove(cNode);
                    }
                    else if (cNode.HasChildNodes)
                    {
                        // Children are filtered with the next segment. A node whose children all
                        // fail stays in the list, but it contributes nothing at the leaf.
                        cNode.ChildNodes = this.FilterNodeList(splitPath, idx + 1, cNode.ChildNodes);
                    }
                }
            }

            return cNodes;
        }

        private int GetNodeIndex(XmlNode xmlNode, XPathNodeList nodes)
        {
            int i = 0;

            // Returns -1 for a list of one, so that GetXPath omits "[0]" for unique names.
            if (nodes.Count > 1)
            {
                foreach (XPathNode obj in nodes)
                {
                    if (obj.XmlNode.Equals(xmlNode))
                        return i;

                    i ++;
                }
            }

            return -1;
        }

        #endregion
    }
}
