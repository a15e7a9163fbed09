// The relations between the library tables (Equipment -> Manufacturers, Equipment -> Inputs and
// Outputs) and the hand-written properties that are not columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EntitySpaces.Core;

namespace AldaVio.GlobalDataAccess
{
    public abstract partial class esEquipment
    {
        private Manufacturers _UpToManufacturersByFKManufacturer;
        private InputsCollection _InputsCollectionByFKEquip;
        private OutputsCollection _OutputsCollectionByFkEquipment;

        /// <summary>The manufacturer this equipment names, loaded on first use; null when there is none.</summary>
        [Browsable(false)]
        public Manufacturers UpToManufacturersByFKManufacturer
        {
            get
            {
                if (_UpToManufacturersByFKManufacturer != null && _UpToManufacturersByFKManufacturer.ManuGUID != FKManufacturer)
                    _UpToManufacturersByFKManufacturer = null;
                if (_UpToManufacturersByFKManufacturer == null && FKManufacturer.HasValue)
                {
                    Manufacturers manufacturer = new Manufacturers();
                    manufacturer.es.Connection.Name = es.Connection.Name;
                    if (manufacturer.LoadByPrimaryKey(FKManufacturer.Value))
                        _UpToManufacturersByFKManufacturer = manufacturer;
                }
                return _UpToManufacturersByFKManufacturer;
            }
            set
            {
                _UpToManufacturersByFKManufacturer = value;
                FKManufacturer = value == null ? null : value.ManuGUID;
            }
        }

        public InputsCollection InputsCollectionByFKEquip
        {
            get
            {
                if (_InputsCollectionByFKEquip == null)
                {
                    _InputsCollectionByFKEquip = new InputsCollection();
                    _InputsCollectionByFKEquip.SetParentRelation(this, InputsMetadata.ColumnNames.FKEquip, EquipmentMetadata.ColumnNames.EquipmentGUID);
                    if (!es.IsAdded && EquipmentGUID.HasValue)
                        _InputsCollectionByFKEquip.LoadAll();
                }
                return _InputsCollectionByFKEquip;
            }
        }

        public OutputsCollection OutputsCollectionByFkEquipment
        {
            get
            {
                if (_OutputsCollectionByFkEquipment == null)
                {
                    _OutputsCollectionByFkEquipment = new OutputsCollection();
                    _OutputsCollectionByFkEquipment.SetParentRelation(this, OutputsMetadata.ColumnNames.FkEquipment, EquipmentMetadata.ColumnNames.EquipmentGUID);
                    if (!es.IsAdded && EquipmentGUID.HasValue)
                        _OutputsCollectionByFkEquipment.LoadAll();
                }
                return _OutputsCollectionByFkEquipment;
            }
        }

        protected override IEnumerable<esEntityCollection> GetChildCollections(bool load)
        {
            if (load || _InputsCollectionByFKEquip != null)
                yield return InputsCollectionByFKEquip;
            if (load || _OutputsCollectionByFkEquipment != null)
                yield return OutputsCollectionByFkEquipment;
        }
    }

    public partial class Equipment
    {
        /// <summary>Set on a library row that the community library also holds.</summary>
        public bool IsInCommunity { get; set; }
    }

    public partial class Inputs
    {
        public bool IsSelected { get; set; }
    }

    public partial class Outputs
    {
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// The fields that the library window's grids name by hidden strings. A field that shows a
    /// property is named for it; the others hold a value with the row only.
    /// </summary>
    internal static class GridFields
    {
        internal static IEnumerable<KeyValuePair<string, string>> Of(int[] ids, int aliasId, string aliasOf)
        {
            yield return new KeyValuePair<string, string>(ResourceLookup.StringTable.GetString(aliasId), aliasOf);
            foreach (int id in ids)
                yield return new KeyValuePair<string, string>(ResourceLookup.StringTable.GetString(id), null);
        }
    }

    public partial class EquipmentCollection
    {
        // frmEquipmentLibrary.Designer.cs ConfigureEquipmentColumns; 39604 is the community flag (.4.cs:167).
        private static readonly int[] gridFieldIds =
        {
            37032, 37064, 37090, 37118, 37152, 37186, 37220, 37264, 37296, 37310, 37324, 37338, 37352, 37372, 37386,
            37400, 37428, 37460, 37494, 37526, 37560, 37592, 37624, 37660, 37696, 37722, 37744, 37780, 37814, 37824,
            37858, 37884, 37904, 37924, 37954, 37974, 38008, 38038
        };

        protected override IEnumerable<KeyValuePair<string, string>> GetGridFields()
        {
            return GridFields.Of(gridFieldIds, 39604, "IsInCommunity");
        }
    }

    public partial class InputsCollection
    {
        // The inputs grid (frmEquipmentLibrary.9.cs:117-124, .5.cs:200, .6.cs:263-339, .10.cs:116,
        // Designer.cs:226); 38222 is the selected flag (Designer.cs:258).
        private static readonly int[] gridFieldIds =
        {
            51054, 51066, 51078, 51106, 51208, 38198, 39936, 52308, 41730, 41744, 41758, 41772, 41786, 41800, 41828
        };

        protected override IEnumerable<KeyValuePair<string, string>> GetGridFields()
        {
            return GridFields.Of(gridFieldIds, 38222, "IsSelected");
        }
    }

    public partial class OutputsCollection
    {
        // The outputs grid (frmEquipmentLibrary.9.cs:123-127, .5.cs:193, .6.cs:263-322, .10.cs:127,
        // Designer.cs:233); 38246 is the selected flag (Designer.cs:277).
        private static readonly int[] gridFieldIds =
        {
            51092, 51130, 51154, 51166, 51236, 38210, 39908, 52470, 41730, 41744, 41758, 41772, 41786, 41800, 41814
        };

        protected override IEnumerable<KeyValuePair<string, string>> GetGridFields()
        {
            return GridFields.Of(gridFieldIds, 38246, "IsSelected");
        }
    }
}
