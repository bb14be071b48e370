// Plain stand-in for the EA tool's automation interface (the tool itself can't be had here).
// The model lives in a SQLite file; only the members the project, the example and the tests
// call are here, under the tool's own names.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace EA
{
    /// <summary>
    /// Kinds of object the project tree can hand out.
    /// </summary>
    public enum ObjectType
    {
        otNone,
        otElement,
        otPackage,
        otDiagram,
        otDiagramObject,
        otAttribute,
        otMethod
    }

    /// <summary>
    /// The properties the tool passes with its broadcast events.
    /// </summary>
    public class EventProperties
    {
    }

    /// <summary>
    /// The running tool; only its project interface is used.
    /// </summary>
    public class App
    {
        public Project Project { get; } = new Project();
    }

    /// <summary>
    /// No layout engine: laying out a diagram leaves it as it is.
    /// </summary>
    public class Project
    {
        public bool LayoutDiagram(string DiagramGUID, int LayoutStyle)
        {
            return true;
        }
    }

    /// <summary>
    /// An open model file and what the user has selected in it.
    /// </summary>
    public class Repository
    {
        #region Schema

        /// <summary>
        /// The tool's tables, with the columns the project names (004's EATables) and those the
        /// stand-in's objects read and write.
        /// </summary>
        private static readonly string[] Schema =
        {
            "create table t_package (Package_ID integer primary key autoincrement, Name, Parent_ID integer default 0, Notes, ea_guid)",
            "create table t_object (Object_ID integer primary key autoincrement, Object_Type, Diagram_ID integer default 0, Name, Alias, Author, Version, Note, " +
            "Package_ID integer default 0, Stereotype, NType integer default 0, Complexity, Effort, Style, Backcolor, BorderStyle, BorderWidth, Fontcolor, " +
            "Bordercolor, CreatedDate, ModifiedDate, Status, Abstract, Tagged, PDATA1, PDATA2, PDATA3, PDATA4, PDATA5, Concurrency, Visibility, Persistence, " +
            "Cardinality, GenType, GenFile, Header1, Header2, Phase, Scope, GenOption, GenLinks, Classifier, ea_guid, ParentID integer default 0, RunState, " +
            "Classifier_guid, TPos, IsRoot, IsLeaf, IsSpec, IsActive, StateFlags, PackageFlags, Multiplicity, StyleEx, ActionFlags, EventFlags)",
            "create table t_attribute (ID integer primary key autoincrement, Object_ID integer, Name, Scope, Stereotype, Containment, IsStatic, IsCollection, " +
            "IsOrdered, AllowDuplicates, LowerBound, UpperBound, Container, Notes, Derived, Pos, GenOption, Length, Precision, Scale, Const, Style, " +
            "Classifier, \"Default\", Type, ea_guid, StyleEx)",
            "create table t_attributetag (PropertyID integer primary key autoincrement, ElementID integer, Property, VALUE, NOTES, ea_guid)",
            "create table t_operation (OperationID integer primary key autoincrement, Object_ID integer, Name, Scope, Type, ReturnArray, Stereotype, " +
            "IsStatic, Concurrency, Notes, Behaviour, Abstract, GenOption, Synchronized, Pos, Const, Style, Pure, Throws, Classifier, Code, IsRoot, " +
            "IsLeaf, IsQuery, StateFlags, ea_guid, StyleEx)",
            "create table t_operationtag (PropertyID integer primary key autoincrement, ElementID integer, Property, VALUE, NOTES, ea_guid)",
            "create table t_operationparams (OperationID integer, Name, Type, \"Default\", Notes, Pos, Const, Style, Kind, Classifier, ea_guid, StyleEx)",
            "create table t_objectproperties (PropertyID integer primary key autoincrement, Object_ID integer, Property, Value, Notes, ea_guid)",
            "create table t_taggedvalue (PropertyID, ElementID, TagValue, Notes, BaseClass)",
            "create table t_objectfiles (Object_ID integer, FileName, Type, Note)",
            "create table t_connector (Connector_ID integer primary key autoincrement, Name, Direction, Connector_Type, Stereotype, " +
            "Start_Object_ID integer default 0, End_Object_ID integer default 0, ea_guid)",
            "create table t_connectortag (PropertyID integer primary key autoincrement, ElementID integer, Property, VALUE, NOTES, ea_guid)",
            "create table t_diagram (Diagram_ID integer primary key autoincrement, Package_ID integer default 0, ParentID integer default 0, Diagram_Type, " +
            "Name, ShowDetails integer default 0, ea_guid)",
            "create table t_diagramobjects (Diagram_ID integer, Object_ID integer default 0, RectTop, RectLeft, RectRight, RectBottom, Sequence, " +
            "ObjectStyle, Instance_ID integer primary key autoincrement)",
            "create table t_diagramlinks (DiagramID integer, ConnectorID integer, Geometry, Style, Hidden, Path, Instance_ID integer primary key autoincrement)",
            "create table t_stereotypes (Stereotype, AppliesTo, Description, Style, ea_guid)"
        };

        #endregion

        private SqliteConnection connection;
        private object treeSelection;
        private int currentDiagramID;
        private readonly Dictionary<int, List<int>> diagramSelections = new Dictionary<int, List<int>>();

        public App App { get; } = new App();

        #region Model file

        /// <summary>
        /// Opens the model file; a new file gets the tables and one root model package.
        /// </summary>
        public bool OpenFile(string FilePath)
        {
            bool isNew = !System.IO.File.Exists(FilePath) || new FileInfo(FilePath).Length.Equals(0L);
            connection = new SqliteConnection("Data Source=" + FilePath + ";Version=3");
            connection.Open();
            if (isNew)
            {
                foreach (string sql in Schema)
                {
                    Run(sql);
                }
                Models.AddNew("Model", string.Empty);
            }
            return true;
        }

        public void CloseFile()
        {
            if (!object.Equals(connection, null))
            {
                connection.Close();
                connection = null;
            }
        }

        #endregion

        #region Model content

        public Collection Models
        {
            get
            {
                return new Collection(() => Objects("select Package_ID from t_package where Parent_ID = 0", id => new Package(this, id)),
                    (name, type) => Package.Create(this, 0, name));
            }
        }

        public Collection Stereotypes
        {
            get
            {
                return new Collection(() => Objects("select rowid from t_stereotypes", id => new Stereotype(this, id)),
                    (name, type) => new Stereotype(this, Insert("t_stereotypes", "Stereotype", name, "AppliesTo", type, "ea_guid", NewGuid())));
            }
        }

        /// <summary>
        /// Gives null when no element has this ID.
        /// </summary>
        public Element GetElementByID(int ElementID)
        {
            // The tool itself raises an error for an unknown ID instead of giving null.
            return Exists("t_object", "Object_ID", ElementID) ? new Element(this, ElementID) : null;
        }

        public Package GetPackageByID(int PackageID)
        {
            return Exists("t_package", "Package_ID", PackageID) ? new Package(this, PackageID) : null;
        }

        internal Diagram GetDiagramByID(int DiagramID)
        {
            return Exists("t_diagram", "Diagram_ID", DiagramID) ? new Diagram(this, DiagramID) : null;
        }

        /// <summary>
        /// Runs the SQL as it is and answers in the tool's XML, one Row per result row, each
        /// column tagged with its name.
        /// </summary>
        public string SQLQuery(string SQL)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?><EADATA><Dataset_0><Data>");
            using (SqliteCommand command = new SqliteCommand(SQL, connection))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    xml.Append("<Row>");
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string column = reader.GetName(i);
                        xml.Append('<').Append(column).Append('>')
                            .Append(Convert.ToString(reader.GetValue(i)).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"))
                            .Append("</").Append(column).Append('>');
                    }
                    xml.Append("</Row>");
                }
            }
            return xml.Append("</Data></Dataset_0></EADATA>").ToString();
        }

        public void Execute(string SQL)
        {
            Run(SQL);
        }

        #endregion

        #region Selection

        /// <summary>
        /// Selects a package, element, diagram, attribute or method in the project tree.
        /// </summary>
        public void ShowInProjectView(object Item)
        {
            treeSelection = Item;
        }

        public ObjectType GetTreeSelectedItem(out object Item)
        {
            Item = treeSelection;
            if (treeSelection is Element) return ObjectType.otElement;
            if (treeSelection is Package) return ObjectType.otPackage;
            if (treeSelection is Diagram) return ObjectType.otDiagram;
            if (treeSelection is Attribute) return ObjectType.otAttribute;
            if (treeSelection is Method) return ObjectType.otMethod;
            return ObjectType.otNone;
        }

        /// <summary>
        /// The selected package, or the package of the selected element.
        /// </summary>
        public Package GetTreeSelectedPackage()
        {
            Element element = treeSelection as Element;
            if (!object.Equals(element, null))
            {
                return GetPackageByID(element.PackageID);
            }
            return treeSelection as Package;
        }

        /// <summary>
        /// Opens the diagram, which becomes the current one.
        /// </summary>
        public void OpenDiagram(int DiagramID)
        {
            // Only records the ID here, with no diagram view opened, whereas the tool shows the
            // diagram.
            currentDiagramID = DiagramID;
        }

        public Diagram GetCurrentDiagram()
        {
            return GetDiagramByID(currentDiagramID);
        }

        internal List<int> SelectedOn(int diagramID)
        {
            if (!diagramSelections.ContainsKey(diagramID))
            {
                diagramSelections[diagramID] = new List<int>();
            }
            return diagramSelections[diagramID];
        }

        #endregion

        #region Views and output

        /// <summary>
        /// Empty in this stub, whereas the tool reloads that package's branch of the project
        /// browser.
        /// </summary>
        public void RefreshModelView(int PackageID)
        {
        }

        /// <summary>
        /// Empty in this stub, whereas the tool saves the diagram's pending changes.
        /// </summary>
        public void SaveDiagram(int DiagramID)
        {
        }

        /// <summary>
        /// Empty in this stub, whereas the tool reloads the diagram from the model.
        /// </summary>
        public void ReloadDiagram(int DiagramID)
        {
        }

        /// <summary>
        /// This and the next three output-tab calls do nothing here, whereas the tool creates,
        /// shows, removes and clears tabs of its output window.
        /// </summary>
        public void CreateOutputTab(string Name)
        {
        }

        public void EnsureOutputVisible(string Name)
        {
        }

        public void RemoveOutputTab(string Name)
        {
        }

        public void ClearOutput(string Name)
        {
        }

        /// <summary>
        /// Goes to the console rather than to a tab of the tool's output window, and ID is ignored.
        /// </summary>
        public void WriteOutput(string Name, string String, int ID)
        {
            Console.WriteLine(Name + ": " + String);
        }

        #endregion

        #region SQLite access

        internal static string NewGuid()
        {
            return "{" + Guid.NewGuid().ToString().ToUpper() + "}";
        }

        private SqliteCommand Command(string sql, object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        internal void Run(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
            {
                command.ExecuteNonQuery();
            }
        }

        internal object Scalar(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Inserts a row from column and value pairs and gives its key.
        /// </summary>
        internal int Insert(string table, params object[] columnsAndValues)
        {
            List<string> columns = new List<string>();
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                columns.Add((string)columnsAndValues[i]);
                names.Add("@p" + values.Count);
                values.Add(columnsAndValues[i + 1]);
            }
            Run("insert into " + table + " (" + string.Join(", ", columns) + ") values (" + string.Join(", ", names) + ")", values.ToArray());
            return Convert.ToInt32(Scalar("select last_insert_rowid()"));
        }

        internal List<object> Objects(string sql, Func<int, object> create, params object[] values)
        {
            List<object> objects = new List<object>();
            using (SqliteCommand command = Command(sql, values))
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    objects.Add(create(Convert.ToInt32(reader.GetValue(0))));
                }
            }
            return objects;
        }

        private bool Exists(string table, string key, int id)
        {
            return !object.Equals(Scalar("select 1 from " + table + " where " + key + " = @p0", id), null);
        }

        #endregion
    }
}
