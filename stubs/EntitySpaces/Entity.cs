// Replaces EntitySpaces.Core's entity base (esEntity): one table row with its column values,
// row state (added, modified, deleted), dynamic column access by property name, lazy relations
// through the generated classes, and insert/update/delete statements with parameters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace EntitySpaces.Core
{
    public class esEntityData
    {
        private readonly esEntity entity;
        private readonly esConnection connection = new esConnection();

        internal esEntityData(esEntity entity)
        {
            this.entity = entity;
        }

        public esMeta Meta
        {
            get { return entity.Meta; }
        }

        public esConnection Connection
        {
            get { return connection; }
        }

        public DataRowState RowState
        {
            get { return entity.RowState; }
        }

        public bool IsAdded
        {
            get { return entity.RowState == DataRowState.Added; }
        }

        public bool IsModified
        {
            get { return entity.RowState == DataRowState.Modified; }
        }

        public bool IsDeleted
        {
            get { return entity.RowState == DataRowState.Deleted; }
        }
    }

    internal static class esConvert
    {
        /// <summary>Turns a value read from a provider (or given by a caller) into the column's type.</summary>
        public static object To(object value, Type type)
        {
            if (value == null || value is DBNull)
                return null;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return value;
            if (target == typeof(Guid))
            {
                if (value is byte[])
                    return new Guid((byte[])value);
                string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                return text.Length == 0 ? (object)null : new Guid(text);
            }
            if (target == typeof(string))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (target == typeof(bool) && value is string)
            {
                string text = ((string)value).Trim();
                long number;
                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    return number != 0;
                return bool.Parse(text);
            }
            if (target == typeof(DateTime) && value is string)
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            if (target == typeof(byte[]))
                return value;
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Describes rows to data binding: a bound control that is emptied hands the row DBNull,
    /// which is stored as null.
    /// </summary>
    internal sealed class esEntityTypeDescriptionProvider : TypeDescriptionProvider
    {
        public esEntityTypeDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new esEntityTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
        }

        private sealed class esEntityTypeDescriptor : CustomTypeDescriptor
        {
            public esEntityTypeDescriptor(ICustomTypeDescriptor parent)
                : base(parent)
            {
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return Wrap(base.GetProperties());
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return Wrap(base.GetProperties(attributes));
            }

            private static PropertyDescriptorCollection Wrap(PropertyDescriptorCollection properties)
            {
                PropertyDescriptor[] wrapped = new PropertyDescriptor[properties.Count];
                for (int i = 0; i < properties.Count; i++)
                    wrapped[i] = new esNullValueDescriptor(properties[i]);
                return new PropertyDescriptorCollection(wrapped, true);
            }
        }

        private sealed class esNullValueDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor inner;

            public esNullValueDescriptor(PropertyDescriptor inner)
                : base(inner)
            {
                this.inner = inner;
            }

            public override Type ComponentType { get { return inner.ComponentType; } }
            public override bool IsReadOnly { get { return inner.IsReadOnly; } }
            public override Type PropertyType { get { return inner.PropertyType; } }
            public override bool CanResetValue(object component) { return inner.CanResetValue(component); }
            public override void ResetValue(object component) { inner.ResetValue(component); }
            public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(component); }
            public override bool SupportsChangeEvents { get { return inner.SupportsChangeEvents; } }

            public override object GetValue(object component)
            {
                return inner.GetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                inner.SetValue(component, value is DBNull ? null : value);
            }

            public override void AddValueChanged(object component, EventHandler handler)
            {
                inner.AddValueChanged(component, handler);
            }

            public override void RemoveValueChanged(object component, EventHandler handler)
            {
                inner.RemoveValueChanged(component, handler);
            }
        }
    }

    [TypeDescriptionProvider(typeof(esEntityTypeDescriptionProvider))]
    public abstract class esEntity : INotifyPropertyChanged, IEditableObject
    {
        private readonly esEntityData data;
        private Dictionary<string, object> current = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, object> original;
        private Dictionary<string, object> editCopy;
        private readonly Dictionary<string, object> extra = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private DataRowState rowState = DataRowState.Added;
        private DataRowState deletedFrom;

        protected esEntity()
        {
            data = new esEntityData(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public esEntityData es
        {
            get { return data; }
        }

        /// <summary>The table's metadata, from the generated class.</summary>
        protected abstract esMeta GetMeta();

        internal esMeta Meta
        {
            get { return GetMeta(); }
        }

        [Browsable(false)]
        public esEntityCollection Collection { get; internal set; }

        internal DataRowState RowState
        {
            get { return rowState; }
        }

        [Browsable(false)]
        public bool IsDirty
        {
            get { return rowState == DataRowState.Added || rowState == DataRowState.Modified || rowState == DataRowState.Deleted; }
        }

        internal IEnumerable<string> ExtraColumns
        {
            get { return extra.Keys; }
        }

        internal esColumnMetadata PrimaryKey
        {
            get
            {
                List<esColumnMetadata> keys = Meta.Columns.PrimaryKeys;
                return keys.Count == 1 ? keys[0] : null;
            }
        }

        internal object PrimaryKeyValue
        {
            get { return PrimaryKey == null ? null : GetValue(PrimaryKey.Name); }
        }

        protected T GetValue<T>(string column)
        {
            object value;
            current.TryGetValue(column, out value);
            return value == null ? default(T) : (T)value;
        }

        private object GetValue(string column)
        {
            object value;
            current.TryGetValue(column, out value);
            return value;
        }

        protected void SetValue(string column, object value)
        {
            esColumnMetadata meta = Meta.Columns.FindByColumnName(column);
            value = esConvert.To(value, meta.Type);
            object old = GetValue(meta.Name);
            if (Equals(old, value))
                return;
            current[meta.Name] = value;
            if (rowState == DataRowState.Unchanged)
                rowState = DataRowState.Modified;
            OnPropertyChanged(meta.PropertyName);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
            if (Collection != null)
                Collection.OnEntityChanged(this);
        }

        /// <summary>A column's value by property name; a column joined in by a query is found too.</summary>
        public object GetColumn(string propertyName)
        {
            esColumnMetadata meta = Meta.Columns.FindByPropertyName(propertyName);
            if (meta != null)
                return GetValue(meta.Name);
            object value;
            extra.TryGetValue(propertyName, out value);
            return value;
        }

        public void SetColumn(string propertyName, object value)
        {
            esColumnMetadata meta = Meta.Columns.FindByPropertyName(propertyName);
            if (meta != null)
            {
                SetValue(meta.Name, value);
            }
            else
            {
                extra[propertyName] = value is DBNull ? null : value;
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>Fills the row from a reader; columns not in the table are kept as extra columns.</summary>
        internal void Populate(DbDataReader reader)
        {
            current = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                esColumnMetadata meta = Meta.Columns.FindByColumnName(name);
                if (meta == null)
                {
                    if (!extra.ContainsKey(name))
                        extra[name] = value;
                }
                else if (!current.ContainsKey(meta.Name))
                {
                    current[meta.Name] = esConvert.To(value, meta.Type);
                }
            }
            AcceptChanges();
        }

        internal void AcceptChanges()
        {
            original = new Dictionary<string, object>(current, StringComparer.OrdinalIgnoreCase);
            rowState = DataRowState.Unchanged;
            editCopy = null;
        }

        internal void MarkAdded()
        {
            rowState = DataRowState.Added;
        }

        public void MarkAllColumnsAsDirty(DataRowState state)
        {
            rowState = state;
        }

        /// <summary>Marks the row for deletion at the next Save; a row never saved is just dropped.</summary>
        public void MarkAsDeleted()
        {
            if (rowState == DataRowState.Deleted)
                return;
            deletedFrom = rowState;
            rowState = DataRowState.Deleted;
            if (Collection != null)
                Collection.OnEntityDeleted(this, deletedFrom == DataRowState.Added);
        }

        public void RejectChanges()
        {
            if (rowState == DataRowState.Deleted)
                rowState = deletedFrom;
            if (rowState == DataRowState.Added)
                return;
            if (original != null)
                current = new Dictionary<string, object>(original, StringComparer.OrdinalIgnoreCase);
            rowState = DataRowState.Unchanged;
            editCopy = null;
            OnPropertyChanged(string.Empty);
        }

        public void BeginEdit()
        {
            if (editCopy == null)
                editCopy = new Dictionary<string, object>(current, StringComparer.OrdinalIgnoreCase);
        }

        public void EndEdit()
        {
            editCopy = null;
        }

        public void CancelEdit()
        {
            if (editCopy != null)
            {
                bool changed = false;
                foreach (KeyValuePair<string, object> pair in editCopy)
                    changed |= !Equals(GetValue(pair.Key), pair.Value);
                current = editCopy;
                editCopy = null;
                if (changed)
                    OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>Loads this row by its key on its connection; false when there is none.</summary>
        public bool LoadByPrimaryKey(Guid key)
        {
            esDynamicQuery query = CreateQuery();
            query.es.Connection.Name = es.Connection.Name;
            query.Where(new esComparison(new esQueryItem(query, PrimaryKey.Name), "=", key));
            using (DbConnection conn = esProviderFactory.Open(query.ConnectionName))
            using (DbCommand cmd = conn.CreateCommand())
            {
                query.BuildSelect(cmd);
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                        return false;
                    Populate(reader);
                    return true;
                }
            }
        }

        /// <summary>Saves this row (and its loaded children) on its own connection.</summary>
        public void Save()
        {
            if (Collection != null)
            {
                Collection.Save();
                return;
            }
            List<Action> accepted = new List<Action>();
            using (DbConnection conn = esProviderFactory.Open(es.Connection.Name))
            using (DbTransaction tx = conn.BeginTransaction())
            {
                SaveCore(conn, tx, accepted);
                tx.Commit();
            }
            foreach (Action a in accepted)
                a();
        }

        /// <summary>The query class of this table, from the generated class.</summary>
        protected abstract esDynamicQuery CreateQuery();

        /// <summary>
        /// The child collections of this row. With load true every relation is loaded (for a
        /// delete); otherwise only those already loaded are given (for a save).
        /// </summary>
        protected virtual IEnumerable<esEntityCollection> GetChildCollections(bool load)
        {
            yield break;
        }

        internal void SaveCore(DbConnection conn, DbTransaction tx, List<Action> accepted)
        {
            switch (rowState)
            {
                case DataRowState.Deleted:
                    foreach (esEntityCollection children in GetChildCollections(true))
                    {
                        children.MarkAllAsDeleted();
                        children.SaveCore(conn, tx, accepted);
                    }
                    if (deletedFrom != DataRowState.Added)
                        Execute(conn, tx, BuildDelete);
                    accepted.Add(() => { rowState = DataRowState.Detached; });
                    return;
                case DataRowState.Added:
                    esColumnMetadata key = PrimaryKey;
                    if (key != null && GetValue(key.Name) == null && (Nullable.GetUnderlyingType(key.Type) ?? key.Type) == typeof(Guid))
                        current[key.Name] = Guid.NewGuid();
                    Execute(conn, tx, BuildInsert);
                    accepted.Add(AcceptChanges);
                    break;
                case DataRowState.Modified:
                    Execute(conn, tx, BuildUpdate);
                    accepted.Add(AcceptChanges);
                    break;
            }
            foreach (esEntityCollection children in GetChildCollections(false))
                children.SaveCore(conn, tx, accepted);
        }

        private static void Execute(DbConnection conn, DbTransaction tx, Action<DbCommand> build)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = tx;
                build(cmd);
                cmd.ExecuteNonQuery();
            }
        }

        private static string AddParameter(DbCommand cmd, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = "@p" + cmd.Parameters.Count;
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
            return p.ParameterName;
        }

        private void BuildInsert(DbCommand cmd)
        {
            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();
            // Every column of the table goes into the insert, unlike EntitySpaces, which leaves
            // out auto-increment and computed columns.
            foreach (esColumnMetadata c in Meta.Columns)
            {
                if (names.Length > 0)
                {
                    names.Append(", ");
                    values.Append(", ");
                }
                names.Append("[" + c.Name + "]");
                values.Append(AddParameter(cmd, GetValue(c.Name)));
            }
            cmd.CommandText = "INSERT INTO [" + Meta.Destination + "] (" + names + ") VALUES (" + values + ")";
        }

        private void BuildUpdate(DbCommand cmd)
        {
            StringBuilder sets = new StringBuilder();
            // Every column outside the key is written, changed or not, unlike EntitySpaces, which
            // updates only the columns it has marked as modified.
            foreach (esColumnMetadata c in Meta.Columns)
            {
                if (c.IsInPrimaryKey)
                    continue;
                if (sets.Length > 0)
                    sets.Append(", ");
                sets.Append("[" + c.Name + "] = " + AddParameter(cmd, GetValue(c.Name)));
            }
            cmd.CommandText = "UPDATE [" + Meta.Destination + "] SET " + sets + " WHERE " + KeyCondition(cmd);
        }

        private void BuildDelete(DbCommand cmd)
        {
            cmd.CommandText = "DELETE FROM [" + Meta.Destination + "] WHERE " + KeyCondition(cmd);
        }

        private string KeyCondition(DbCommand cmd)
        {
            List<string> parts = new List<string>();
            foreach (esColumnMetadata c in Meta.Columns.PrimaryKeys)
            {
                object value;
                if (original == null || !original.TryGetValue(c.Name, out value))
                    value = GetValue(c.Name);
                parts.Add("[" + c.Name + "] = " + AddParameter(cmd, value));
            }
            if (parts.Count == 0)
                throw new InvalidOperationException("Table " + Meta.Destination + " has no primary key.");
            return string.Join(" AND ", parts.ToArray());
        }
    }
}
