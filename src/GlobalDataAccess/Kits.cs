// Generated-style data classes for the Kits table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Kits : esKits
    {
    }

    public partial class KitsCollection : esKitsCollection
    {
    }

    public partial class KitsQuery : esKitsQuery
    {
        public KitsQuery()
        {
        }

        public KitsQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esKits : esEntity
    {
        protected override esMeta GetMeta()
        {
            return KitsMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new KitsQuery();
        }

        /// <summary>
        /// Nullable, so check HasValue before passing it to FindByPrimaryKey.
        /// </summary>
        public virtual System.Guid? KitGUID
        {
            get { return GetValue<System.Guid?>(KitsMetadata.ColumnNames.KitGUID); }
            set { SetValue(KitsMetadata.ColumnNames.KitGUID, value); }
        }
    }

    public abstract partial class esKitsCollection : esEntityCollection<Kits>
    {
        public KitsQuery Query
        {
            // The cast holds only while the query is a KitsQuery, as CreateQuery returns.
            get { return (KitsQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new KitsQuery();
        }

        public Kits FindByPrimaryKey(Guid kitGUID)
        {
            return (Kits)FindEntityByPrimaryKey(kitGUID);
        }
    }

    public abstract partial class esKitsQuery : esDynamicQuery
    {
        protected esKitsQuery()
        {
        }

        protected esKitsQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return KitsMetadata.Meta;
        }

        public esQueryItem KitGUID
        {
            get { return Item(KitsMetadata.ColumnNames.KitGUID); }
        }
    }

    public partial class KitsMetadata
    {
        /// <summary>
        /// One metadata instance for the Kits table, returned by both esKits and esKitsQuery. It
        /// lists KitGUID alone, so a new column needs a constant, an entry here, and properties on
        /// the entity and the query.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Kits", CreateColumns());

        public class ColumnNames
        {
            public const string KitGUID = "KitGUID";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // Ordinal 0 with true marks KitGUID, the column FindByPrimaryKey looks up.
            columns.Add(new esColumnMetadata(ColumnNames.KitGUID, 0, typeof(System.Guid?), true));
            return columns;
        }
    }
}
