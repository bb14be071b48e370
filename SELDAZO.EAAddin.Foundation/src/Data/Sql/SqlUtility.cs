/*
 * Reads and writes repository tables through SQL text passed to the EA repository. Queries are
 * assembled with SelectHelper, whose table and column names mostly come from the EATables enums.
 * Repository.SQLQuery returns XML text, and the private Nested helper pulls field values out of it
 * with a regular expression built from the column name, then decodes XML escapes. Reads return the
 * first match as a string or all matches as a list, and writes go through Repository.Execute. With
 * no repository, reads return empty results and writes do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDAZO.EAAddin.Foundation.Types;
using System.Text.RegularExpressions;

namespace SELDAZO.EAAddin.Foundation.Data.Sql
{
    public class SqlUtility
    {
		public EA.Repository Repository
		{
			get { return nested.Repository; }
		}

		/// <summary>
		/// The repository may be null; every public read and write checks for that before touching
		/// it.
		/// </summary>
		public SqlUtility(EA.Repository repository)
        {
            nested = new Nested();
            nested.Repository = repository;
        }

    	private readonly Nested nested;

    	/// <summary>
    	/// Holds the repository reference and the XML field extraction; the outer class reaches the
    	/// repository only through this object.
    	/// </summary>
    	private class Nested
        {
            private EA.Repository repository;

            public EA.Repository Repository
            {
                get { return repository; }
                set { repository = value; }
            }

            /// <summary>
            /// Passes an empty default, so through this overload an empty value and a missing field
            /// look the same.
            /// </summary>
            public string GetValue(string xml, string fieldName)
            {
                return GetValue(xml, fieldName, string.Empty);
            }

            /// <summary>
            /// Returns the text between the first opening and closing tag of the field, with its XML
            /// escapes decoded, or defaultValue if there is none, so an empty match and a missing
            /// field can be told apart.
            /// </summary>
            public string GetValue(string xml, string fieldName, string defaultValue)
            {
                ChangeRegex(fieldName);
                Regex rx = rxOneValue;
                Match m = rx.Match(xml);
                if (!Equals(m, null) && m.Success)
                {
                    return System.Net.WebUtility.HtmlDecode(m.Value);
                }
                return defaultValue;
            }

            /// <summary>
            /// Collects every match in the order it appears in the XML, decoded like GetValue; with
            /// no match the list is empty.
            /// </summary>
            public List<string> GetValues(string xml, string fieldName)
            {
                ChangeRegex(fieldName);
                List<String> values = new List<string>();
                Regex rx = rxOneValue;
                MatchCollection mc = rx.Matches(xml);

                foreach(Match m in mc)
                {
                    values.Add(System.Net.WebUtility.HtmlDecode(m.Value));    
                }
                return values;
            }

            /// <summary>
            /// Only the text after the first dot becomes the tag name: in "t_object.ea_guid" the
            /// dot is at 8, so iIndex is 9 and the tag is ea_guid; with no dot IndexOf gives -1,
            /// iIndex is 0 and the whole name is used. The lookbehind needs the exact opening tag
            /// and the lazy body stops at the first closing tag of that name.
            /// </summary>
            private void ChangeRegex(string fieldName)
            {
                int iIndex = fieldName.IndexOf(".") + 1;
                if (iIndex > 0)
                {
                    rxOneValue =
                        new Regex(string.Format((@"(?<=<{0}>)[\S\s]*?(?=\<\/{0})"), fieldName.Substring(iIndex, fieldName.Length - iIndex)));
                }
                else
                {
                    rxOneValue = new Regex(string.Format((@"(?<=<{0}>)[\S\s]*?(?=\<\/{0})"), fieldName));
                }
            }

            /// <summary>
            /// This shared field is overwritten on every lookup, so every read takes the lock.
            /// </summary>
            Regex rxOneValue = new Regex(@"(?<=<default>)[\S\s]*?(?=\<\/default)");
        }

        /// <summary>
        /// Separates element and attribute names in the path overloads, as in "Element.Attribute".
        /// </summary>
        private const char AttDelimiter = '.';

        private const string FieldObjectEAGuid = "t_object.ea_guid";
		private const string FieldEAGuid = "ea_guid";
		private const string FieldName = "name";
        private const string DefaultField = "default";

        private const string SqlTablesDiagramElement = "t_object, t_diagramobjects";
        /// <summary>
        /// Joins diagram objects to their elements; {0} is the diagram id, {1} the type name with
        /// spaces and {2} the numeric subtype.
        /// </summary>
        private const string SqlConditionDiagramElement = "t_diagramobjects.Diagram_ID = {0} and " +
                                                          "t_diagramobjects.Object_ID = t_object.Object_ID and " +
                                                          "t_object.Object_Type = '{1}' and " +
                                                          "t_object.nType = {2}";
        private const string SqlTablesAttribute = "t_attribute, t_object";
        /// <summary>
        /// {0} is the element name and {1} the attribute name; callers quote-escape both before
        /// formatting.
        /// </summary>
        private const string SqlConditionAttribute =  "t_object.Name = '{0}' and " +
                                                      "t_attribute.Object_ID = t_object.Object_ID and " +
                                                      "t_attribute.Name = '{1}'";

        /// <summary>
        /// Placeholders are value, element name and attribute name in that order, matching
        /// SetAttributeValue's arguments. The subquery finds the attribute's ea_guid by element and
        /// attribute name, and the update sets that row's default column.
        /// </summary>
        private const string sqlUpdateAttribute = "Update t_attribute Set default = '{0}' where " +
                                                  "ea_guid = (Select t_attribute.ea_guid from t_attribute,t_object where " +
                                                  "t_attribute.Name = '{2}' and " +
                                                  "t_attribute.Object_ID = t_object.Object_ID and " +
                                                  "t_object.Name = '{1}')";

		/// <summary>
		/// Selects the given column from the enum's table where ea_guid equals eaGuid, returning
		/// the first value or an empty string.
		/// </summary>
		public string GetFieldValueByGuid(string eaGuid, Enum field)
		{
			SelectHelper sh = new SelectHelper(GetColumnName(field), GetTableName(field));
			sh.AddWhere(FieldEAGuid, eaGuid);
			return GetSqlValue(sh);
		}

        /// <summary>
        /// The where columns use t_OperationTag member names unqualified, and the int id goes
        /// through the decimal AddWhere overload, giving for example "where Property = 'x' and
        /// ElementID = 5".
        /// </summary>
        public string GetTagFieldByNameAndObjectGuid(int eaItemID, string Name, Enum field)
        {
            SelectHelper sh = new SelectHelper(GetColumnName(field), GetTableName(field));
			sh.AddWhere(EATables.t_OperationTag.Property.ToString(), Name);
			sh.AddWhere(EATables.t_OperationTag.ElementID.ToString(), eaItemID);
            return GetSqlValue(sh);
        }

        public void SetTagFieldByNameAndObjectGuid(int eaItemID, string Name, Enum field, string value)
        {
            // The assignment goes in SelectHelper's fields slot, so for t_OperationTag.VALUE the
            // Update text is "update t_OperationTag set t_OperationTag.VALUE = 'v' where Property
            // = 'x' and ElementID = 5".
            SelectHelper sh = new SelectHelper(GetColumnName(field) + " = '" + EscapeSql(value) + "'", GetTableName(field));
            sh.AddWhere(EATables.t_OperationTag.Property.ToString(), Name);
            sh.AddWhere(EATables.t_OperationTag.ElementID.ToString(), eaItemID);
            SetSqlValue(sh.Update);
        }

		/// <summary>
		/// The element type name has underscores turned into spaces and the subtype enum is
		/// converted to its number, so ElementSubTypes.Activity.Composite_Activity is sent as 8.
		/// The result is the ea_guid of every matching element.
		/// </summary>
		public List<string> GetDiagramElementsByType(int diagramID, ElementTypes type, Enum SubType)
        {
            SelectHelper sh = new SelectHelper(FieldObjectEAGuid, SqlTablesDiagramElement);
			sh.AddWhere(string.Format(SqlConditionDiagramElement, diagramID, GetTypeName(type), Convert.ToInt32(SubType)));
            return GetSqlValues(sh.Select, FieldEAGuid);
        }

        /// <summary>
        /// Uses only the first two parts, so "A.B.C" reads attribute B of element A. A path with no
        /// dot returns an empty string without querying.
        /// </summary>
        public string GetAttributeValue(string path)
        {
            string[] aPath = path.Split(AttDelimiter);
            if (aPath.Length > 1)
                return GetAttributeValue(aPath[0], aPath[1]);
        	return string.Empty;
        }

        /// <summary>
        /// Reads the attribute's default column; if several elements share the name, the first
        /// match in the result is returned.
        /// </summary>
        public string GetAttributeValue(string elementName, string attributeName)
        {
            SelectHelper sh = new SelectHelper(DefaultField, SqlTablesAttribute);
            sh.AddWhere(string.Format(SqlConditionAttribute, EscapeSql(elementName), EscapeSql(attributeName)));
            return GetSqlValue(sh);
        }

        /// <summary>
        /// A path with no dot is ignored silently; parts after the second are dropped as in
        /// GetAttributeValue.
        /// </summary>
        public void SetAttributeValue(string path, string value)
        {
            string[] aPath = path.Split(AttDelimiter);
            if (aPath.Length > 1)
                 SetAttributeValue(aPath[0], aPath[1], value);
        }

        public void SetAttributeValue(string elementName,string attributeName, string value)
        {
            string sql = string.Format(sqlUpdateAttribute, EscapeSql(value), EscapeSql(elementName), EscapeSql(attributeName)); 
            SetSqlValue( sql);
        }

        /// <summary>
        /// Filters on an unqualified column called name in the enum's table.
        /// </summary>
        public string GetFieldValueByName(string name, Enum field)
		{
            SelectHelper sh = new SelectHelper(GetColumnName(field), GetTableName(field));
			sh.AddWhere(FieldName, name);
			return GetSqlValue(sh);
		}

        /// <summary>
        /// Only selectField's table goes into the from clause, while the where column is qualified
        /// with whereField's own enum type name.
        /// </summary>
        public string GetFieldValue(Enum selectField, Enum whereField, string value)
        {
            SelectHelper sh = new SelectHelper(GetColumnName(selectField), GetTableName(selectField));
            sh.AddWhere(GetColumnName(whereField), value);
            return GetSqlValue(sh);
        }

        public List<string> GetFieldValues(Enum selectField, Enum whereField, string value)
        {
            SelectHelper sh = new SelectHelper(GetColumnName(selectField), GetTableName(selectField));
            sh.AddWhere(GetColumnName(whereField), value);
            return GetSqlValues(sh);
        }

        public string GetFieldValue(Enum selectField, Enum whereField, decimal value)
        {
            SelectHelper sh = new SelectHelper(GetColumnName(selectField), GetTableName(selectField));
            sh.AddWhere(GetColumnName(whereField), value);
            return GetSqlValue(sh);
        }

        public List<string> GetFieldValues(Enum selectField, Enum whereField, decimal value)
        {
            SelectHelper sh = new SelectHelper(GetColumnName(selectField), GetTableName(selectField));
            sh.AddWhere(GetColumnName(whereField), value);
            return GetSqlValues(sh);
        }

        /// <summary>
        /// With no where clause, returns the column's value from every row of the table.
        /// </summary>
        public List<string> GetFieldValues(Enum selectField)
        {
            SelectHelper sh = new SelectHelper(GetColumnName(selectField), GetTableName(selectField));
            return GetSqlValues(sh);
        }

        public string GetSqlValue(SelectHelper sh)
        {
            if (Equals(nested.Repository, null)) return string.Empty;
            // Locking on this serialises the reads on one instance, including callers
            // outside that also lock on it.
            lock (this)
            {
                // sh.Fields is both the select list and the tag name searched for, so this fits
                // one-column selects such as "t_Attribute.Name", read from <Name>.
                return nested.GetValue(Repository.SQLQuery(sh.Select), sh.Fields);
            }
        }

        /// <summary>
        /// Lets the caller name the tag separately when the select list does not match it.
        /// </summary>
        public string GetSqlValue(string sql, string fieldName)
        {
            if (Equals(nested.Repository, null)) return string.Empty;
            lock (this)
            {
                return nested.GetValue(Repository.SQLQuery(sql), fieldName);
            }
        }

        /// <summary>
        /// Takes the same lock as the single-value reads.
        /// </summary>
        public List<string> GetSqlValues(SelectHelper sh)
        {
            if (Equals(nested.Repository, null)) return new List<string>();
            lock (this)
            {
                return nested.GetValues(Repository.SQLQuery(sh.Select), sh.Fields);
            }
        }

        public List<string> GetSqlValues(string sql, string fieldName)
        {
            if (Equals(nested.Repository, null)) return new List<string>();
            lock (this)
            {
                return nested.GetValues(Repository.SQLQuery(sql), fieldName);
            }
        }

        /// <summary>
        /// Unlike the reads, runs without the lock and gives nothing back.
        /// </summary>
        public void SetSqlValue(string sql)
        {
            if (Equals(nested.Repository, null)) return;
            Repository.Execute(sql);
        }

        private static string GetTableName(Enum column)
        {
            // Type.Name of a nested enum is its simple name, for example "t_Attribute".
            return column.GetType().Name;
        }

        private static string GetColumnName(Enum column)
        {
            // Qualifies the member with its table, for example "t_Attribute.Name".
            return column.GetType().Name + "." + column;
        }

        private static string GetTypeName(Enum type)
        {
            // Same conversion as EnumTypeConverter.GetTypeName, but ToString is called directly,
            // so a null type throws.
            return type.ToString().Replace("_", " ");
        }

        /// <summary>
        /// Doubles single quotes so a value like it's becomes it''s inside a SQL literal; null
        /// stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Builds select and update statements from three parts: fields (default "*"), tables and
        /// an accumulated where clause.
        /// </summary>
        public class SelectHelper
        {
            private string fields = "*";
            private string tables = string.Empty;
            private string where = string.Empty;

            private const string SqlUpdate = "update {1} set {0} {2}";
            private const string SqlSelect = "select {0} from {1} {2}";
            private const string SqlWhere = "where {0}";
            private const string SqlStringCondition = "{0} = '{1}'";
            private const string SqlDecimalCondition = "{0} = {1}";
            private const string SqlAnd = "{0} and {1}";

            public SelectHelper() { }

            public SelectHelper(string tables)
            {
                this.tables = tables;
            }

            public SelectHelper(string fields, string tables)
            {
                this.fields = fields;
                this.tables = tables;
            }

            public void AddWhere(string condition)
            {
                // The first condition starts the clause and later ones are joined with and, so two
                // calls give "where a = 'x' and b = 5"; there is no or or grouping.
                if (where == string.Empty)
                {
                    where = string.Format(SqlWhere, condition);
                }
                else
                {
                    where = string.Format(SqlAnd, where, condition);
                }
            }

            public void AddWhere(string field, string value)
            {
                // String values are quote-escaped and wrapped in single quotes.
                AddWhere(string.Format(SqlStringCondition, field, EscapeSql(value)));
            }

            public void AddWhere(string field, decimal value)
            {
                // Decimals are written unquoted; an int argument such as an element id lands here.
                AddWhere(string.Format(SqlDecimalCondition, field, value));
            }

            public void ClearWhere() 
            {
                // Lets one helper be reused with new conditions while keeping fields and tables.
                this.where = string.Empty;
            }

            public string Where
            {
                get { return where; }
            }

            public string Tables
            {
                get { return tables; }
                set { tables = value; }
            }

            public string Fields
            {
                get { return fields; }
                set { fields = value; }
            }

            public string Select
            {
                // With no conditions the statement ends in a trailing space, as in "select * from
                // t_object ".
                get { return string.Format(SqlSelect, fields, tables, where); }
            }

            public string Update
            {
                get { return string.Format(SqlUpdate, fields, tables, where); }
            }
        }        
    }
}
