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
}
