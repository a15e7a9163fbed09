// Generated-style data classes for the Equipment table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Equipment : esEquipment
    {
    }

    public partial class EquipmentCollection : esEquipmentCollection
    {
    }

    public partial class EquipmentQuery : esEquipmentQuery
    {
        /// <summary>
        /// The parameterless constructor is for a standalone query.
        /// </summary>
        public EquipmentQuery()
        {
        }

        /// <summary>
        /// The joinAlias constructor passes its alias on to the base query.
        /// </summary>
        public EquipmentQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esEquipment : esEntity
    {
        /// <summary>
        /// Every Equipment shares the single static EquipmentMetadata.Meta.
        /// </summary>
        protected override esMeta GetMeta()
        {
            return EquipmentMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new EquipmentQuery();
        }

        /// <summary>
        /// This is the key frmSyncEquip matches the two libraries by. The sync copies it unchanged,
        /// so the same equipment has the same key in both. A row where it is null is never copied.
        /// </summary>
        public virtual System.Guid? EquipmentGUID
        {
            get { return GetValue<System.Guid?>(EquipmentMetadata.ColumnNames.EquipmentGUID); }
            set { SetValue(EquipmentMetadata.ColumnNames.EquipmentGUID, value); }
        }

        /// <summary>
        /// The sync copies this value unchanged and copies the manufacturer under its own key
        /// first, so in the target it refers to that copied manufacturer.
        /// </summary>
        public virtual System.Guid? FKManufacturer
        {
            get { return GetValue<System.Guid?>(EquipmentMetadata.ColumnNames.FKManufacturer); }
            set { SetValue(EquipmentMetadata.ColumnNames.FKManufacturer, value); }
        }

        /// <summary>
        /// ManufacturerID is a separate string column from FKManufacturer; the sync copies both as
        /// they stand.
        /// </summary>
        public virtual System.String ManufacturerID
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.ManufacturerID); }
            set { SetValue(EquipmentMetadata.ColumnNames.ManufacturerID, value); }
        }

        public virtual System.String EquipmentName
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.EquipmentName); }
            set { SetValue(EquipmentMetadata.ColumnNames.EquipmentName, value); }
        }

        public virtual System.String EquipmentDescription
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.EquipmentDescription); }
            set { SetValue(EquipmentMetadata.ColumnNames.EquipmentDescription, value); }
        }

        public virtual System.String Synonyms
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.Synonyms); }
            set { SetValue(EquipmentMetadata.ColumnNames.Synonyms, value); }
        }

        public virtual System.String Category
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.Category); }
            set { SetValue(EquipmentMetadata.ColumnNames.Category, value); }
        }

        /// <summary>
        /// AccessoryOf holds a Guid that the sync copies as it stands, like every other column. The
        /// order of copying does not depend on it.
        /// </summary>
        public virtual System.Guid? AccessoryOf
        {
            get { return GetValue<System.Guid?>(EquipmentMetadata.ColumnNames.AccessoryOf); }
            set { SetValue(EquipmentMetadata.ColumnNames.AccessoryOf, value); }
        }

        /// <summary>
        /// User1 to User4 are free string columns with no rule applied here.
        /// </summary>
        public virtual System.String User1
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.User1); }
            set { SetValue(EquipmentMetadata.ColumnNames.User1, value); }
        }

        public virtual System.String User2
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.User2); }
            set { SetValue(EquipmentMetadata.ColumnNames.User2, value); }
        }

        public virtual System.String User3
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.User3); }
            set { SetValue(EquipmentMetadata.ColumnNames.User3, value); }
        }

        public virtual System.String User4
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.User4); }
            set { SetValue(EquipmentMetadata.ColumnNames.User4, value); }
        }

        public virtual System.String BlockRef
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.BlockRef); }
            set { SetValue(EquipmentMetadata.ColumnNames.BlockRef, value); }
        }

        public virtual System.String ImagePath
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.ImagePath); }
            set { SetValue(EquipmentMetadata.ColumnNames.ImagePath, value); }
        }

        public virtual System.String DWGIconPath
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.DWGIconPath); }
            set { SetValue(EquipmentMetadata.ColumnNames.DWGIconPath, value); }
        }

        public virtual System.String DisplayParams
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.DisplayParams); }
            set { SetValue(EquipmentMetadata.ColumnNames.DisplayParams, value); }
        }

        /// <summary>
        /// As a bool?, Approved has three states, so null must be handled apart from false.
        /// </summary>
        public virtual System.Boolean? Approved
        {
            get { return GetValue<System.Boolean?>(EquipmentMetadata.ColumnNames.Approved); }
            set { SetValue(EquipmentMetadata.ColumnNames.Approved, value); }
        }

        /// <summary>
        /// Height, width and depth are nullable decimals; null means the value was never set, not
        /// zero.
        /// </summary>
        public virtual System.Decimal? EquipmentHeight
        {
            get { return GetValue<System.Decimal?>(EquipmentMetadata.ColumnNames.EquipmentHeight); }
            set { SetValue(EquipmentMetadata.ColumnNames.EquipmentHeight, value); }
        }

        public virtual System.Decimal? EquipmentWidth
        {
            get { return GetValue<System.Decimal?>(EquipmentMetadata.ColumnNames.EquipmentWidth); }
            set { SetValue(EquipmentMetadata.ColumnNames.EquipmentWidth, value); }
        }

        public virtual System.Decimal? EquipmentDepth
        {
            get { return GetValue<System.Decimal?>(EquipmentMetadata.ColumnNames.EquipmentDepth); }
            set { SetValue(EquipmentMetadata.ColumnNames.EquipmentDepth, value); }
        }

        /// <summary>
        /// The sync copies CreatedOn, ModifiedOn and ModifiedBy unchanged, so a copied row shows
        /// the source library's times and editor.
        /// </summary>
        public virtual System.DateTime? CreatedOn
        {
            get { return GetValue<System.DateTime?>(EquipmentMetadata.ColumnNames.CreatedOn); }
            set { SetValue(EquipmentMetadata.ColumnNames.CreatedOn, value); }
        }

        public virtual System.DateTime? ModifiedOn
        {
            get { return GetValue<System.DateTime?>(EquipmentMetadata.ColumnNames.ModifiedOn); }
            set { SetValue(EquipmentMetadata.ColumnNames.ModifiedOn, value); }
        }

        public virtual System.String ModifiedBy
        {
            get { return GetValue<System.String>(EquipmentMetadata.ColumnNames.ModifiedBy); }
            set { SetValue(EquipmentMetadata.ColumnNames.ModifiedBy, value); }
        }
    }

    public abstract partial class esEquipmentCollection : esEntityCollection<Equipment>
    {
        public EquipmentQuery Query
        {
            // The cast holds only while CreateQuery below returns an EquipmentQuery.
            get { return (EquipmentQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new EquipmentQuery();
        }

        public Equipment FindByPrimaryKey(Guid equipmentGUID)
        {
            // The Guid parameter matches EquipmentGUID, the only column declared with the true
            // flag. CopyMissing matches target equipment by this same key.
            return (Equipment)FindEntityByPrimaryKey(equipmentGUID);
        }
    }

    public abstract partial class esEquipmentQuery : esDynamicQuery
    {
        protected esEquipmentQuery()
        {
        }

        protected esEquipmentQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return EquipmentMetadata.Meta;
        }

        /// <summary>
        /// Each item names one column of this table for building dynamic queries; there is one per
        /// ColumnNames constant.
        /// </summary>
        public esQueryItem EquipmentGUID
        {
            get { return Item(EquipmentMetadata.ColumnNames.EquipmentGUID); }
        }

        public esQueryItem FKManufacturer
        {
            get { return Item(EquipmentMetadata.ColumnNames.FKManufacturer); }
        }

        public esQueryItem ManufacturerID
        {
            get { return Item(EquipmentMetadata.ColumnNames.ManufacturerID); }
        }

        public esQueryItem EquipmentName
        {
            get { return Item(EquipmentMetadata.ColumnNames.EquipmentName); }
        }

        public esQueryItem EquipmentDescription
        {
            get { return Item(EquipmentMetadata.ColumnNames.EquipmentDescription); }
        }

        public esQueryItem Synonyms
        {
            get { return Item(EquipmentMetadata.ColumnNames.Synonyms); }
        }

        public esQueryItem Category
        {
            get { return Item(EquipmentMetadata.ColumnNames.Category); }
        }

        public esQueryItem AccessoryOf
        {
            get { return Item(EquipmentMetadata.ColumnNames.AccessoryOf); }
        }

        public esQueryItem User1
        {
            get { return Item(EquipmentMetadata.ColumnNames.User1); }
        }

        public esQueryItem User2
        {
            get { return Item(EquipmentMetadata.ColumnNames.User2); }
        }

        public esQueryItem User3
        {
            get { return Item(EquipmentMetadata.ColumnNames.User3); }
        }

        public esQueryItem User4
        {
            get { return Item(EquipmentMetadata.ColumnNames.User4); }
        }

        public esQueryItem BlockRef
        {
            get { return Item(EquipmentMetadata.ColumnNames.BlockRef); }
        }

        public esQueryItem ImagePath
        {
            get { return Item(EquipmentMetadata.ColumnNames.ImagePath); }
        }

        public esQueryItem DWGIconPath
        {
            get { return Item(EquipmentMetadata.ColumnNames.DWGIconPath); }
        }

        public esQueryItem DisplayParams
        {
            get { return Item(EquipmentMetadata.ColumnNames.DisplayParams); }
        }

        public esQueryItem Approved
        {
            get { return Item(EquipmentMetadata.ColumnNames.Approved); }
        }

        public esQueryItem EquipmentHeight
        {
            get { return Item(EquipmentMetadata.ColumnNames.EquipmentHeight); }
        }

        public esQueryItem EquipmentWidth
        {
            get { return Item(EquipmentMetadata.ColumnNames.EquipmentWidth); }
        }

        public esQueryItem EquipmentDepth
        {
            get { return Item(EquipmentMetadata.ColumnNames.EquipmentDepth); }
        }

        public esQueryItem CreatedOn
        {
            get { return Item(EquipmentMetadata.ColumnNames.CreatedOn); }
        }

        public esQueryItem ModifiedOn
        {
            get { return Item(EquipmentMetadata.ColumnNames.ModifiedOn); }
        }

        public esQueryItem ModifiedBy
        {
            get { return Item(EquipmentMetadata.ColumnNames.ModifiedBy); }
        }
    }

    public partial class EquipmentMetadata
    {
        /// <summary>
        /// This is built once, at type initialization. frmSyncEquip copies every column listed
        /// here, so a column added to CreateColumns is carried by the sync with no other change.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Equipment", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// The constants must match the database column names, since every property and query
            /// item reaches its column through them.
            /// </summary>
            public const string EquipmentGUID = "EquipmentGUID";
            public const string FKManufacturer = "FKManufacturer";
            public const string ManufacturerID = "ManufacturerID";
            public const string EquipmentName = "EquipmentName";
            public const string EquipmentDescription = "EquipmentDescription";
            public const string Synonyms = "Synonyms";
            public const string Category = "Category";
            public const string AccessoryOf = "AccessoryOf";
            public const string User1 = "User1";
            public const string User2 = "User2";
            public const string User3 = "User3";
            public const string User4 = "User4";
            public const string BlockRef = "BlockRef";
            public const string ImagePath = "ImagePath";
            public const string DWGIconPath = "DWGIconPath";
            public const string DisplayParams = "DisplayParams";
            public const string Approved = "Approved";
            public const string EquipmentHeight = "EquipmentHeight";
            public const string EquipmentWidth = "EquipmentWidth";
            public const string EquipmentDepth = "EquipmentDepth";
            public const string CreatedOn = "CreatedOn";
            public const string ModifiedOn = "ModifiedOn";
            public const string ModifiedBy = "ModifiedBy";
        }

        /// <summary>
        /// Ordinals run 0 to 22 in Add order. Only EquipmentGUID, at ordinal 0, carries the true
        /// flag.
        /// </summary>
        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // The key column comes first, at ordinal 0.
            columns.Add(new esColumnMetadata(ColumnNames.EquipmentGUID, 0, typeof(System.Guid?), true));
            columns.Add(new esColumnMetadata(ColumnNames.FKManufacturer, 1, typeof(System.Guid?), false));
            columns.Add(new esColumnMetadata(ColumnNames.ManufacturerID, 2, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.EquipmentName, 3, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.EquipmentDescription, 4, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Synonyms, 5, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Category, 6, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.AccessoryOf, 7, typeof(System.Guid?), false));
            columns.Add(new esColumnMetadata(ColumnNames.User1, 8, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.User2, 9, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.User3, 10, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.User4, 11, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.BlockRef, 12, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.ImagePath, 13, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.DWGIconPath, 14, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.DisplayParams, 15, typeof(System.String), false));
            columns.Add(new esColumnMetadata(ColumnNames.Approved, 16, typeof(System.Boolean?), false));
            columns.Add(new esColumnMetadata(ColumnNames.EquipmentHeight, 17, typeof(System.Decimal?), false));
            columns.Add(new esColumnMetadata(ColumnNames.EquipmentWidth, 18, typeof(System.Decimal?), false));
            columns.Add(new esColumnMetadata(ColumnNames.EquipmentDepth, 19, typeof(System.Decimal?), false));
            columns.Add(new esColumnMetadata(ColumnNames.CreatedOn, 20, typeof(System.DateTime?), false));
            columns.Add(new esColumnMetadata(ColumnNames.ModifiedOn, 21, typeof(System.DateTime?), false));
            // ModifiedBy is the last column, at ordinal 22; a new column would take 23.
            columns.Add(new esColumnMetadata(ColumnNames.ModifiedBy, 22, typeof(System.String), false));
            return columns;
        }
    }
}
