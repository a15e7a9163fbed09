// Generated-style data classes for the Outputs table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Outputs : esOutputs
    {
    }

    public partial class OutputsCollection : esOutputsCollection
    {
    }

    public partial class OutputsQuery : esOutputsQuery
    {
        public OutputsQuery()
        {
        }

        /// <summary>
        /// The alias goes to esDynamicQuery unchanged.
        /// </summary>
        public OutputsQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esOutputs : esEntity
    {
        protected override esMeta GetMeta()
        {
            return OutputsMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new OutputsQuery();
        }

        /// <summary>
        /// Nullable, so an entity may hold no key. Check HasValue before passing it to
        /// FindByPrimaryKey, which takes a plain Guid.
        /// </summary>
        public virtual System.Guid? OutputGUID
        {
            get { return GetValue<System.Guid?>(OutputsMetadata.ColumnNames.OutputGUID); }
            set { SetValue(OutputsMetadata.ColumnNames.OutputGUID, value); }
        }

        public virtual System.Guid? FkEquipment
        {
            get { return GetValue<System.Guid?>(OutputsMetadata.ColumnNames.FkEquipment); }
            set { SetValue(OutputsMetadata.ColumnNames.FkEquipment, value); }
        }

        public virtual System.String Name
        {
            get { return GetValue<System.String>(OutputsMetadata.ColumnNames.Name); }
            set { SetValue(OutputsMetadata.ColumnNames.Name, value); }
        }

        public virtual System.String Type
        {
            get { return GetValue<System.String>(OutputsMetadata.ColumnNames.Type); }
            set { SetValue(OutputsMetadata.ColumnNames.Type, value); }
        }

        public virtual System.String PinType
        {
            get { return GetValue<System.String>(OutputsMetadata.ColumnNames.PinType); }
            set { SetValue(OutputsMetadata.ColumnNames.PinType, value); }
        }

        public virtual System.String Conn
        {
            get { return GetValue<System.String>(OutputsMetadata.ColumnNames.Conn); }
            set { SetValue(OutputsMetadata.ColumnNames.Conn, value); }
        }

        public virtual System.String TagString
        {
            get { return GetValue<System.String>(OutputsMetadata.ColumnNames.TagString); }
            set { SetValue(OutputsMetadata.ColumnNames.TagString, value); }
        }
    }

    public abstract partial class esOutputsCollection : esEntityCollection<Outputs>
    {
        public OutputsQuery Query
        {
            // The cast holds only while the collection's query is the OutputsQuery that
            // CreateQuery builds. Any other esDynamicQuery type would throw InvalidCastException.
            get { return (OutputsQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new OutputsQuery();
        }

        public Outputs FindByPrimaryKey(Guid outputGUID)
        {
            // A null result passes through the cast as null.
            return (Outputs)FindEntityByPrimaryKey(outputGUID);
        }
    }

    public abstract partial class esOutputsQuery : esDynamicQuery
    {
        protected esOutputsQuery()
        {
        }

        protected esOutputsQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return OutputsMetadata.Meta;
        }

        public esQueryItem OutputGUID
        {
            get { return Item(OutputsMetadata.ColumnNames.OutputGUID); }
        }

        public esQueryItem FkEquipment
        {
            get { return Item(OutputsMetadata.ColumnNames.FkEquipment); }
        }

        public esQueryItem Name
        {
            get { return Item(OutputsMetadata.ColumnNames.Name); }
        }

        public esQueryItem Type
        {
            get { return Item(OutputsMetadata.ColumnNames.Type); }
        }

        public esQueryItem PinType
        {
            get { return Item(OutputsMetadata.ColumnNames.PinType); }
        }

        public esQueryItem Conn
        {
            get { return Item(OutputsMetadata.ColumnNames.Conn); }
        }

        public esQueryItem TagString
        {
            get { return Item(OutputsMetadata.ColumnNames.TagString); }
        }
    }

    public partial class OutputsMetadata
    {
        /// <summary>
        /// One metadata instance for the Outputs table, returned by both esOutputs and
        /// esOutputsQuery through GetMeta. ColumnNames holds const strings, so building it here
        /// does not depend on static field order.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Outputs", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// Each string is the key for entity values, query items and column metadata alike. A
            /// rename changes all three, so it must keep matching the stored column name.
            /// </summary>
            public const string OutputGUID = "OutputGUID";
            /// <summary>
            /// Spelled FkEquipment here but FKEquip in Inputs. The two tables otherwise share
            /// column names, so shared code must not assume this one matches.
            /// </summary>
            public const string FkEquipment = "FkEquipment";
            public const string Name = "Name";
            public const string Type = "Type";
            public const string PinType = "PinType";
            public const string Conn = "Conn";
            public const string TagString = "TagString";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // Ordinals run 0 to 6 in ColumnNames order, so a new column would take 7. Only
            // OutputGUID passes true, and it is the column FindByPrimaryKey looks up.
            columns.Add(new esColumnMetadata(ColumnNames.OutputGUID, 0, typeof(System.Guid?), true));
            columns.Add(new esColumnMetadata(ColumnNames.FkEquipment, 1, typeof(System.Guid?), false));
            columns.Add(new esColumnMetadata(ColumnNames.Name, 2, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Type, 3, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.PinType, 4, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Conn, 5, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.TagString, 6, typeof(System.String), false));
            return columns;
        }
    }
}
