/*
 * Holds the XPathNode candidates for one path level, adding typed Add, Remove and indexer members
 * so callers get XPathNode without casting. Leave narrows a level to one position for an index
 * filter, and ConvertToNodeList starts the collecting walk at the root level.
 */
using System;
using System.Collections;
using System.Xml;

namespace SELDAZO.XML
{
    internal class XPathNodeList : ArrayList
    {
        public bool IsEmpty
        {
            get { return this.Count < 1; }
        }

        public XPathNode Add(XPathNode obj)
        {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Wraps the XmlNode in a new XPathNode with an empty child list and returns it so deeper
        /// matches can be attached to it.
        /// </summary>
        public XPathNode Add(XmlNode obj)
        {
            XPathNode newnode = new XPathNode(obj);
            base.Add(newnode);
            return newnode;
        }

        public void Insert(int index, XPathNode obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(XPathNode obj)
        {
            base.Remove(obj);
        }

        public void Leave(int i)
        {
            // An index at or beyond Count leaves the list unchanged. Example: with five entries
            // and i 2, entries 4, 3, 1 and 0 are removed.
            if (base.Count > i)
            {
                XPathNode obj = this[i];

                for (int idx = this.Count - 1; idx > -1; idx--)
                {
                    XPathNode remove = this[idx];

                    if (!remove.Equals(obj))
                        base.Remove(remove);
                }
            }
        }

        public new XPathNode this[int index]
        {
            get { return (XPathNode)base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// Erstellt aus der Kollektion ein XmlNode[]
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public XmlNode[] ConvertToNodeList(string xPath)
        {
            ArrayList nodes = new ArrayList();
            string[] splitPath = XPathParser.GetXPathParts(xPath);
            int i = 0;

            // Because i stays 0, a one-part path returns every root entry, and longer paths pass
            // each root's children on at level 1.
            foreach (XPathNode obj in this)
            {
                if (splitPath.Length > i)
                {
                    if (i == splitPath.Length - 1)
                    {
                        nodes.Add(obj.XmlNode);
                    }
                    else if (obj.HasChildNodes)
                    {
                        nodes.AddRange(obj.ConvertToNodeList(splitPath, i + 1, obj.ChildNodes));
                    }
                }
            }

            return nodes.ToArray(typeof(XmlNode)) as XmlNode[];
        }
    }
}
