// Plain stand-in for the EA tool's automation interface (the tool itself can't be had here).
// Each object reads and writes its own row of the model file at once, so Update() has nothing
// left to save.
using System;
using System.Collections.Generic;

namespace EA
{
    /// <summary>
    /// A package (t_package). Every package but a root model has its own element of type Package.
    /// </summary>
    public class Package : INamed
    {
        private readonly Repository repository;
        private readonly Row row;

        internal Package(Repository repository, int id)
        {
            this.repository = repository;
            row = new Row(repository, "t_package", "Package_ID", id);
        }

        internal static Package Create(Repository repository, int parentID, string name)
        {
            string guid = Repository.NewGuid();
            int id = repository.Insert("t_package", "Name", name, "Parent_ID", parentID, "ea_guid", guid);
            if (!parentID.Equals(0))
            {
                repository.Insert("t_object", "Object_Type", "Package", "Name", name, "Package_ID", parentID, "PDATA1", id.ToString(), "ea_guid", guid);
            }
            return new Package(repository, id);
        }

        public int PackageID
        {
            get { return row.ID; }
        }

        public string Name
        {
            get { return row.Text("Name"); }
        }

        public Element Element
        {
            get
            {
                object id = repository.Scalar("select Object_ID from t_object where Object_Type = 'Package' and PDATA1 = @p0", row.ID.ToString());
                return object.Equals(id, null) ? null : new Element(repository, Convert.ToInt32(id));
            }
        }

        public Collection Packages
        {
            get
            {
                return new Collection(() => repository.Objects("select Package_ID from t_package where Parent_ID = @p0", id => new Package(repository, id), row.ID),
                    (name, type) => Create(repository, row.ID, name));
            }
        }

        public Collection Elements
        {
            get
            {
                return new Collection(() => repository.Objects("select Object_ID from t_object where Package_ID = @p0 and ParentID = 0 and Object_Type <> 'Package'",
                        id => new Element(repository, id), row.ID),
                    (name, type) => Element.Create(repository, row.ID, 0, name, type));
            }
        }

        public Collection Diagrams
        {
            get
            {
                return new Collection(() => repository.Objects("select Diagram_ID from t_diagram where Package_ID = @p0 and ParentID = 0", id => new Diagram(repository, id), row.ID),
                    (name, type) => Diagram.Create(repository, row.ID, 0, name, type));
            }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// An element (t_object), in a package or nested in another element.
    /// </summary>
    public class Element : INamed
    {
        private readonly Repository repository;
        private readonly Row row;

        internal Element(Repository repository, int id)
        {
            this.repository = repository;
            row = new Row(repository, "t_object", "Object_ID", id);
        }

        internal static Element Create(Repository repository, int packageID, int parentID, string name, string type)
        {
            return new Element(repository, repository.Insert("t_object", "Object_Type", type, "Name", name, "Package_ID", packageID,
                "ParentID", parentID, "ea_guid", Repository.NewGuid()));
        }

        public int ElementID
        {
            get { return row.ID; }
        }

        public string ElementGUID
        {
            get { return row.Text("ea_guid"); }
        }

        public int PackageID
        {
            get { return row.Number("Package_ID"); }
        }

        public string Name
        {
            get { return row.Text("Name"); }
        }

        public string Type
        {
            get { return row.Text("Object_Type"); }
        }

        public string Stereotype
        {
            get { return row.Text("Stereotype"); }
            set { row.Write("Stereotype", value); }
        }

        public string StyleEx
        {
            get { return row.Text("StyleEx"); }
            set { row.Write("StyleEx", value); }
        }

        public string Notes
        {
            get { return row.Text("Note"); }
            set { row.Write("Note", value); }
        }

        public string Author
        {
            get { return row.Text("Author"); }
            set { row.Write("Author", value); }
        }

        public string Complexity
        {
            get { return row.Text("Complexity"); }
            set { row.Write("Complexity", value); }
        }

        public string Gentype
        {
            get { return row.Text("GenType"); }
            set { row.Write("GenType", value); }
        }

        public string Phase
        {
            get { return row.Text("Phase"); }
            set { row.Write("Phase", value); }
        }

        public string Status
        {
            get { return row.Text("Status"); }
            set { row.Write("Status", value); }
        }

        public string Version
        {
            get { return row.Text("Version"); }
            set { row.Write("Version", value); }
        }

        public Collection Elements
        {
            get
            {
                return new Collection(() => repository.Objects("select Object_ID from t_object where ParentID = @p0", id => new Element(repository, id), row.ID),
                    (name, type) => Create(repository, PackageID, row.ID, name, type));
            }
        }

        public Collection Diagrams
        {
            get
            {
                return new Collection(() => repository.Objects("select Diagram_ID from t_diagram where ParentID = @p0", id => new Diagram(repository, id), row.ID),
                    (name, type) => Diagram.Create(repository, PackageID, row.ID, name, type));
            }
        }

        public Collection Attributes
        {
            get
            {
                return new Collection(() => repository.Objects("select ID from t_attribute where Object_ID = @p0", id => new Attribute(repository, id), row.ID),
                    (name, type) => new Attribute(repository, repository.Insert("t_attribute", "Object_ID", row.ID, "Name", name, "Type", type, "ea_guid", Repository.NewGuid())));
            }
        }

        public Collection TaggedValues
        {
            get
            {
                return new Collection(() => repository.Objects("select PropertyID from t_objectproperties where Object_ID = @p0", id => new TaggedValue(repository, id), row.ID),
                    (name, value) => new TaggedValue(repository, repository.Insert("t_objectproperties", "Object_ID", row.ID, "Property", name, "Value", value, "ea_guid", Repository.NewGuid())));
            }
        }

        public Collection Files
        {
            get
            {
                return new Collection(() => repository.Objects("select rowid from t_objectfiles where Object_ID = @p0", id => new File(repository, id), row.ID),
                    (name, type) => new File(repository, repository.Insert("t_objectfiles", "Object_ID", row.ID, "FileName", name, "Type", type)));
            }
        }

        /// <summary>
        /// The connectors at either end of this element; a new one starts here as its client.
        /// </summary>
        public Collection Connectors
        {
            get
            {
                return new Collection(() => repository.Objects("select Connector_ID from t_connector where Start_Object_ID = @p0 or End_Object_ID = @p0",
                        id => new Connector(repository, id), row.ID),
                    (name, type) => new Connector(repository, repository.Insert("t_connector", "Name", name, "Connector_Type", type, "Start_Object_ID", row.ID,
                        "ea_guid", Repository.NewGuid())));
            }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// A diagram (t_diagram) of a package or an element.
    /// </summary>
    public class Diagram : INamed
    {
        private readonly Repository repository;
        private readonly Row row;

        internal Diagram(Repository repository, int id)
        {
            this.repository = repository;
            row = new Row(repository, "t_diagram", "Diagram_ID", id);
        }

        internal static Diagram Create(Repository repository, int packageID, int parentID, string name, string type)
        {
            return new Diagram(repository, repository.Insert("t_diagram", "Package_ID", packageID, "ParentID", parentID, "Name", name, "Diagram_Type", type,
                "ea_guid", Repository.NewGuid()));
        }

        public int DiagramID
        {
            get { return row.ID; }
        }

        public string DiagramGUID
        {
            get { return row.Text("ea_guid"); }
        }

        public int PackageID
        {
            get { return row.Number("Package_ID"); }
        }

        public string Name
        {
            get { return row.Text("Name"); }
        }

        public int ShowDetails
        {
            get { return row.Number("ShowDetails"); }
            set { row.Write("ShowDetails", value); }
        }

        public Collection DiagramObjects
        {
            get
            {
                // The first argument, which EA reads as the new object's position (its l=, r=, t=
                // and b= bounds), and the type are both ignored in this stub: the new row gets
                // only its diagram, so nothing places the object, and its element still has to be
                // set through ElementID.
                return new Collection(() => repository.Objects("select Instance_ID from t_diagramobjects where Diagram_ID = @p0", id => new DiagramObject(repository, id), row.ID),
                    (position, type) => new DiagramObject(repository, repository.Insert("t_diagramobjects", "Diagram_ID", row.ID)));
            }
        }

        /// <summary>
        /// The connectors whose two ends are both on this diagram.
        /// </summary>
        public Collection DiagramLinks
        {
            get
            {
                const string onDiagram = "(select Object_ID from t_diagramobjects where Diagram_ID = @p0)";
                return new Collection(() => repository.Objects("select Connector_ID from t_connector where Start_Object_ID in " + onDiagram + " and End_Object_ID in " + onDiagram,
                        id => new DiagramLink(repository, row.ID, id), row.ID),
                    (name, type) => new DiagramLink(repository, row.ID, 0));
            }
        }

        /// <summary>
        /// The objects selected on the diagram; AddNew(elementID, "") selects an element's object.
        /// </summary>
        public Collection SelectedObjects
        {
            get
            {
                List<int> selected = repository.SelectedOn(row.ID);
                Func<int, object> objectOf = elementID => repository.Objects("select Instance_ID from t_diagramobjects where Diagram_ID = @p0 and Object_ID = @p1",
                    id => new DiagramObject(repository, id), row.ID, elementID)[0];
                return new Collection(() => selected.ConvertAll(new Converter<int, object>(objectOf)),
                    (elementID, type) =>
                    {
                        selected.Add(int.Parse(elementID));
                        return objectOf(int.Parse(elementID));
                    });
            }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// An element shown on a diagram (t_diagramobjects).
    /// </summary>
    public class DiagramObject
    {
        private readonly Row row;

        internal DiagramObject(Repository repository, int id)
        {
            row = new Row(repository, "t_diagramobjects", "Instance_ID", id);
        }

        public ObjectType ObjectType
        {
            get { return ObjectType.otDiagramObject; }
        }

        public int ElementID
        {
            get { return row.Number("Object_ID"); }
            set { row.Write("Object_ID", value); }
        }

        public int DiagramID
        {
            get { return row.Number("Diagram_ID"); }
            set { row.Write("Diagram_ID", value); }
        }

        public string Style
        {
            get { return row.Text("ObjectStyle"); }
            set { row.Write("ObjectStyle", value); }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// A connector as shown on a diagram; Update stores it in t_diagramlinks.
    /// </summary>
    public class DiagramLink
    {
        private readonly Repository repository;

        internal DiagramLink(Repository repository, int diagramID, int connectorID)
        {
            this.repository = repository;
            DiagramID = diagramID;
            ConnectorID = connectorID;
        }

        public int DiagramID { get; set; }

        public int ConnectorID { get; private set; }

        public bool Update()
        {
            if (object.Equals(repository.Scalar("select 1 from t_diagramlinks where DiagramID = @p0 and ConnectorID = @p1", DiagramID, ConnectorID), null))
            {
                repository.Insert("t_diagramlinks", "DiagramID", DiagramID, "ConnectorID", ConnectorID);
            }
            return true;
        }
    }

    /// <summary>
    /// A connector (t_connector) from its client (start) to its supplier (end).
    /// </summary>
    public class Connector
    {
        private readonly Row row;

        internal Connector(Repository repository, int id)
        {
            row = new Row(repository, "t_connector", "Connector_ID", id);
        }

        public int ConnectorID
        {
            get { return row.ID; }
        }

        public string Stereotype
        {
            get { return row.Text("Stereotype"); }
            set { row.Write("Stereotype", value); }
        }

        public string Direction
        {
            get { return row.Text("Direction"); }
            set { row.Write("Direction", value); }
        }

        public int ClientID
        {
            get { return row.Number("Start_Object_ID"); }
            set { row.Write("Start_Object_ID", value); }
        }

        public int SupplierID
        {
            get { return row.Number("End_Object_ID"); }
            set { row.Write("End_Object_ID", value); }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// An attribute of an element (t_attribute).
    /// </summary>
    public class Attribute : INamed
    {
        private readonly Row row;

        internal Attribute(Repository repository, int id)
        {
            row = new Row(repository, "t_attribute", "ID", id);
        }

        public int ParentID
        {
            get { return row.Number("Object_ID"); }
        }

        public string Name
        {
            get { return row.Text("Name"); }
        }

        public string Type
        {
            get { return row.Text("Type"); }
            set { row.Write("Type", value); }
        }

        public string Default
        {
            get { return row.Text("Default"); }
            set { row.Write("Default", value); }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// An operation of an element (t_operation).
    /// </summary>
    public class Method
    {
        private readonly Row row;

        internal Method(Repository repository, int id)
        {
            row = new Row(repository, "t_operation", "OperationID", id);
        }

        public int ParentID
        {
            get { return row.Number("Object_ID"); }
        }
    }

    /// <summary>
    /// A tagged value of an element (t_objectproperties).
    /// </summary>
    public class TaggedValue : INamed
    {
        private readonly Row row;

        internal TaggedValue(Repository repository, int id)
        {
            row = new Row(repository, "t_objectproperties", "PropertyID", id);
        }

        public string Name
        {
            get { return row.Text("Property"); }
        }

        public string Value
        {
            get { return row.Text("Value"); }
            set { row.Write("Value", value); }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// A file attached to an element (t_objectfiles).
    /// </summary>
    public class File : INamed
    {
        private readonly Row row;

        internal File(Repository repository, int id)
        {
            row = new Row(repository, "t_objectfiles", "rowid", id);
        }

        public string Name
        {
            get { return row.Text("FileName"); }
            set { row.Write("FileName", value); }
        }

        public string Type
        {
            get { return row.Text("Type"); }
            set { row.Write("Type", value); }
        }

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// A stereotype of the model (t_stereotypes).
    /// </summary>
    public class Stereotype : INamed
    {
        private readonly Row row;

        internal Stereotype(Repository repository, int id)
        {
            row = new Row(repository, "t_stereotypes", "rowid", id);
        }

        public string Name
        {
            get { return row.Text("Stereotype"); }
        }

        public string Style
        {
            get { return row.Text("Style"); }
            set { row.Write("Style", value); }
        }

        public bool Update()
        {
            return true;
        }
    }
}
