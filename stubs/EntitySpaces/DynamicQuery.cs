// Replaces EntitySpaces.DynamicQuery: query items, comparisons, joins and order-by items that a
// generated query class builds, and the SQL they turn into. Values always travel as parameters.
// An order-by name that the query's table lacks is skipped.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using EntitySpaces.Interfaces;

namespace EntitySpaces.DynamicQuery
{
    public class esConnection
    {
        public string Name { get; set; }
    }

    public class esDynamicQueryData
    {
        private readonly esConnection connection = new esConnection();

        public esDynamicQueryData()
        {
            DefaultConjunction = esConjunction.And;
        }

        public esConnection Connection
        {
            get { return connection; }
        }

        public esConjunction DefaultConjunction { get; set; }
        public bool CountAll { get; set; }
        public bool Distinct { get; set; }
    }

    public class esOrderByItem
    {
        internal esOrderByItem(esQueryItem item, esOrderByDirection direction)
        {
            Item = item;
            Direction = direction;
        }

        internal esQueryItem Item { get; private set; }
        internal esOrderByDirection Direction { get; private set; }
    }

    /// <summary>
    /// One condition (column, operator, value or other column), or a group of conditions
    /// joined by And or Or.
    /// </summary>
    public class esComparison
    {
        private readonly esQueryItem item;
        private readonly string op;
        private readonly object value;
        private readonly esConjunction conjunction;
        private readonly List<esComparison> group;

        internal esComparison(esQueryItem item, string op, object value)
        {
            this.item = item;
            this.op = op;
            this.value = value;
        }

        internal esComparison(esConjunction conjunction, List<esComparison> group)
        {
            this.conjunction = conjunction;
            this.group = group;
        }

        public static esComparison operator &(esComparison left, esComparison right)
        {
            return new esComparison(esConjunction.And, new List<esComparison> { left, right });
        }

        public static esComparison operator |(esComparison left, esComparison right)
        {
            return new esComparison(esConjunction.Or, new List<esComparison> { left, right });
        }

        internal string ToSql(esSqlBuilder sql)
        {
            if (group != null)
            {
                List<string> parts = new List<string>();
                foreach (esComparison c in group)
                    parts.Add(c.ToSql(sql));
                return "(" + string.Join(conjunction == esConjunction.Or ? " OR " : " AND ", parts.ToArray()) + ")";
            }
            string left = sql.Column(item);
            esQueryItem other = value as esQueryItem;
            if (!ReferenceEquals(other, null))
                return left + " " + op + " " + sql.Column(other);
            if (value == null || value is DBNull)
            {
                if (op == "=")
                    return left + " IS NULL";
                if (op == "<>")
                    return left + " IS NOT NULL";
            }
            return left + " " + op + " " + sql.Parameter(value);
        }
    }

    public class esQueryItem
    {
        internal esQueryItem(esDynamicQuery query, string column)
        {
            Query = query;
            Column = column;
        }

        internal esDynamicQuery Query { get; private set; }
        internal string Column { get; private set; }

        public esOrderByItem Ascending
        {
            get { return new esOrderByItem(this, esOrderByDirection.Ascending); }
        }

        public esOrderByItem Descending
        {
            get { return new esOrderByItem(this, esOrderByDirection.Descending); }
        }

        public esComparison Like(string value)
        {
            return new esComparison(this, "LIKE", value);
        }

        public esComparison Equal(object value)
        {
            return new esComparison(this, "=", value);
        }

        public esComparison NotEqual(object value)
        {
            return new esComparison(this, "<>", value);
        }

        public esComparison IsNull()
        {
            return new esComparison(this, "=", null);
        }

        public esComparison IsNotNull()
        {
            return new esComparison(this, "<>", null);
        }

        public static esComparison operator ==(esQueryItem item, esQueryItem other) { return new esComparison(item, "=", other); }
        public static esComparison operator !=(esQueryItem item, esQueryItem other) { return new esComparison(item, "<>", other); }
        public static esComparison operator ==(esQueryItem item, object value) { return new esComparison(item, "=", value); }
        public static esComparison operator !=(esQueryItem item, object value) { return new esComparison(item, "<>", value); }
        public static esComparison operator ==(esQueryItem item, string value) { return new esComparison(item, "=", value); }
        public static esComparison operator !=(esQueryItem item, string value) { return new esComparison(item, "<>", value); }
        public static esComparison operator ==(esQueryItem item, Guid value) { return new esComparison(item, "=", value); }
        public static esComparison operator !=(esQueryItem item, Guid value) { return new esComparison(item, "<>", value); }
        public static esComparison operator ==(esQueryItem item, int value) { return new esComparison(item, "=", value); }
        public static esComparison operator !=(esQueryItem item, int value) { return new esComparison(item, "<>", value); }
        public static esComparison operator >(esQueryItem item, object value) { return new esComparison(item, ">", value); }
        public static esComparison operator <(esQueryItem item, object value) { return new esComparison(item, "<", value); }
        public static esComparison operator >=(esQueryItem item, object value) { return new esComparison(item, ">=", value); }
        public static esComparison operator <=(esQueryItem item, object value) { return new esComparison(item, "<=", value); }

        /// <summary>The column's name, as a grid field name.</summary>
        public static implicit operator string(esQueryItem item)
        {
            return ReferenceEquals(item, null) ? null : item.Column;
        }

        public override string ToString()
        {
            return Column;
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return Column == null ? 0 : Column.GetHashCode();
        }
    }

    public class esJoinItem
    {
        private readonly esDynamicQuery owner;
        private readonly esDynamicQuery joined;
        private readonly string kind;
        internal esComparison Condition;

        internal esJoinItem(esDynamicQuery owner, esDynamicQuery joined, string kind)
        {
            this.owner = owner;
            this.joined = joined;
            this.kind = kind;
        }

        internal esDynamicQuery Joined
        {
            get { return joined; }
        }

        internal string Kind
        {
            get { return kind; }
        }

        public esDynamicQuery On(params object[] items)
        {
            List<esComparison> list = new List<esComparison>();
            esDynamicQuery.Flatten(items, list);
            Condition = list.Count == 1 ? list[0] : new esComparison(esConjunction.And, list);
            return owner;
        }
    }

    /// <summary>Collects SQL text and its parameters for one command.</summary>
    internal class esSqlBuilder
    {
        private readonly DbCommand command;

        public esSqlBuilder(DbCommand command)
        {
            this.command = command;
        }

        public string Column(esQueryItem item)
        {
            // Names are always quoted with square brackets, as SQL Server expects, whatever
            // provider the connection uses; EntitySpaces builds its SQL through a separate
            // provider for each database.
            return "[" + item.Query.Alias + "].[" + item.Column + "]";
        }

        public string Parameter(object value)
        {
            DbParameter p = command.CreateParameter();
            p.ParameterName = "@p" + command.Parameters.Count;
            p.Value = value ?? DBNull.Value;
            command.Parameters.Add(p);
            return p.ParameterName;
        }
    }

    /// <summary>Something a query's Load fills: the collection that owns the query.</summary>
    public interface IesQueryLoader
    {
        bool Load(esDynamicQuery query);
        string ConnectionName { get; }
    }

    public abstract class esDynamicQuery
    {
        private readonly esDynamicQueryData data = new esDynamicQueryData();
        private readonly string alias;
        private readonly List<esComparison> wheres = new List<esComparison>();
        private readonly List<object> selects = new List<object>();
        private readonly List<esJoinItem> joins = new List<esJoinItem>();
        private readonly List<esOrderByItem> orderBys = new List<esOrderByItem>();

        protected esDynamicQuery()
        {
        }

        protected esDynamicQuery(string joinAlias)
        {
            alias = joinAlias;
        }

        public esDynamicQueryData es
        {
            get { return data; }
        }

        /// <summary>The table this query reads, from the generated class.</summary>
        protected abstract esMeta GetMeta();

        internal esMeta Meta
        {
            get { return GetMeta(); }
        }

        internal IesQueryLoader Owner { get; set; }

        internal string Alias
        {
            get { return string.IsNullOrEmpty(alias) ? Meta.Destination : alias; }
        }

        internal string ConnectionName
        {
            get
            {
                if (!string.IsNullOrEmpty(data.Connection.Name))
                    return data.Connection.Name;
                return Owner == null ? null : Owner.ConnectionName;
            }
        }

        protected esQueryItem Item(string column)
        {
            return new esQueryItem(this, column);
        }

        internal static void Flatten(object[] items, List<esComparison> into)
        {
            if (items == null)
                return;
            foreach (object o in items)
            {
                if (o is esComparison)
                    into.Add((esComparison)o);
                else if (o is object[])
                    Flatten((object[])o, into);
                else if (o != null)
                    throw new ArgumentException("Not a query condition: " + o);
            }
        }

        public esDynamicQuery Where(params object[] items)
        {
            Flatten(items, wheres);
            return this;
        }

        public esDynamicQuery Select(params object[] items)
        {
            foreach (object o in items)
            {
                if (!(o is esQueryItem) && !(o is esDynamicQuery))
                    throw new ArgumentException("Not a column or query: " + o);
                selects.Add(o);
            }
            return this;
        }

        public esJoinItem LeftJoin(esDynamicQuery query)
        {
            esJoinItem join = new esJoinItem(this, query, "LEFT JOIN");
            joins.Add(join);
            return join;
        }

        public esJoinItem InnerJoin(esDynamicQuery query)
        {
            esJoinItem join = new esJoinItem(this, query, "INNER JOIN");
            joins.Add(join);
            return join;
        }

        public esDynamicQuery OrderBy(params esOrderByItem[] items)
        {
            orderBys.AddRange(items);
            return this;
        }

        /// <summary>Orders by a column named in text; a name the table lacks is skipped.</summary>
        public esDynamicQuery OrderBy(string column, esOrderByDirection direction)
        {
            esColumnMetadata meta = Meta.Columns.FindByPropertyName(column) ?? Meta.Columns.FindByColumnName(column);
            if (meta != null)
                orderBys.Add(new esOrderByItem(Item(meta.Name), direction));
            return this;
        }

        public bool Load()
        {
            if (Owner == null)
                throw new InvalidOperationException("This query belongs to no collection; pass it to a collection's Load.");
            return Owner.Load(this);
        }

        public object ExecuteScalar()
        {
            using (DbConnection conn = esProviderFactory.Open(ConnectionName))
            using (DbCommand cmd = conn.CreateCommand())
            {
                BuildSelect(cmd);
                return cmd.ExecuteScalar();
            }
        }

        internal void BuildSelect(DbCommand cmd)
        {
            esSqlBuilder sql = new esSqlBuilder(cmd);
            StringBuilder text = new StringBuilder("SELECT ");
            if (data.CountAll)
            {
                text.Append("COUNT(*)");
            }
            else
            {
                if (data.Distinct)
                    text.Append("DISTINCT ");
                if (selects.Count == 0)
                {
                    text.Append("[" + Alias + "].*");
                }
                else
                {
                    for (int i = 0; i < selects.Count; i++)
                    {
                        if (i > 0)
                            text.Append(", ");
                        esQueryItem item = selects[i] as esQueryItem;
                        if (!ReferenceEquals(item, null))
                            text.Append(sql.Column(item) + " AS [" + item.Column + "]");
                        else
                            text.Append("[" + ((esDynamicQuery)selects[i]).Alias + "].*");
                    }
                }
            }
            text.Append(" FROM [" + Meta.Destination + "] [" + Alias + "]");
            foreach (esJoinItem join in joins)
            {
                text.Append(" " + join.Kind + " [" + join.Joined.Meta.Destination + "] [" + join.Joined.Alias + "]");
                if (join.Condition != null)
                    text.Append(" ON " + join.Condition.ToSql(sql));
            }
            if (wheres.Count > 0)
            {
                List<string> parts = new List<string>();
                foreach (esComparison c in wheres)
                    parts.Add(c.ToSql(sql));
                text.Append(" WHERE " + string.Join(data.DefaultConjunction == esConjunction.Or ? " OR " : " AND ", parts.ToArray()));
            }
            if (!data.CountAll && orderBys.Count > 0)
            {
                text.Append(" ORDER BY ");
                for (int i = 0; i < orderBys.Count; i++)
                {
                    if (i > 0)
                        text.Append(", ");
                    text.Append(sql.Column(orderBys[i].Item) + (orderBys[i].Direction == esOrderByDirection.Descending ? " DESC" : " ASC"));
                }
            }
            cmd.CommandText = text.ToString();
        }
    }
}
