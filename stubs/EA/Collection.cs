// Plain stand-in for the EA tool's automation interface (the tool itself can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace EA
{
    /// <summary>
    /// A live collection: every call asks the model again, and AddNew inserts a row at once.
    /// </summary>
    public class Collection : IEnumerable
    {
        private readonly Func<List<object>> items;
        private readonly Func<string, string, object> addNew;

        internal Collection(Func<List<object>> items, Func<string, string, object> addNew)
        {
            this.items = items;
            this.addNew = addNew;
        }

        public short Count
        {
            get { return (short)items().Count; }
        }

        public object GetAt(short index)
        {
            return items()[index];
        }

        /// <summary>
        /// The first item of that name, or null when there is none.
        /// </summary>
        public object GetByName(string Name)
        {
            foreach (object item in items())
            {
                INamed named = item as INamed;
                if (!object.Equals(named, null) && named.Name.Equals(Name))
                {
                    return item;
                }
            }
            return null;
        }

        public object AddNew(string Name, string Type)
        {
            return addNew(Name, Type);
        }

        /// <summary>
        /// Nothing to do: the collection is read afresh on every call.
        /// </summary>
        public void Refresh()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return items().GetEnumerator();
        }
    }

    /// <summary>
    /// An item that GetByName can find.
    /// </summary>
    internal interface INamed
    {
        string Name { get; }
    }

    /// <summary>
    /// The row an object reads and writes; a text column reads as an empty string until set.
    /// </summary>
    internal sealed class Row
    {
        private readonly Repository repository;
        private readonly string table;
        private readonly string key;
        internal readonly int ID;

        internal Row(Repository repository, string table, string key, int id)
        {
            this.repository = repository;
            this.table = table;
            this.key = key;
            ID = id;
        }

        internal string Text(string column)
        {
            return Convert.ToString(repository.Scalar("select \"" + column + "\" from " + table + " where " + key + " = @p0", ID));
        }

        internal int Number(string column)
        {
            object value = repository.Scalar("select \"" + column + "\" from " + table + " where " + key + " = @p0", ID);
            return value is DBNull || object.Equals(value, null) ? 0 : Convert.ToInt32(value);
        }

        internal void Write(string column, object value)
        {
            repository.Run("update " + table + " set \"" + column + "\" = @p0 where " + key + " = @p1", value, ID);
        }
    }
}
