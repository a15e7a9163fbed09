// Generated-style data classes for the SignalTypes table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class SignalTypes : esSignalTypes
    {
    }

    public partial class SignalTypesCollection : esSignalTypesCollection
    {
    }

    public partial class SignalTypesQuery : esSignalTypesQuery
    {
        /// <summary>
        /// The parameterless constructor is the one CreateQuery uses.
        /// </summary>
        public SignalTypesQuery()
        {
        }

        public SignalTypesQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esSignalTypes : esEntity
    {
        /// <summary>
        /// Shares the single Meta with esSignalTypesQuery, so both see the same four columns.
        /// </summary>
        protected override esMeta GetMeta()
        {
            return SignalTypesMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new SignalTypesQuery();
        }

        public virtual System.Guid? SignalTypeGUID
        {
            get { return GetValue<System.Guid?>(SignalTypesMetadata.ColumnNames.SignalTypeGUID); }
            set { SetValue(SignalTypesMetadata.ColumnNames.SignalTypeGUID, value); }
        }

        public virtual System.String Type
        {
            get { return GetValue<System.String>(SignalTypesMetadata.ColumnNames.Type); }
            set { SetValue(SignalTypesMetadata.ColumnNames.Type, value); }
        }

        public virtual System.String OnLayer
        {
            get { return GetValue<System.String>(SignalTypesMetadata.ColumnNames.OnLayer); }
            set { SetValue(SignalTypesMetadata.ColumnNames.OnLayer, value); }
        }

        public virtual System.String Color
        {
            get { return GetValue<System.String>(SignalTypesMetadata.ColumnNames.Color); }
            set { SetValue(SignalTypesMetadata.ColumnNames.Color, value); }
        }
    }

    public abstract partial class esSignalTypesCollection : esEntityCollection<SignalTypes>
    {
        public SignalTypesQuery Query
        {
            // The cast relies on CreateQuery returning a SignalTypesQuery.
            get { return (SignalTypesQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new SignalTypesQuery();
        }

        /// <summary>
        /// The cast holds because this collection only holds SignalTypes entities.
        /// </summary>
        public SignalTypes FindByPrimaryKey(Guid signalTypeGUID)
        {
            return (SignalTypes)FindEntityByPrimaryKey(signalTypeGUID);
        }
    }

    public abstract partial class esSignalTypesQuery : esDynamicQuery
    {
        protected esSignalTypesQuery()
        {
        }

        protected esSignalTypesQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return SignalTypesMetadata.Meta;
        }

        public esQueryItem SignalTypeGUID
        {
            get { return Item(SignalTypesMetadata.ColumnNames.SignalTypeGUID); }
        }

        public esQueryItem Type
        {
            get { return Item(SignalTypesMetadata.ColumnNames.Type); }
        }

        public esQueryItem OnLayer
        {
            get { return Item(SignalTypesMetadata.ColumnNames.OnLayer); }
        }

        public esQueryItem Color
        {
            get { return Item(SignalTypesMetadata.ColumnNames.Color); }
        }
    }

    public partial class SignalTypesMetadata
    {
        /// <summary>
        /// Built once, when the class is first used.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("SignalTypes", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// These names must match the table's columns exactly. GetValue, SetValue and Item look
            /// columns up by this text, so a misspelling shows only at run time.
            /// </summary>
            public const string SignalTypeGUID = "SignalTypeGUID";
            public const string Type = "Type";
            public const string OnLayer = "OnLayer";
            public const string Color = "Color";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // Ordinals 0 to 3 follow the order the columns are added. Only SignalTypeGUID carries
            // true, and FindByPrimaryKey looks rows up by it.
            columns.Add(new esColumnMetadata(ColumnNames.SignalTypeGUID, 0, typeof(System.Guid?), true));
            // Type, OnLayer and Color are plain strings; nothing here constrains their format.
            columns.Add(new esColumnMetadata(ColumnNames.Type, 1, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.OnLayer, 2, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Color, 3, typeof(System.String), false));
            return columns;
        }
    }
}
