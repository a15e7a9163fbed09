// Generated-style data classes for the Inputs table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Inputs : esInputs
    {
    }

    public partial class InputsCollection : esInputsCollection
    {
    }

    public partial class InputsQuery : esInputsQuery
    {
        public InputsQuery()
        {
        }

        /// <summary>
        /// The alias goes to esDynamicQuery unchanged.
        /// </summary>
        public InputsQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esInputs : esEntity
    {
        protected override esMeta GetMeta()
        {
            return InputsMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new InputsQuery();
        }

        /// <summary>
        /// Nullable, so an entity may hold no key. Check HasValue before passing it to
        /// FindByPrimaryKey, which takes a plain Guid.
        /// </summary>
        public virtual System.Guid? InputGUID
        {
            get { return GetValue<System.Guid?>(InputsMetadata.ColumnNames.InputGUID); }
            set { SetValue(InputsMetadata.ColumnNames.InputGUID, value); }
        }

        public virtual System.Guid? FKEquip
        {
            get { return GetValue<System.Guid?>(InputsMetadata.ColumnNames.FKEquip); }
            set { SetValue(InputsMetadata.ColumnNames.FKEquip, value); }
        }

        public virtual System.String Name
        {
            get { return GetValue<System.String>(InputsMetadata.ColumnNames.Name); }
            set { SetValue(InputsMetadata.ColumnNames.Name, value); }
        }

        public virtual System.String Type
        {
            get { return GetValue<System.String>(InputsMetadata.ColumnNames.Type); }
            set { SetValue(InputsMetadata.ColumnNames.Type, value); }
        }

        public virtual System.String PinType
        {
            get { return GetValue<System.String>(InputsMetadata.ColumnNames.PinType); }
            set { SetValue(InputsMetadata.ColumnNames.PinType, value); }
        }

        public virtual System.String Conn
        {
            get { return GetValue<System.String>(InputsMetadata.ColumnNames.Conn); }
            set { SetValue(InputsMetadata.ColumnNames.Conn, value); }
        }

        public virtual System.String TagString
        {
            get { return GetValue<System.String>(InputsMetadata.ColumnNames.TagString); }
            set { SetValue(InputsMetadata.ColumnNames.TagString, value); }
        }
    }

    public abstract partial class esInputsCollection : esEntityCollection<Inputs>
    {
        public InputsQuery Query
        {
            // The cast holds only while the collection's query is the InputsQuery that CreateQuery
            // builds. Any other esDynamicQuery type would throw InvalidCastException.
            get { return (InputsQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new InputsQuery();
        }

        public Inputs FindByPrimaryKey(Guid inputGUID)
        {
            // A null result passes through the cast as null.
            return (Inputs)FindEntityByPrimaryKey(inputGUID);
        }
    }

    public abstract partial class esInputsQuery : esDynamicQuery
    {
        protected esInputsQuery()
        {
        }

        protected esInputsQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return InputsMetadata.Meta;
        }

        public esQueryItem InputGUID
        {
            get { return Item(InputsMetadata.ColumnNames.InputGUID); }
        }

        public esQueryItem FKEquip
        {
            get { return Item(InputsMetadata.ColumnNames.FKEquip); }
        }

        public esQueryItem Name
        {
            get { return Item(InputsMetadata.ColumnNames.Name); }
        }

        public esQueryItem Type
        {
            get { return Item(InputsMetadata.ColumnNames.Type); }
        }

        public esQueryItem PinType
        {
            get { return Item(InputsMetadata.ColumnNames.PinType); }
        }

        public esQueryItem Conn
        {
            get { return Item(InputsMetadata.ColumnNames.Conn); }
        }

        public esQueryItem TagString
        {
            get { return Item(InputsMetadata.ColumnNames.TagString); }
        }
    }

    public partial class InputsMetadata
    {
        /// <summary>
        /// One metadata instance for the Inputs table, returned by both esInputs and esInputsQuery
        /// through GetMeta. ColumnNames holds const strings, so building it here does not depend on
        /// static field order.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Inputs", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// Each string is the key for entity values, query items and column metadata alike. A
            /// rename changes all three, so it must keep matching the stored column name.
            /// </summary>
            public const string InputGUID = "InputGUID";
            /// <summary>
            /// Spelled FKEquip here but FkEquipment in Outputs, so code shared by both tables
            /// cannot use one constant for the equipment link.
            /// </summary>
            public const string FKEquip = "FKEquip";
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
            // InputGUID passes true, and it is the column FindByPrimaryKey looks up.
            columns.Add(new esColumnMetadata(ColumnNames.InputGUID, 0, typeof(System.Guid?), true));
            columns.Add(new esColumnMetadata(ColumnNames.FKEquip, 1, typeof(System.Guid?), false));
            columns.Add(new esColumnMetadata(ColumnNames.Name, 2, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Type, 3, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.PinType, 4, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Conn, 5, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.TagString, 6, typeof(System.String), false));
            return columns;
        }
    }
}
