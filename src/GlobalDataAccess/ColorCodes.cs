// Generated-style data classes for the ColorCodes table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class ColorCodes : esColorCodes
    {
    }

    public partial class ColorCodesCollection : esColorCodesCollection
    {
    }

    public partial class ColorCodesQuery : esColorCodesQuery
    {
        public ColorCodesQuery()
        {
        }

        public ColorCodesQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esColorCodes : esEntity
    {
        protected override esMeta GetMeta()
        {
            return ColorCodesMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new ColorCodesQuery();
        }

        /// <summary>
        /// The property reads and writes through the constant in ColorCodesMetadata.ColumnNames,
        /// which must match the declared column name.
        /// </summary>
        public virtual System.Guid? ColorCodeGUID
        {
            get { return GetValue<System.Guid?>(ColorCodesMetadata.ColumnNames.ColorCodeGUID); }
            set { SetValue(ColorCodesMetadata.ColumnNames.ColorCodeGUID, value); }
        }
    }

    public abstract partial class esColorCodesCollection : esEntityCollection<ColorCodes>
    {
        public ColorCodesQuery Query
        {
            // The cast depends on CreateQuery returning a ColorCodesQuery; they have to stay in
            // step.
            get { return (ColorCodesQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new ColorCodesQuery();
        }

        public ColorCodes FindByPrimaryKey(Guid colorCodeGUID)
        {
            // The Guid parameter matches ColorCodeGUID, the single column this table declares.
            return (ColorCodes)FindEntityByPrimaryKey(colorCodeGUID);
        }
    }

    public abstract partial class esColorCodesQuery : esDynamicQuery
    {
        protected esColorCodesQuery()
        {
        }

        protected esColorCodesQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return ColorCodesMetadata.Meta;
        }

        public esQueryItem ColorCodeGUID
        {
            get { return Item(ColorCodesMetadata.ColumnNames.ColorCodeGUID); }
        }
    }

    public partial class ColorCodesMetadata
    {
        /// <summary>
        /// This is built once, when the type initializes. CreateColumns runs before Meta is
        /// assigned, so it must not refer to Meta.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("ColorCodes", CreateColumns());

        public class ColumnNames
        {
            public const string ColorCodeGUID = "ColorCodeGUID";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // There is only one column, at ordinal 0, and it carries the true flag.
            columns.Add(new esColumnMetadata(ColumnNames.ColorCodeGUID, 0, typeof(System.Guid?), true));
            return columns;
        }
    }
}
