// Generated-style data classes for the Pins table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Pins : esPins
    {
    }

    public partial class PinsCollection : esPinsCollection
    {
    }

    public partial class PinsQuery : esPinsQuery
    {
        public PinsQuery()
        {
        }

        public PinsQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esPins : esEntity
    {
        protected override esMeta GetMeta()
        {
            return PinsMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new PinsQuery();
        }

        /// <summary>
        /// Nullable, so an entity may hold no key. Check HasValue before passing it to
        /// FindByPrimaryKey, which takes a plain Guid.
        /// </summary>
        public virtual System.Guid? PinGUID
        {
            get { return GetValue<System.Guid?>(PinsMetadata.ColumnNames.PinGUID); }
            set { SetValue(PinsMetadata.ColumnNames.PinGUID, value); }
        }

        public virtual System.String ConnectorName
        {
            get { return GetValue<System.String>(PinsMetadata.ColumnNames.ConnectorName); }
            set { SetValue(PinsMetadata.ColumnNames.ConnectorName, value); }
        }

        public virtual System.String ProfileName
        {
            get { return GetValue<System.String>(PinsMetadata.ColumnNames.ProfileName); }
            set { SetValue(PinsMetadata.ColumnNames.ProfileName, value); }
        }
    }

    public abstract partial class esPinsCollection : esEntityCollection<Pins>
    {
        public PinsQuery Query
        {
            // The cast holds only while the collection's query is the PinsQuery that CreateQuery
            // builds. Another type would throw InvalidCastException.
            get { return (PinsQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new PinsQuery();
        }

        public Pins FindByPrimaryKey(Guid pinGUID)
        {
            // A null result passes through the cast as null.
            return (Pins)FindEntityByPrimaryKey(pinGUID);
        }
    }

    public abstract partial class esPinsQuery : esDynamicQuery
    {
        protected esPinsQuery()
        {
        }

        protected esPinsQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return PinsMetadata.Meta;
        }

        public esQueryItem PinGUID
        {
            get { return Item(PinsMetadata.ColumnNames.PinGUID); }
        }

        public esQueryItem ConnectorName
        {
            get { return Item(PinsMetadata.ColumnNames.ConnectorName); }
        }

        public esQueryItem ProfileName
        {
            get { return Item(PinsMetadata.ColumnNames.ProfileName); }
        }
    }

    public partial class PinsMetadata
    {
        /// <summary>
        /// One metadata instance for the Pins table, returned by both esPins and esPinsQuery
        /// through GetMeta.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Pins", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// Each string keys entity values, query items and column metadata at once, so it must
            /// keep matching the stored column name.
            /// </summary>
            public const string PinGUID = "PinGUID";
            public const string ConnectorName = "ConnectorName";
            public const string ProfileName = "ProfileName";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // Ordinals run 0 to 2 in ColumnNames order, so a new column would take 3. Only PinGUID
            // passes true, the column FindByPrimaryKey looks up.
            columns.Add(new esColumnMetadata(ColumnNames.PinGUID, 0, typeof(System.Guid?), true));
            columns.Add(new esColumnMetadata(ColumnNames.ConnectorName, 1, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.ProfileName, 2, typeof(System.String), false));
            return columns;
        }
    }
}
