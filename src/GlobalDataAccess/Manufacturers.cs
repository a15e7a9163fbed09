// Generated-style data classes for the Manufacturers table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Manufacturers : esManufacturers
    {
    }

    public partial class ManufacturersCollection : esManufacturersCollection
    {
    }

    public partial class ManufacturersQuery : esManufacturersQuery
    {
        public ManufacturersQuery()
        {
        }

        public ManufacturersQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esManufacturers : esEntity
    {
        protected override esMeta GetMeta()
        {
            return ManufacturersMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new ManufacturersQuery();
        }

        /// <summary>
        /// Nullable, so an entity may hold no key. Check HasValue before passing it to
        /// FindByPrimaryKey, which takes a plain Guid.
        /// </summary>
        public virtual System.Guid? ManuGUID
        {
            get { return GetValue<System.Guid?>(ManufacturersMetadata.ColumnNames.ManuGUID); }
            set { SetValue(ManufacturersMetadata.ColumnNames.ManuGUID, value); }
        }

        public virtual System.String ManufacturerName
        {
            get { return GetValue<System.String>(ManufacturersMetadata.ColumnNames.ManufacturerName); }
            set { SetValue(ManufacturersMetadata.ColumnNames.ManufacturerName, value); }
        }

        public virtual System.String ManufacturerID
        {
            get { return GetValue<System.String>(ManufacturersMetadata.ColumnNames.ManufacturerID); }
            set { SetValue(ManufacturersMetadata.ColumnNames.ManufacturerID, value); }
        }
    }

    public abstract partial class esManufacturersCollection : esEntityCollection<Manufacturers>
    {
        public ManufacturersQuery Query
        {
            // The cast holds only while the collection's query is the ManufacturersQuery that
            // CreateQuery builds. Another type would throw InvalidCastException.
            get { return (ManufacturersQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new ManufacturersQuery();
        }

        public Manufacturers FindByPrimaryKey(Guid manuGUID)
        {
            // A null result passes through the cast as null.
            return (Manufacturers)FindEntityByPrimaryKey(manuGUID);
        }
    }

    public abstract partial class esManufacturersQuery : esDynamicQuery
    {
        protected esManufacturersQuery()
        {
        }

        protected esManufacturersQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return ManufacturersMetadata.Meta;
        }

        public esQueryItem ManuGUID
        {
            get { return Item(ManufacturersMetadata.ColumnNames.ManuGUID); }
        }

        public esQueryItem ManufacturerName
        {
            get { return Item(ManufacturersMetadata.ColumnNames.ManufacturerName); }
        }

        public esQueryItem ManufacturerID
        {
            get { return Item(ManufacturersMetadata.ColumnNames.ManufacturerID); }
        }
    }

    public partial class ManufacturersMetadata
    {
        /// <summary>
        /// One metadata instance for the Manufacturers table, returned by both esManufacturers and
        /// esManufacturersQuery through GetMeta.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Manufacturers", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// ManuGUID is the key. ManufacturerID is a String column, so it cannot be passed to
            /// FindByPrimaryKey.
            /// </summary>
            public const string ManuGUID = "ManuGUID";
            public const string ManufacturerName = "ManufacturerName";
            public const string ManufacturerID = "ManufacturerID";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // Ordinals run 0 to 2 in ColumnNames order, so a new column would take 3. Only
            // ManuGUID passes true, the column FindByPrimaryKey looks up.
            columns.Add(new esColumnMetadata(ColumnNames.ManuGUID, 0, typeof(System.Guid?), true));
            columns.Add(new esColumnMetadata(ColumnNames.ManufacturerName, 1, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.ManufacturerID, 2, typeof(System.String), false));
            return columns;
        }
    }
}
