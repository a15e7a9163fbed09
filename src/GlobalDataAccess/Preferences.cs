// Generated-style data classes for the Preferences table (entity, collection, query, metadata),
// written against the EntitySpaces replacement in stubs/EntitySpaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;
using EntitySpaces.DynamicQuery;
using EntitySpaces.Interfaces;

namespace AldaVio.GlobalDataAccess
{
    public partial class Preferences : esPreferences
    {
    }

    public partial class PreferencesCollection : esPreferencesCollection
    {
    }

    public partial class PreferencesQuery : esPreferencesQuery
    {
        public PreferencesQuery()
        {
        }

        public PreferencesQuery(string joinAlias)
            : base(joinAlias)
        {
        }
    }

    public abstract partial class esPreferences : esEntity
    {
        /// <summary>
        /// Entity and query both return this one shared Meta, so a column added in CreateColumns
        /// reaches both.
        /// </summary>
        protected override esMeta GetMeta()
        {
            return PreferencesMetadata.Meta;
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new PreferencesQuery();
        }

        public virtual System.Guid? PreferenceGUID
        {
            get { return GetValue<System.Guid?>(PreferencesMetadata.ColumnNames.PreferenceGUID); }
            set { SetValue(PreferencesMetadata.ColumnNames.PreferenceGUID, value); }
        }
    }

    public abstract partial class esPreferencesCollection : esEntityCollection<Preferences>
    {
        public PreferencesQuery Query
        {
            // The cast relies on CreateQuery below returning a PreferencesQuery; changing that
            // return type breaks this property.
            get { return (PreferencesQuery)GetQuery(); }
        }

        protected override esDynamicQuery CreateQuery()
        {
            return new PreferencesQuery();
        }

        /// <summary>
        /// The cast holds because this collection only holds Preferences entities.
        /// </summary>
        public Preferences FindByPrimaryKey(Guid preferenceGUID)
        {
            return (Preferences)FindEntityByPrimaryKey(preferenceGUID);
        }
    }

    public abstract partial class esPreferencesQuery : esDynamicQuery
    {
        protected esPreferencesQuery()
        {
        }

        protected esPreferencesQuery(string joinAlias)
            : base(joinAlias)
        {
        }

        protected override esMeta GetMeta()
        {
            return PreferencesMetadata.Meta;
        }

        public esQueryItem PreferenceGUID
        {
            get { return Item(PreferencesMetadata.ColumnNames.PreferenceGUID); }
        }
    }

    public partial class PreferencesMetadata
    {
        /// <summary>
        /// Built once, when the class is first used, from CreateColumns.
        /// </summary>
        public static readonly esMeta Meta = new esMeta("Preferences", CreateColumns());

        public class ColumnNames
        {
            /// <summary>
            /// Must match the table's column name exactly, since values and query items are looked
            /// up by this text.
            /// </summary>
            public const string PreferenceGUID = "PreferenceGUID";
        }

        private static esColumnMetadataCollection CreateColumns()
        {
            esColumnMetadataCollection columns = new esColumnMetadataCollection();
            // The table's only column, at ordinal 0; FindByPrimaryKey looks rows up by this value.
            columns.Add(new esColumnMetadata(ColumnNames.PreferenceGUID, 0, typeof(System.Guid?), true));
            return columns;
        }
    }
}
