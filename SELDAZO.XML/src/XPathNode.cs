/*
 * Wraps one matched XmlNode together with the list of its children that matched the next part of a
 * split path, so a query is held as a tree of candidates. The navigator fills ChildNodes level by
 * level through Add, removes nodes that fail TextEquals or AttributeEquals, and ConvertToNodeList
 * then walks the remaining tree to collect the XmlNodes at the last path level.
 */
using System;
using System.Collections;
using System.Xml;

namespace SELDAZO.XML
{
    internal class XPathNode
    {
        private XmlNode node;
        private XPathNodeList childNodes;
        private string childListFilter = String.Empty;

        public XmlNode XmlNode
        {
            get { return this.node; }
            set { this.node = value; }
        }

        public XPathNodeList ChildNodes
        {
            get { return this.childNodes; }
            set { this.childNodes = value; }
        }

        /// <summary>
        /// False when ChildNodes was set to null as well as when it is empty; the recursive walks
        /// use this to stop descending.
        /// </summary>
        public bool HasChildNodes
        {
            get { return !Object.Equals(this.childNodes, null) && !this.childNodes.IsEmpty; }
        }

        public XPathNode(XmlNode obj)
        {
            this.XmlNode = obj;
            this.childNodes = new XPathNodeList();
        }

        public XPathNode Add(XmlNode obj)
        {
            return this.childNodes.Add(obj);
        }

        public bool TextEquals(string value)
        {
            // Compares the whole InnerText, including text of descendants, case-sensitively, while
            // element names elsewhere are matched ignoring case.
            return !Object.Equals(this.XmlNode, null) && this.XmlNode.InnerText.Equals(value);
        }

        public bool AttributeEquals(string name, string value)
        {
            if (!Object.Equals(this.XmlNode, null))
            {
                foreach (XmlAttribute att in this.XmlNode.Attributes)
                {
                    // The first attribute whose name matches, ignoring case, decides the result;
                    // its value must match exactly.
                    if (att.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                        return att.Value.Equals(value);
                }
            }

            return false;
        }

        public XmlNode[] ConvertToNodeList(string[] splitPath, int i, XPathNodeList cNodes)
        {
            ArrayList nodes = new ArrayList();

            foreach (XPathNode cNode in cNodes)
            {
                if (splitPath.Length > i)
                {
                    // Nodes are collected only at the last path index; earlier levels are passed
                    // through via their children. Example: for a/b/c a call with i 1 recurses to i
                    // 2, where nodes named c are added.
                    if (i == splitPath.Length - 1)
                    {
                        if (XPathParser.GetCleanNodeName(splitPath[i]).Equals(cNode.XmlNode.Name, StringComparison.CurrentCultureIgnoreCase))
                            nodes.Add(cNode.XmlNode);
                    }
                    else if (cNode.HasChildNodes)
                    {
                        nodes.AddRange(cNode.ConvertToNodeList(splitPath, i + 1, cNode.ChildNodes));
                    }
                }
            }

            return nodes.ToArray(typeof(XmlNode)) as XmlNode[];
        }
    }
}
