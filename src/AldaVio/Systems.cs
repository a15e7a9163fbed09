using System;

namespace AldaVio
{
    /// <summary>
    /// The project system an equipment symbol is placed for; its values fill the block's
    /// descriptor attributes (system name, alias, location, user fields) and its XData.
    /// </summary>
    public class Systems
    {
        public string Sysname { get; set; }
        public string Alias { get; set; }
        public string Location { get; set; }
        public string Manufacturer { get; set; }
        public string EquipmentName { get; set; }
        public string User1 { get; set; }
        public string User2 { get; set; }
        public string User3 { get; set; }
        public string User4 { get; set; }
        public Guid EquipID { get; set; }
    }
}
