// Replaces EntitySpaces.Core's collections (esEntityCollection, esEntityCollection<T>): rows of
// one table loaded by LoadAll or a query, added, attached, deleted and saved in one transaction
// with their loaded children, and shown in grids through IBindingList/ITypedList. A child
// collection reached through a relation keeps its parent's filter and fills its foreign key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace EntitySpaces.Core
{
    public class esCollectionData
    {
        private readonly esConnection connection = new esConnection();
        private readonly esEntityCollection collection;

        internal esCollectionData(esEntityCollection collection)
        {
            this.collection = collection;
        }

        public esConnection Connection
        {
            get { return connection; }
        }

        public esMeta Meta
        {
            get { return collection.Meta; }
        }
    }

    /// <summary>A column that a query joined in (not one of the table's), shown as a grid field.</summary>
    internal class esExtraColumnDescriptor : PropertyDescriptor
    {
        private readonly Type componentType;

        public esExtraColumnDescriptor(string name, Type componentType)
            : base(name, null)
        {
            this.componentType = componentType;
        }

        public override Type ComponentType { get { return componentType; } }
        public override bool IsReadOnly { get { return false; } }
        public override Type PropertyType { get { return typeof(object); } }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }

        public override object GetValue(object component)
        {
            return ((esEntity)component).GetColumn(Name);
        }

        public override void SetValue(object component, object value)
        {
            ((esEntity)component).SetColumn(Name, value);
        }
    }

    /// <summary>A grid field under another name that shows one of the row's properties.</summary>
    internal class esAliasDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor inner;

        public esAliasDescriptor(string name, PropertyDescriptor inner)
            : base(name, null)
        {
            this.inner = inner;
        }

        public override Type ComponentType { get { return inner.ComponentType; } }
        public override bool IsReadOnly { get { return inner.IsReadOnly; } }
        public override Type PropertyType { get { return inner.PropertyType; } }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }

        public override object GetValue(object component)
        {
            return inner.GetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            inner.SetValue(component, value);
        }
    }

    public abstract class esEntityCollection : IBindingList, ITypedList, ICancelAddNew, IesQueryLoader
    {
        private readonly esCollectionData data;
        internal readonly List<esEntity> list = new List<esEntity>();
        internal readonly List<esEntity> deleted = new List<esEntity>();
        private esDynamicQuery query;
        private string sort;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;
        private esEntity parent;
        private string foreignKey;
        private string parentKey;

        protected esEntityCollection()
        {
            data = new esCollectionData(this);
        }

        public event ListChangedEventHandler ListChanged;

        public esCollectionData es
        {
            get { return data; }
        }

        internal abstract esMeta Meta { get; }

        internal abstract esEntity CreateEntity();

        protected abstract esDynamicQuery CreateQuery();

        internal abstract Type EntityType { get; }

        string IesQueryLoader.ConnectionName
        {
            get { return ConnectionName; }
        }

        internal string ConnectionName
        {
            get
            {
                if (!string.IsNullOrEmpty(data.Connection.Name) || parent == null)
                    return data.Connection.Name;
                return parent.es.Connection.Name;
            }
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool HasData
        {
            get { return list.Count > 0; }
        }

        public bool IsDirty
        {
            get { return deleted.Count > 0 || list.Exists(e => e.IsDirty); }
        }

        /// <summary>Sort of the loaded rows ("Column [ASC|DESC], ..."); a name the table lacks is skipped.</summary>
        public string Sort
        {
            get { return sort; }
            set
            {
                sort = value;
                sortProperty = null;
                ApplySortText();
            }
        }

        protected esDynamicQuery GetQuery()
        {
            if (query == null)
            {
                query = CreateQuery();
                query.Owner = this;
            }
            return query;
        }

        public void QueryReset()
        {
            query = null;
        }

        /// <summary>
        /// Makes this the child list of a parent row: loads filter on the foreign key and new rows
        /// get the parent's key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetParentRelation(esEntity parentEntity, string foreignKeyColumn, string parentKeyColumn)
        {
            parent = parentEntity;
            foreignKey = foreignKeyColumn;
            parentKey = parentKeyColumn;
        }

        private object ParentKeyValue
        {
            get { return parent.GetColumn(parentKey); }
        }

        public bool LoadAll()
        {
            esDynamicQuery all = CreateQuery();
            all.Owner = this;
            return Load(all);
        }

        public bool Load(esDynamicQuery loadQuery)
        {
            if (parent != null)
            {
                object key = ParentKeyValue;
                loadQuery.Where(new esComparison(new esQueryItem(loadQuery, foreignKey), "=", key));
            }
            List<esEntity> loaded = new List<esEntity>();
            string connectionName = loadQuery.ConnectionName ?? ConnectionName;
            using (DbConnection conn = esProviderFactory.Open(connectionName))
            using (DbCommand cmd = conn.CreateCommand())
            {
                loadQuery.BuildSelect(cmd);
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        esEntity entity = CreateEntity();
                        entity.Populate(reader);
                        entity.es.Connection.Name = connectionName;
                        entity.Collection = this;
                        loaded.Add(entity);
                    }
                }
            }
            // Mono's CurrencyManager keeps position -1 through a Reset that fills an empty list;
            // the first row goes in as an ItemAdded, which moves it to that row.
            if (list.Count == 0 && loaded.Count > 0)
            {
                list.Add(loaded[0]);
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, 0));
            }
            list.Clear();
            deleted.Clear();
            list.AddRange(loaded);
            ApplySortText();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            return list.Count > 0;
        }

        bool IesQueryLoader.Load(esDynamicQuery loadQuery)
        {
            return Load(loadQuery);
        }

        internal esEntity AddNewEntity()
        {
            esEntity entity = CreateEntity();
            entity.MarkAdded();
            entity.es.Connection.Name = ConnectionName;
            esColumnMetadata key = entity.PrimaryKey;
            if (key != null && (Nullable.GetUnderlyingType(key.Type) ?? key.Type) == typeof(Guid))
                entity.SetColumn(key.PropertyName, Guid.NewGuid());
            if (parent != null)
                entity.SetColumn(foreignKey, ParentKeyValue);
            entity.Collection = this;
            list.Add(entity);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, list.Count - 1));
            return entity;
        }

        internal void AttachEntityCore(esEntity entity)
        {
            if (entity.Collection != null && entity.Collection != this)
                entity.Collection.list.Remove(entity);
            entity.Collection = this;
            entity.es.Connection.Name = ConnectionName;
            if (!list.Contains(entity))
                list.Add(entity);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, list.IndexOf(entity)));
        }

        internal void OnEntityChanged(esEntity entity)
        {
            int index = list.IndexOf(entity);
            if (index >= 0)
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }

        internal void OnEntityDeleted(esEntity entity, bool neverSaved)
        {
            int index = list.IndexOf(entity);
            if (index >= 0)
                list.RemoveAt(index);
            if (neverSaved)
                entity.Collection = null;
            else if (!deleted.Contains(entity))
                deleted.Add(entity);
            if (index >= 0)
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        internal void MarkAllAsDeleted()
        {
            foreach (esEntity entity in list.ToArray())
                entity.MarkAsDeleted();
        }

        public void Save()
        {
            bool rowsAddedOrRemoved = deleted.Count > 0 || list.Exists(e => e.RowState == DataRowState.Added);
            List<Action> accepted = new List<Action>();
            using (DbConnection conn = esProviderFactory.Open(ConnectionName))
            using (DbTransaction tx = conn.BeginTransaction())
            {
                SaveCore(conn, tx, accepted);
                tx.Commit();
            }
            foreach (Action a in accepted)
                a();
            if (rowsAddedOrRemoved)
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// The access type is ignored in this stub, so every call takes the same path as Save(); in
        /// EntitySpaces it chooses between stored procedures and dynamic SQL for the save.
        /// </summary>
        public void Save(esSqlAccessType accessType)
        {
            Save();
        }

        internal void SaveCore(DbConnection conn, DbTransaction tx, List<Action> accepted)
        {
            foreach (esEntity entity in deleted.ToArray())
                entity.SaveCore(conn, tx, accepted);
            accepted.Add(deleted.Clear);
            foreach (esEntity entity in list.ToArray())
            {
                if (parent != null && entity.RowState != DataRowState.Unchanged)
                    entity.SetColumn(foreignKey, ParentKeyValue);
                entity.SaveCore(conn, tx, accepted);
            }
        }

        /// <summary>Undoes every change since the last load or save: deleted rows come back, new rows go.</summary>
        public void RejectChanges()
        {
            foreach (esEntity entity in deleted)
            {
                entity.RejectChanges();
                if (entity.RowState != DataRowState.Added)
                    list.Add(entity);
            }
            deleted.Clear();
            list.RemoveAll(e => e.RowState == DataRowState.Added);
            foreach (esEntity entity in list)
                entity.RejectChanges();
            ApplySortText();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>The loaded row whose primary key is the given value, or null.</summary>
        protected esEntity FindEntityByPrimaryKey(object key)
        {
            return list.Find(e => Equals(e.PrimaryKeyValue, key));
        }

        public IBindingList LowLevelBind()
        {
            return this;
        }

        protected void OnListChanged(ListChangedEventArgs e)
        {
            ListChangedEventHandler handler = ListChanged;
            if (handler != null)
                handler(this, e);
        }

        private void ApplySortText()
        {
            if (string.IsNullOrEmpty(sort))
                return;
            List<KeyValuePair<string, bool>> keys = new List<KeyValuePair<string, bool>>();
            foreach (string part in sort.Split(','))
            {
                string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                esColumnMetadata meta = Meta.Columns.FindByPropertyName(words[0]) ?? Meta.Columns.FindByColumnName(words[0]);
                if (meta == null)
                    continue;
                bool descending = words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                keys.Add(new KeyValuePair<string, bool>(meta.PropertyName, descending));
            }
            if (keys.Count == 0)
                return;
            StableSort((a, b) =>
            {
                foreach (KeyValuePair<string, bool> key in keys)
                {
                    int c = Comparer.Default.Compare(a.GetColumn(key.Key), b.GetColumn(key.Key));
                    if (c != 0)
                        return key.Value ? -c : c;
                }
                return 0;
            });
        }

        private void StableSort(Comparison<esEntity> comparison)
        {
            List<esEntity> copy = new List<esEntity>(list);
            List<int> order = new List<int>();
            for (int i = 0; i < copy.Count; i++)
                order.Add(i);
            order.Sort((x, y) =>
            {
                int c = comparison(copy[x], copy[y]);
                return c != 0 ? c : x.CompareTo(y);
            });
            list.Clear();
            foreach (int i in order)
                list.Add(copy[i]);
        }

        #region IBindingList, ITypedList, ICancelAddNew

        public bool AllowNew { get { return true; } }
        public bool AllowEdit { get { return true; } }
        public bool AllowRemove { get { return true; } }
        public bool SupportsChangeNotification { get { return true; } }
        public bool SupportsSearching { get { return true; } }
        public bool SupportsSorting { get { return true; } }
        public bool IsSorted { get { return sortProperty != null; } }
        public PropertyDescriptor SortProperty { get { return sortProperty; } }
        public ListSortDirection SortDirection { get { return sortDirection; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return list; } }

        object IBindingList.AddNew()
        {
            return AddNewEntity();
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            sortProperty = property;
            sortDirection = direction;
            StableSort((a, b) =>
            {
                int c = Comparer.Default.Compare(property.GetValue(a), property.GetValue(b));
                return direction == ListSortDirection.Descending ? -c : c;
            });
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public void RemoveSort()
        {
            sortProperty = null;
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return list.FindIndex(e => Equals(property.GetValue(e), key));
        }

        public void AddIndex(PropertyDescriptor property)
        {
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        public void CancelNew(int itemIndex)
        {
            if (itemIndex >= 0 && itemIndex < list.Count && list[itemIndex].RowState == DataRowState.Added)
                list[itemIndex].MarkAsDeleted();
        }

        public void EndNew(int itemIndex)
        {
        }

        object IList.this[int index]
        {
            get { return list[index]; }
            set { throw new NotSupportedException(); }
        }

        int IList.Add(object value)
        {
            AttachEntityCore((esEntity)value);
            return list.IndexOf((esEntity)value);
        }

        void IList.Insert(int index, object value)
        {
            ((IList)this).Add(value);
        }

        public void Clear()
        {
            MarkAllAsDeleted();
        }

        public bool Contains(object value)
        {
            return list.Contains(value as esEntity);
        }

        public int IndexOf(object value)
        {
            return list.IndexOf(value as esEntity);
        }

        /// <summary>Removing a row (e.g. a grid's delete) marks it deleted for the next Save.</summary>
        public void Remove(object value)
        {
            esEntity entity = value as esEntity;
            if (entity != null && list.Contains(entity))
                entity.MarkAsDeleted();
        }

        public void RemoveAt(int index)
        {
            list[index].MarkAsDeleted();
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)list).CopyTo(array, index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return Meta.Destination;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            Type type = EntityType;
            if (listAccessors != null && listAccessors.Length > 0)
                type = ElementType(listAccessors[listAccessors.Length - 1].PropertyType) ?? type;
            List<PropertyDescriptor> result = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(type, new Attribute[] { BrowsableAttribute.Yes }))
                result.Add(p);
            if (type == EntityType)
            {
                foreach (esColumnMetadata column in Meta.Columns)
                {
                    if (!result.Exists(p => p.Name == column.PropertyName))
                        result.Add(new esExtraColumnDescriptor(column.PropertyName, type));
                }
            }
            esEntityCollection fieldsOwner = this;
            if (type != EntityType)
            {
                Type listType = listAccessors[listAccessors.Length - 1].PropertyType;
                fieldsOwner = listType.IsAbstract ? null : Activator.CreateInstance(listType) as esEntityCollection;
            }
            if (fieldsOwner != null)
            {
                PropertyDescriptorCollection own = TypeDescriptor.GetProperties(type);
                foreach (KeyValuePair<string, string> field in fieldsOwner.GetGridFields())
                {
                    if (result.Exists(p => p.Name == field.Key))
                        continue;
                    PropertyDescriptor shown = field.Value == null ? null : own[field.Value];
                    result.Add(shown == null ? (PropertyDescriptor)new esExtraColumnDescriptor(field.Key, type) : new esAliasDescriptor(field.Key, shown));
                }
            }
            if (type == EntityType)
            {
                foreach (esEntity entity in list)
                {
                    foreach (string name in entity.ExtraColumns)
                    {
                        if (!result.Exists(p => p.Name == name))
                            result.Add(new esExtraColumnDescriptor(name, type));
                    }
                }
            }
            return new PropertyDescriptorCollection(result.ToArray());
        }

        /// <summary>
        /// Fields that a grid names besides the table's columns: each name with the property it
        /// shows, or with null for a value kept with the row only (not saved).
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<string, string>> GetGridFields()
        {
            yield break;
        }

        private static Type ElementType(Type collectionType)
        {
            for (Type t = collectionType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(esEntityCollection<>))
                    return t.GetGenericArguments()[0];
            }
            return null;
        }

        #endregion
    }

    public abstract class esEntityCollection<T> : esEntityCollection, IEnumerable<T> where T : esEntity, new()
    {
        public T this[int index]
        {
            get { return (T)list[index]; }
        }

        internal override Type EntityType
        {
            get { return typeof(T); }
        }

        internal override esEntity CreateEntity()
        {
            return new T();
        }

        internal override esMeta Meta
        {
            get { return new T().Meta; }
        }

        public T AddNew()
        {
            return (T)AddNewEntity();
        }

        /// <summary>Takes a row (e.g. one loaded from another connection) into this collection.</summary>
        public T AttachEntity(T entity)
        {
            AttachEntityCore(entity);
            return entity;
        }

        public T DetachEntity(T entity)
        {
            list.Remove(entity);
            entity.Collection = null;
            return entity;
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (esEntity e in list.ToArray())
                yield return (T)e;
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
