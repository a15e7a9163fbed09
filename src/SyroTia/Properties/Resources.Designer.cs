namespace SyroTia.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyroTia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap _2DDrawingCapability {
            get {
                object obj = ResourceManager.GetObject("_2DDrawingCapability", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _35_half_left128 {
            get {
                object obj = ResourceManager.GetObject("_35_half_left128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3d_cube128 {
            get {
                object obj = ResourceManager.GetObject("_3d_cube128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3d_half_right128 {
            get {
                object obj = ResourceManager.GetObject("_3d_half_right128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3d_rackTray128 {
            get {
                object obj = ResourceManager.GetObject("_3d_rackTray128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3dRack_Enclosure128 {
            get {
                object obj = ResourceManager.GetObject("_3dRack_Enclosure128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _7631373 {
            get {
                object obj = ResourceManager.GetObject("_7631373", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AddAttrib_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("AddAttrib_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Admin_min {
            get {
                object obj = ResourceManager.GetObject("Admin_min", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap appscopy {
            get {
                object obj = ResourceManager.GetObject("appscopy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap assigncableNo {
            get {
                object obj = ResourceManager.GetObject("assigncableNo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap autoblock16 {
            get {
                object obj = ResourceManager.GetObject("autoblock16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AutomaticallyGenerateRackLayouts {
            get {
                object obj = ResourceManager.GetObject("AutomaticallyGenerateRackLayouts", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap autoscheme16 {
            get {
                object obj = ResourceManager.GetObject("autoscheme16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap balloon {
            get {
                object obj = ResourceManager.GetObject("balloon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bigstock_Shh_Secret_2422131 {
            get {
                object obj = ResourceManager.GetObject("bigstock__Shh_Secret_2422131", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boundary {
            get {
                object obj = ResourceManager.GetObject("boundary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bubble {
            get {
                object obj = ResourceManager.GetObject("bubble", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cablefunc {
            get {
                object obj = ResourceManager.GetObject("cablefunc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CableFunctions16 {
            get {
                object obj = ResourceManager.GetObject("CableFunctions16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cableNo_pencil {
            get {
                object obj = ResourceManager.GetObject("cableNo_pencil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ChecktcableNo {
            get {
                object obj = ResourceManager.GetObject("ChecktcableNo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Compass {
            get {
                object obj = ResourceManager.GetObject("Compass", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string COPYRIGHT {
            get {
                return ResourceManager.GetString("COPYRIGHT", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap database {
            get {
                object obj = ResourceManager.GetObject("database", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap database_minus {
            get {
                object obj = ResourceManager.GetObject("database_minus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap databases_arrow {
            get {
                object obj = ResourceManager.GetObject("databases_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap deassigncableNo {
            get {
                object obj = ResourceManager.GetObject("deassigncableNo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Dimstyles {
            get {
                object obj = ResourceManager.GetObject("Dimstyles", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Dimstyles_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("Dimstyles_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap disk {
            get {
                object obj = ResourceManager.GetObject("disk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap disk__pencil {
            get {
                object obj = ResourceManager.GetObject("disk__pencil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon dl1 {
            get {
                object obj = ResourceManager.GetObject("dl1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap donate {
            get {
                object obj = ResourceManager.GetObject("donate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon download {
            get {
                object obj = ResourceManager.GetObject("download", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap download_icon_16 {
            get {
                object obj = ResourceManager.GetObject("download-icon-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap download_icon_64 {
            get {
                object obj = ResourceManager.GetObject("download-icon-64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap download_icon_big {
            get {
                object obj = ResourceManager.GetObject("download-icon-big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon download_icon_xparent {
            get {
                object obj = ResourceManager.GetObject("download-icon-xparent", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon dwg {
            get {
                object obj = ResourceManager.GetObject("dwg", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dwg_new {
            get {
                object obj = ResourceManager.GetObject("dwg_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditAttrib_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("EditAttrib_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap equipfunc {
            get {
                object obj = ResourceManager.GetObject("equipfunc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EquipLibConcept1 {
            get {
                object obj = ResourceManager.GetObject("EquipLibConcept1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EquipmentFunctions {
            get {
                object obj = ResourceManager.GetObject("EquipmentFunctions", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Exit16 {
            get {
                object obj = ResourceManager.GetObject("Exit16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Exit32 {
            get {
                object obj = ResourceManager.GetObject("Exit32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap folder {
            get {
                object obj = ResourceManager.GetObject("folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap folder_open_document_text {
            get {
                object obj = ResourceManager.GetObject("folder_open_document_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap folder_time {
            get {
                object obj = ResourceManager.GetObject("folder_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap free {
            get {
                object obj = ResourceManager.GetObject("free", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1280 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1280", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1281 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1281", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12810 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12810", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12811 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12811", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12812 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12812", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12813 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12813", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12814 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12814", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12815 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12815", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12816 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12816", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x12817 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x12817", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1282 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1282", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1283 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1283", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1284 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1284", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1285 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1285", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1286 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1286", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1287 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1287", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1288 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1288", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_il128x1289 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_il128x1289", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmLib_3_ilNoPrev0 {
            get {
                object obj = ResourceManager.GetObject("frmLib_3_ilNoPrev0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmMSG1_Image2 {
            get {
                object obj = ResourceManager.GetObject("frmMSG1_Image2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il314 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il314", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il315 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il315", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il316 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il316", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il317 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il317", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il318 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il318", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il319 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il319", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il320 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il320", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmProjectExplorer_il321 {
            get {
                object obj = ResourceManager.GetObject("frmProjectExplorer_il321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmSysNamePosition_frmSysNamePosition {
            get {
                object obj = ResourceManager.GetObject("frmSysNamePosition_frmSysNamePosition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmSysNamePosition_frmSysNamePosition1 {
            get {
                object obj = ResourceManager.GetObject("frmSysNamePosition_frmSysNamePosition1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmSysNamePosition_imgTarget_0 {
            get {
                object obj = ResourceManager.GetObject("frmSysNamePosition_imgTarget_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmSysNamePosition_imgTarget_1 {
            get {
                object obj = ResourceManager.GetObject("frmSysNamePosition_imgTarget_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmSysNamePosition_imgTarget_2 {
            get {
                object obj = ResourceManager.GetObject("frmSysNamePosition_imgTarget_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap gear {
            get {
                object obj = ResourceManager.GetObject("gear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap graphic_about16 {
            get {
                object obj = ResourceManager.GetObject("graphic_about16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hammer__arrow {
            get {
                object obj = ResourceManager.GetObject("hammer__arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap happyface {
            get {
                object obj = ResourceManager.GetObject("happyface", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap help_copy {
            get {
                object obj = ResourceManager.GetObject("help-copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home {
            get {
                object obj = ResourceManager.GetObject("home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon2 {
            get {
                object obj = ResourceManager.GetObject("icon2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap images {
            get {
                object obj = ResourceManager.GetObject("images", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap InsertBlock_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("InsertBlock_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IntegralDatabases {
            get {
                object obj = ResourceManager.GetObject("IntegralDatabases", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap jumps216 {
            get {
                object obj = ResourceManager.GetObject("jumps216", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap junction {
            get {
                object obj = ResourceManager.GetObject("junction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap junction16 {
            get {
                object obj = ResourceManager.GetObject("junction16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Key16 {
            get {
                object obj = ResourceManager.GetObject("Key16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Layers {
            get {
                object obj = ResourceManager.GetObject("Layers", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Layers_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("Layers_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap layout_header {
            get {
                object obj = ResourceManager.GetObject("layout_header", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon library {
            get {
                object obj = ResourceManager.GetObject("library", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Loading {
            get {
                object obj = ResourceManager.GetObject("Loading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LOADING_STUFF {
            get {
                return ResourceManager.GetString("LOADING_STUFF", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap magnifier_medium_left {
            get {
                object obj = ResourceManager.GetObject("magnifier_medium_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap main_ss {
            get {
                object obj = ResourceManager.GetObject("main_ss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap makeblock_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("makeblock_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap open_dwg {
            get {
                object obj = ResourceManager.GetObject("open-dwg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon OrderDetails32 {
            get {
                object obj = ResourceManager.GetObject("OrderDetails32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OrderDetails48 {
            get {
                object obj = ResourceManager.GetObject("OrderDetails48", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Orders16 {
            get {
                object obj = ResourceManager.GetObject("Orders16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Orders32 {
            get {
                object obj = ResourceManager.GetObject("Orders32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Orders48 {
            get {
                object obj = ResourceManager.GetObject("Orders48", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap palette {
            get {
                object obj = ResourceManager.GetObject("palette", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon plf {
            get {
                object obj = ResourceManager.GetObject("plf", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Pointstyle {
            get {
                object obj = ResourceManager.GetObject("Pointstyle", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pointstyle_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("Pointstyle_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printer {
            get {
                object obj = ResourceManager.GetObject("printer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printer__pencil {
            get {
                object obj = ResourceManager.GetObject("printer__pencil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PRO {
            get {
                return ResourceManager.GetString("PRO", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap process16 {
            get {
                object obj = ResourceManager.GetObject("process16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Products16 {
            get {
                object obj = ResourceManager.GetObject("Products16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Products32 {
            get {
                object obj = ResourceManager.GetObject("Products32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Products48 {
            get {
                object obj = ResourceManager.GetObject("Products48", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap purge {
            get {
                object obj = ResourceManager.GetObject("purge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap puzzle {
            get {
                object obj = ResourceManager.GetObject("puzzle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap puzzle__pencil {
            get {
                object obj = ResourceManager.GetObject("puzzle__pencil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap puzzle_pieces {
            get {
                object obj = ResourceManager.GetObject("puzzle_pieces", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap question {
            get {
                object obj = ResourceManager.GetObject("question", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap rackbuilder2 {
            get {
                object obj = ResourceManager.GetObject("rackbuilder2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap racks16 {
            get {
                object obj = ResourceManager.GetObject("racks16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap racksBuilder16 {
            get {
                object obj = ResourceManager.GetObject("racksBuilder16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap report_pencil {
            get {
                object obj = ResourceManager.GetObject("report_pencil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap report_plus {
            get {
                object obj = ResourceManager.GetObject("report_plus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResetcableNo {
            get {
                object obj = ResourceManager.GetObject("ResetcableNo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save64 {
            get {
                object obj = ResourceManager.GetObject("save64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveas {
            get {
                object obj = ResourceManager.GetObject("saveas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SetupModern14 {
            get {
                object obj = ResourceManager.GetObject("SetupModern14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap shh16 {
            get {
                object obj = ResourceManager.GetObject("shh16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap shhhh48 {
            get {
                object obj = ResourceManager.GetObject("shhhh48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap shhhhlogo {
            get {
                object obj = ResourceManager.GetObject("shhhhlogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stock_reverse_order_16 {
            get {
                object obj = ResourceManager.GetObject("stock_reverse_order_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stock_standardfilter16 {
            get {
                object obj = ResourceManager.GetObject("stock_standardfilter16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Stop14 {
            get {
                object obj = ResourceManager.GetObject("Stop14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stopsign1 {
            get {
                object obj = ResourceManager.GetObject("stopsign1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table {
            get {
                object obj = ResourceManager.GetObject("table", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon TextStyles {
            get {
                object obj = ResourceManager.GetObject("TextStyles", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TextStyles_16x16x24b {
            get {
                object obj = ResourceManager.GetObject("TextStyles_16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_bigprev {
            get {
                object obj = ResourceManager.GetObject("tip_bigprev", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_commserver {
            get {
                object obj = ResourceManager.GetObject("tip_commserver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_databases {
            get {
                object obj = ResourceManager.GetObject("tip_databases", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_descriptor {
            get {
                object obj = ResourceManager.GetObject("tip_descriptor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_displayas {
            get {
                object obj = ResourceManager.GetObject("tip_displayas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_displayprefs {
            get {
                object obj = ResourceManager.GetObject("tip_displayprefs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_displayprefs1 {
            get {
                object obj = ResourceManager.GetObject("tip_displayprefs1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_displayprefs2 {
            get {
                object obj = ResourceManager.GetObject("tip_displayprefs2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_mechviewrule1 {
            get {
                object obj = ResourceManager.GetObject("tip_mechviewrule1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_outputsettings {
            get {
                object obj = ResourceManager.GetObject("tip_outputsettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_port_selection {
            get {
                object obj = ResourceManager.GetObject("tip_port_selection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_portcopy {
            get {
                object obj = ResourceManager.GetObject("tip_portcopy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_portmove {
            get {
                object obj = ResourceManager.GetObject("tip_portmove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_sigtype {
            get {
                object obj = ResourceManager.GetObject("tip_sigtype", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_sigtypebut {
            get {
                object obj = ResourceManager.GetObject("tip_sigtypebut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_trial {
            get {
                object obj = ResourceManager.GetObject("tip_trial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tip_trial_2a {
            get {
                object obj = ResourceManager.GetObject("tip_trial_2a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toilet16 {
            get {
                object obj = ResourceManager.GetObject("toilet16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VERSION {
            get {
                return ResourceManager.GetString("VERSION", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon ViewStyle16 {
            get {
                object obj = ResourceManager.GetObject("ViewStyle16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ViewStyle32 {
            get {
                object obj = ResourceManager.GetObject("ViewStyle32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon wc5dwg {
            get {
                object obj = ResourceManager.GetObject("wc5dwg", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon wc5proj {
            get {
                object obj = ResourceManager.GetObject("wc5proj", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon wc6 {
            get {
                object obj = ResourceManager.GetObject("wc6", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wc6Icon {
            get {
                object obj = ResourceManager.GetObject("wc6-Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wc6Icon128 {
            get {
                object obj = ResourceManager.GetObject("wc6-Icon128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wc6Icon16 {
            get {
                object obj = ResourceManager.GetObject("wc6-Icon16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wc6Icon32 {
            get {
                object obj = ResourceManager.GetObject("wc6-Icon32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wc6Icon48 {
            get {
                object obj = ResourceManager.GetObject("wc6-Icon48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wc6Icon64 {
            get {
                object obj = ResourceManager.GetObject("wc6-Icon64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wc6splash3 {
            get {
                object obj = ResourceManager.GetObject("wc6splash3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon wc6v1 {
            get {
                object obj = ResourceManager.GetObject("wc6v1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wcDWGFileAssoc16x16_new {
            get {
                object obj = ResourceManager.GetObject("wcDWGFileAssoc16x16_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wrench {
            get {
                object obj = ResourceManager.GetObject("wrench", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wrenchbubble {
            get {
                object obj = ResourceManager.GetObject("wrenchbubble", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon writeblock {
            get {
                object obj = ResourceManager.GetObject("writeblock", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap writeblock16x16x24b {
            get {
                object obj = ResourceManager.GetObject("writeblock16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon xrefs {
            get {
                object obj = ResourceManager.GetObject("xrefs", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap xrefs16x16x24b {
            get {
                object obj = ResourceManager.GetObject("xrefs16x16x24b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon ZoomAll {
            get {
                object obj = ResourceManager.GetObject("ZoomAll", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
