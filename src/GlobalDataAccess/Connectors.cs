// Generated-style data classes for the Connectors table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Connectors : esConnectors
    {
    }

    public partial class ConnectorsCollection : esConnectorsCollection
    {
    }

    public partial class ConnectorsQuery : esConnectorsQuery
    {
        public ConnectorsQuery()
        {
        }

        public ConnectorsQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esConnectors : esEntity
    {
        protected override esMeta GetMeta()
        {
            return ConnectorsMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new ConnectorsQuery();
        }

        public virtual System.Guid? ConnectorGUID
        {
            // The type argument of GetValue matches the type declared for the column in
            // CreateColumns, Guid? here. The two must change together.
            get { return GetValue<System.Guid?>(ConnectorsMetadata.ColumnNames.ConnectorGUID); }
            set { SetValue(ConnectorsMetadata.ColumnNames.ConnectorGUID, value); }
        }

        /// <summary>
        /// The property is named after its column, just as every property here maps one-to-one to a
        /// ColumnNames constant.
        /// </summary>
        public virtual System.String Connector
        {
            get { return GetValue<System.String>(ConnectorsMetadata.ColumnNames.Connector); }
            set { SetValue(ConnectorsMetadata.ColumnNames.Connector, value); }
        }

        /// <summary>
        /// Both cost columns are nullable, so a cost that was never set reads null rather than
        /// zero.
        /// </summary>
        public virtual System.Decimal? ConnCost1
        {
            get { return GetValue<System.Decimal?>(ConnectorsMetadata.ColumnNames.ConnCost1); }
            set { SetValue(ConnectorsMetadata.ColumnNames.ConnCost1, value); }
        }

        public virtual System.Decimal? ConnCost2
        {
            get { return GetValue<System.Decimal?>(ConnectorsMetadata.ColumnNames.ConnCost2); }
            set { SetValue(ConnectorsMetadata.ColumnNames.ConnCost2, value); }
        }

        public virtual System.String ConnVendor1
        {
            get { return GetValue<System.String>(ConnectorsMetadata.ColumnNames.ConnVendor1); }
            set { SetValue(ConnectorsMetadata.ColumnNames.ConnVendor1, value); }
        }

        public virtual System.String ConnVendor2
        {
            get { return GetValue<System.String>(ConnectorsMetadata.ColumnNames.ConnVendor2); }
            set { SetValue(ConnectorsMetadata.ColumnNames.ConnVendor2, value); }
        }

        public virtual System.String DefaultPinOut
        {
            get { return GetValue<System.String>(ConnectorsMetadata.ColumnNames.DefaultPinOut); }
            set { SetValue(ConnectorsMetadata.ColumnNames.DefaultPinOut, value); }
        }

        public virtual System.String TerminationMethod
        {
            get { return GetValue<System.String>(ConnectorsMetadata.ColumnNames.TerminationMethod); }
            set { SetValue(ConnectorsMetadata.ColumnNames.TerminationMethod, value); }
        }

        /// <summary>
        /// CreatedOn, ModifiedOn and ModifiedBy are plain columns; nothing in these classes fills
        /// them in.
        /// </summary>
        public virtual System.DateTime? CreatedOn
        {
            get { return GetValue<System.DateTime?>(ConnectorsMetadata.ColumnNames.CreatedOn); }
            set { SetValue(ConnectorsMetadata.ColumnNames.CreatedOn, value); }
        }

        public virtual System.DateTime? ModifiedOn
        {
            get { return GetValue<System.DateTime?>(ConnectorsMetadata.ColumnNames.ModifiedOn); }
            set { SetValue(ConnectorsMetadata.ColumnNames.ModifiedOn, value); }
        }

        public virtual System.String ModifiedBy
        {
            get { return GetValue<System.String>(ConnectorsMetadata.ColumnNames.ModifiedBy); }
            set { SetValue(ConnectorsMetadata.ColumnNames.ModifiedBy, value); }
        }
    }

    public abstract partial class esConnectorsCollection : esEntityCollection<Connectors>
    {
        public ConnectorsQuery Query
        {
            // The cast is valid only while CreateQuery below returns a ConnectorsQuery.
            get { return (ConnectorsQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new ConnectorsQuery();
        }

        /// <summary>
        /// The Guid parameter matches ConnectorGUID, which is the only column declared with the
        /// true flag.
        /// </summary>
        public Connectors FindByPrimaryKey(Guid connectorGUID)
        {
            return (Connectors)FindEntityByPrimaryKey(connectorGUID);
        }
    }

    public abstract partial class esConnectorsQuery : esDynamicQuery
    {
        protected esConnectorsQuery()
        {
        }

        protected esConnectorsQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return ConnectorsMetadata.Meta;
        }

        /// <summary>
        /// Query items exist only for the eleven named columns. The three columns named from the
        /// string table get no typed item, and no property either.
        /// </summary>
        public esQueryItem ConnectorGUID
        {
            get { return Item(ConnectorsMetadata.ColumnNames.ConnectorGUID); }
        }

        public esQueryItem Connector
        {
            get { return Item(ConnectorsMetadata.ColumnNames.Connector); }
        }

        public esQueryItem ConnCost1
        {
            get { return Item(ConnectorsMetadata.ColumnNames.ConnCost1); }
        }

        public esQueryItem ConnCost2
        {
            get { return Item(ConnectorsMetadata.ColumnNames.ConnCost2); }
        }

        public esQueryItem ConnVendor1
        {
            get { return Item(ConnectorsMetadata.ColumnNames.ConnVendor1); }
        }

        public esQueryItem ConnVendor2
        {
            get { return Item(ConnectorsMetadata.ColumnNames.ConnVendor2); }
        }

        public esQueryItem DefaultPinOut
        {
            get { return Item(ConnectorsMetadata.ColumnNames.DefaultPinOut); }
        }

        public esQueryItem TerminationMethod
        {
            get { return Item(ConnectorsMetadata.ColumnNames.TerminationMethod); }
        }

        public esQueryItem CreatedOn
        {
            get { return Item(ConnectorsMetadata.ColumnNames.CreatedOn); }
        }

        public esQueryItem ModifiedOn
        {
            get { return Item(ConnectorsMetadata.ColumnNames.ModifiedOn); }
        }

        public esQueryItem ModifiedBy
        {
            get { return Item(ConnectorsMetadata.ColumnNames.ModifiedBy); }
        }
    }

    public partial class ConnectorsMetadata
    {
        /// <summary>
        /// This is built once, at type initialization, and reads three column names from
        /// ResourceLookup.StringTable at that moment. So those names are known only at run time and
        /// have no constants in ColumnNames.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Connectors", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// These constants are the column names GetValue, SetValue and Item use; a misspelling
            /// shows up only at run time.
            /// </summary>
            public const string ConnectorGUID = "ConnectorGUID";
            public const string Connector = "Connector";
            public const string ConnCost1 = "ConnCost1";
            public const string ConnCost2 = "ConnCost2";
            public const string ConnVendor1 = "ConnVendor1";
            public const string ConnVendor2 = "ConnVendor2";
            public const string DefaultPinOut = "DefaultPinOut";
            public const string TerminationMethod = "TerminationMethod";
            public const string CreatedOn = "CreatedOn";
            public const string ModifiedOn = "ModifiedOn";
            public const string ModifiedBy = "ModifiedBy";
        }

        /// <summary>
        /// Ordinals run 0 to 13 in Add order, and the three string-table columns take 11, 12 and
        /// 13. Keeping each ordinal equal to its position keeps them consistent.
        /// </summary>
        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            columns.Add(new esColumnMetadata(ColumnNames.ConnectorGUID, 0, typeof(System.Guid?), true));
            columns.Add(new esColumnMetadata(ColumnNames.Connector, 1, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.ConnCost1, 2, typeof(System.Decimal?), false));
            columns.Add(new esColumnMetadata(ColumnNames.ConnCost2, 3, typeof(System.Decimal?), false));
            columns.Add(new esColumnMetadata(ColumnNames.ConnVendor1, 4, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.ConnVendor2, 5, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.DefaultPinOut, 6, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.TerminationMethod, 7, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.CreatedOn, 8, typeof(System.DateTime?), false));
            columns.Add(new esColumnMetadata(ColumnNames.ModifiedOn, 9, typeof(System.DateTime?), false));
            columns.Add(new esColumnMetadata(ColumnNames.ModifiedBy, 10, typeof(System.String), false));
            // Named by the program's hidden strings (frmConnectorsGrid.cs); NamedColumns adds it to the database.
            columns.Add(new esColumnMetadata(ResourceLookup.StringTable.GetString(184408), 11, typeof(System.String), false));
            // Named by the program's hidden strings (frmConnectorsGrid.cs); NamedColumns adds it to the database.
            columns.Add(new esColumnMetadata(ResourceLookup.StringTable.GetString(184438), 12, typeof(System.String), false));
            // Named by the program's hidden strings (frmConnectorsGrid.cs); NamedColumns adds it to the database.
            columns.Add(new esColumnMetadata(ResourceLookup.StringTable.GetString(184462), 13, typeof(System.String), false));
            // All fourteen columns, the last three included, appear in Meta's column list. Code
            // that walks that list therefore reaches them without typed properties.
            return columns;
        }
    }
}
