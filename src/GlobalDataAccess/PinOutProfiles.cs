// Generated-style data classes for the PinOutProfiles table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class PinOutProfiles : esPinOutProfiles
    {
    }

    public partial class PinOutProfilesCollection : esPinOutProfilesCollection
    {
    }

    public partial class PinOutProfilesQuery : esPinOutProfilesQuery
    {
        public PinOutProfilesQuery()
        {
        }

        public PinOutProfilesQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esPinOutProfiles : esEntity
    {
        protected override esMeta GetMeta()
        {
            return PinOutProfilesMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new PinOutProfilesQuery();
        }

        /// <summary>
        /// Nullable, so check HasValue before passing it to FindByPrimaryKey.
        /// </summary>
        public virtual System.Guid? PinOutProfileGUID
        {
            get { return GetValue<System.Guid?>(PinOutProfilesMetadata.ColumnNames.PinOutProfileGUID); }
            set { SetValue(PinOutProfilesMetadata.ColumnNames.PinOutProfileGUID, value); }
        }
    }

    public abstract partial class esPinOutProfilesCollection : esEntityCollection<PinOutProfiles>
    {
        public PinOutProfilesQuery Query
        {
            // The cast holds only while the query is a PinOutProfilesQuery, as CreateQuery
            // returns.
            get { return (PinOutProfilesQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new PinOutProfilesQuery();
        }

        public PinOutProfiles FindByPrimaryKey(Guid pinOutProfileGUID)
        {
            return (PinOutProfiles)FindEntityByPrimaryKey(pinOutProfileGUID);
        }
    }

    public abstract partial class esPinOutProfilesQuery : esDynamicQuery
    {
        protected esPinOutProfilesQuery()
        {
        }

        protected esPinOutProfilesQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return PinOutProfilesMetadata.Meta;
        }

        public esQueryItem PinOutProfileGUID
        {
            get { return Item(PinOutProfilesMetadata.ColumnNames.PinOutProfileGUID); }
        }
    }

    public partial class PinOutProfilesMetadata
    {
        /// <summary>
        /// One metadata instance for the PinOutProfiles table, returned by both esPinOutProfiles
        /// and esPinOutProfilesQuery. It lists PinOutProfileGUID alone, so a new column needs a
        /// constant, an entry here, and properties on the entity and the query.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("PinOutProfiles", CreateColumns());

        public class ColumnNames
        {
            public const string PinOutProfileGUID = "PinOutProfileGUID";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // Ordinal 0 with true marks PinOutProfileGUID, the column FindByPrimaryKey looks up.
            columns.Add(new esColumnMetadata(ColumnNames.PinOutProfileGUID, 0, typeof(System.Guid?), true));
            return columns;
        }
    }
}
