-- Library schema (SQLite syntax). DataAccess.RunDatabaseScripts runs it on every start against the
-- embedded library database and the community database, so every statement is safe to repeat.
CREATE TABLE IF NOT EXISTS [Manufacturers] (
    [ManuGUID] TEXT NOT NULL PRIMARY KEY,
    [ManufacturerName] TEXT NULL,
    [ManufacturerID] TEXT NULL
);
CREATE TABLE IF NOT EXISTS [Equipment] (
    [EquipmentGUID] TEXT NOT NULL PRIMARY KEY,
    [FKManufacturer] TEXT NULL,
    [ManufacturerID] TEXT NULL,
    [EquipmentName] TEXT NULL,
    [EquipmentDescription] TEXT NULL,
    [Synonyms] TEXT NULL,
    [Category] TEXT NULL,
    [AccessoryOf] TEXT NULL,
    [User1] TEXT NULL,
    [User2] TEXT NULL,
    [User3] TEXT NULL,
    [User4] TEXT NULL,
    [BlockRef] TEXT NULL,
    [ImagePath] TEXT NULL,
    [DWGIconPath] TEXT NULL,
    [DisplayParams] TEXT NULL,
    [Approved] BIT NULL,
    [EquipmentHeight] DECIMAL NULL,
    [EquipmentWidth] DECIMAL NULL,
    [EquipmentDepth] DECIMAL NULL,
    [CreatedOn] DATETIME NULL,
    [ModifiedOn] DATETIME NULL,
    [ModifiedBy] TEXT NULL
);
CREATE TABLE IF NOT EXISTS [Inputs] (
    [InputGUID] TEXT NOT NULL PRIMARY KEY,
    [FKEquip] TEXT NULL,
    [Name] TEXT NULL,
    [Type] TEXT NULL,
    [PinType] TEXT NULL,
    [Conn] TEXT NULL,
    [TagString] TEXT NULL
);
CREATE TABLE IF NOT EXISTS [Outputs] (
    [OutputGUID] TEXT NOT NULL PRIMARY KEY,
    [FkEquipment] TEXT NULL,
    [Name] TEXT NULL,
    [Type] TEXT NULL,
    [PinType] TEXT NULL,
    [Conn] TEXT NULL,
    [TagString] TEXT NULL
);
CREATE TABLE IF NOT EXISTS [SignalTypes] (
    [SignalTypeGUID] TEXT NOT NULL PRIMARY KEY,
    [Type] TEXT NULL,
    [OnLayer] TEXT NULL,
    [Color] TEXT NULL
);
CREATE TABLE IF NOT EXISTS [Connectors] (
    [ConnectorGUID] TEXT NOT NULL PRIMARY KEY,
    [Connector] TEXT NULL,
    [ConnCost1] DECIMAL NULL,
    [ConnCost2] DECIMAL NULL,
    [ConnVendor1] TEXT NULL,
    [ConnVendor2] TEXT NULL,
    [DefaultPinOut] TEXT NULL,
    [TerminationMethod] TEXT NULL,
    [CreatedOn] DATETIME NULL,
    [ModifiedOn] DATETIME NULL,
    [ModifiedBy] TEXT NULL
);
CREATE TABLE IF NOT EXISTS [Pins] (
    [PinGUID] TEXT NOT NULL PRIMARY KEY,
    [ConnectorName] TEXT NULL,
    [ProfileName] TEXT NULL
);
CREATE TABLE IF NOT EXISTS [PinOutProfiles] (
    [PinOutProfileGUID] TEXT NOT NULL PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS [ColorCodes] (
    [ColorCodeGUID] TEXT NOT NULL PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS [CableTypes] (
    [CableTypeGUID] TEXT NOT NULL PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS [Preferences] (
    [PreferenceGUID] TEXT NOT NULL PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS [Kits] (
    [KitGUID] TEXT NOT NULL PRIMARY KEY
);
CREATE INDEX IF NOT EXISTS [IX_Equipment_FKManufacturer] ON [Equipment] ([FKManufacturer]);
CREATE INDEX IF NOT EXISTS [IX_Inputs_FKEquip] ON [Inputs] ([FKEquip]);
CREATE INDEX IF NOT EXISTS [IX_Outputs_FkEquipment] ON [Outputs] ([FkEquipment]);
