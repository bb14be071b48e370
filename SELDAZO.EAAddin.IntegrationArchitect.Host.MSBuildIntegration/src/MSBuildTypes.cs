using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration.Properties;
using SELDAZO.XML;

namespace SELDAZO.EAAddin.IntegrationArchitect.Host.MSBuildIntegration
{
    /// <summary>
    /// Answers from MSBuild's own schema, which the runtime ships in its MSBuild folder, what kind
    /// of build type an element name is and which fields (attributes) it declares.
    /// </summary>
    public class MSBuildTypes
    {
        private static readonly string[] SchemaFiles = { "Microsoft.Build.Core.xsd", "Microsoft.Build.CommonTypes.xsd" };
        private const string SchemaFolder = "MSBuild";
        private const string XPathSchema = "xs:schema";
        private const string XPathComplexType = "xs:schema/xs:complexType@name={0}";
        private const string ElementDeclaration = "xs:element";
        private const string SubstitutionGroup = "substitutionGroup";
        private const string TypeReference = "type";
        private const string FieldName = "name";

        private static List<XPathNavigator> schemas;

        /// <summary>
        /// The schema documents, read once.
        /// </summary>
        private static List<XPathNavigator> Schemas
        {
            get
            {
                if (object.Equals(schemas, null))
                {
                    List<XPathNavigator> loaded = new List<XPathNavigator>();
                    foreach (string file in SchemaFiles)
                    {
                        loaded.Add(new XPathNavigator(new FileInfo(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), SchemaFolder, file))));
                    }
                    schemas = loaded;
                }
                return schemas;
            }
        }

        /// <summary>
        /// The first schema node on the path, or null.
        /// </summary>
        private static XmlNode Find(string xPath)
        {
            foreach (XPathNavigator schema in Schemas)
            {
                XmlNode node = schema.SelectSingleNode(xPath);
                if (!object.Equals(node, null))
                {
                    return node;
                }
            }
            return null;
        }

        private static string WithoutPrefix(string name)
        {
            return name.Substring(name.IndexOf(':') + 1);
        }

        /// <summary>
        /// The substitution group of the schema's element of that name without its prefix, e.g.
        /// "Task" for Csc; empty for an element without one or an unknown name.
        /// </summary>
        public static string GetGeneralization(string name)
        {
            XmlNode declaration = Find(string.Format(Resources.XPathGeneralizationType, name));
            XmlAttribute group = object.Equals(declaration, null) ? null : XPathNavigator.GetAttriute(declaration, SubstitutionGroup);
            return object.Equals(group, null) ? string.Empty : WithoutPrefix(group.Value);
        }

        /// <summary>
        /// The names of the fields (xpathFields nodes) that the schema declares for the element of
        /// that name, wherever it is declared, in its own declaration or in the type it names; none
        /// for an unknown name.
        /// </summary>
        public static List<string> GetXmlAttributes(string xpathFields, string name)
        {
            List<string> fields = new List<string>();
            List<XmlNode> declarations = new List<XmlNode>();
            foreach (XPathNavigator schema in Schemas)
            {
                AddDeclarations(schema.SelectSingleNode(XPathSchema), name, declarations);
            }
            foreach (XmlNode declaration in declarations)
            {
                AddFields(xpathFields, declaration, fields);
                XmlAttribute type = XPathNavigator.GetAttriute(declaration, TypeReference);
                XmlNode complexType = object.Equals(type, null) ? null : Find(string.Format(XPathComplexType, WithoutPrefix(type.Value)));
                if (!object.Equals(complexType, null))
                {
                    AddFields(xpathFields, complexType, fields);
                }
            }
            return fields;
        }

        /// <summary>
        /// The element declarations of that name at any depth below the node.
        /// </summary>
        private static void AddDeclarations(XmlNode node, string name, List<XmlNode> declarations)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlAttribute declared = child.Name.Equals(ElementDeclaration) ? XPathNavigator.GetAttriute(child, FieldName) : null;
                if (!object.Equals(declared, null) && declared.Value.Equals(name))
                {
                    declarations.Add(child);
                }
                AddDeclarations(child, name, declarations);
            }
        }

        /// <summary>
        /// The fields declared below the node, leaving out those of nested element declarations.
        /// </summary>
        private static void AddFields(string xpathFields, XmlNode node, List<string> fields)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name.Equals(xpathFields))
                {
                    XmlAttribute field = XPathNavigator.GetAttriute(child, FieldName);
                    if (!object.Equals(field, null) && !fields.Contains(field.Value))
                    {
                        fields.Add(field.Value);
                    }
                }
                else if (!child.Name.Equals(ElementDeclaration))
                {
                    AddFields(xpathFields, child, fields);
                }
            }
        }
    }
}
