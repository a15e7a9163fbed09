// Generated-style data classes for the CableTypes table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class CableTypes : esCableTypes
    {
    }

    public partial class CableTypesCollection : esCableTypesCollection
    {
    }

    public partial class CableTypesQuery : esCableTypesQuery
    {
        public CableTypesQuery()
        {
        }

        public CableTypesQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esCableTypes : esEntity
    {
        protected override esMeta GetMeta()
        {
            return CableTypesMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new CableTypesQuery();
        }

        /// <summary>
        /// GetValue and SetValue address the column by this name string, which must match the name
        /// declared in CableTypesMetadata.
        /// </summary>
        public virtual System.Guid? CableTypeGUID
        {
            get { return GetValue<System.Guid?>(CableTypesMetadata.ColumnNames.CableTypeGUID); }
            set { SetValue(CableTypesMetadata.ColumnNames.CableTypeGUID, value); }
        }
    }

    public abstract partial class esCableTypesCollection : esEntityCollection<CableTypes>
    {
        public CableTypesQuery Query
        {
            // The cast holds only because CreateQuery returns a CableTypesQuery; change the two
            // together.
            get { return (CableTypesQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new CableTypesQuery();
        }

        public CableTypes FindByPrimaryKey(Guid cableTypeGUID)
        {
            // The Guid parameter matches CableTypeGUID, the only column declared for this table.
            return (CableTypes)FindEntityByPrimaryKey(cableTypeGUID);
        }
    }

    public abstract partial class esCableTypesQuery : esDynamicQuery
    {
        protected esCableTypesQuery()
        {
        }

        protected esCableTypesQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return CableTypesMetadata.Meta;
        }

        public esQueryItem CableTypeGUID
        {
            get { return Item(CableTypesMetadata.ColumnNames.CableTypeGUID); }
        }
    }

    public partial class CableTypesMetadata
    {
        /// <summary>
        /// A static initializer builds this once. CreateColumns must not read Meta, which is still
        /// null while it runs.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("CableTypes", CreateColumns());

        public class ColumnNames
        {
            public const string CableTypeGUID = "CableTypeGUID";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // The ordinal is 0 because ordinals follow Add order, and this is the table's only
            // column.
            columns.Add(new esColumnMetadata(ColumnNames.CableTypeGUID, 0, typeof(System.Guid?), true));
            return columns;
        }
    }
}
