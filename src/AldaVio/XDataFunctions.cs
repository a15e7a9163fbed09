/*
 * Reads and writes a set of named string properties kept in the XProperties collection of a
 * VectorDraw figure. SetWireXData creates the whole set in one call, turning null arguments into
 * empty strings, and does nothing if a marker property is already there. The per-field getters and
 * setters then find single properties by name. When a string-table call returns false, most of
 * them first require a non-null figure with at least one property, and usually a marker property,
 * answering an empty string or false otherwise. Most getters answer null when that check passes
 * but the value property is missing or holds null, so callers can tell "no data block" from "no
 * value".
 */
using System;

namespace AldaVio
{
    public partial class XDataFunctions
    {
        private const string ModuleName = "modXData";
        /// <summary>
        /// Shared static buffer. XDBuf is a struct, so assigning this field to a local copies all
        /// nine string references, and changes to that copy do not reach the field.
        /// </summary>
        public static XDBuf m_XDBuf;

        public static void SetWireXData(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Entity_Type, string DB_Ref_1, string DB_Ref_2, string DB_Ref_3, string DB_Ref_4, string Assoc, string SRC, string DST, string Version)
        {
            // When this call returns false, the method returns at once and nothing is added to the
            // figure. Ent is dereferenced below without a null check, so callers must pass a
            // figure.
            if (!ResourceLookup.StringTable.Ee(676))
            {
                return;
            }
            // The Count test skips the name search on an empty collection. A property found under
            // this name means the set was already written, so returning here keeps a second call
            // from adding a duplicate set.
            if (Ent.XProperties.Count != 0)
            {
                VectorDraw.Professional.vdObjects.vdXProperty existing = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133264));
                if (existing != null)
                {
                    return;
                }
            }
            // Nine properties are added in a fixed order; the getters and setters find each one
            // by the name it is added under here.
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133296));
            // Null becomes an empty string, so every added property holds a string. For example,
            // DB_Ref_3 = null stores "", and a later getter for it returns "" rather than null.
            vdXProperty.PropValue = ((Entity_Type == null) ? string.Empty : Entity_Type);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133322));
            vdXProperty.PropValue = ((DB_Ref_1 == null) ? string.Empty : DB_Ref_1);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133342));
            vdXProperty.PropValue = ((DB_Ref_2 == null) ? string.Empty : DB_Ref_2);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133362));
            vdXProperty.PropValue = ((DB_Ref_3 == null) ? string.Empty : DB_Ref_3);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133382));
            vdXProperty.PropValue = ((DB_Ref_4 == null) ? string.Empty : DB_Ref_4);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133402));
            vdXProperty.PropValue = ((Assoc == null) ? string.Empty : Assoc);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133416));
            vdXProperty.PropValue = ((SRC == null) ? string.Empty : SRC);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133426));
            vdXProperty.PropValue = ((DST == null) ? string.Empty : DST);
            vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133436));
            vdXProperty.PropValue = ((Version == null) ? string.Empty : Version);
        }

        /// <summary>
        /// Returns the value stored under one property name, after optional presence checks.
        /// </summary>
        public static string GetWCEntity_Type(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            // The guards run only when this call returns false. When it returns true they are
            // skipped, and Ent goes straight to the lookup below without a null test.
            if (!ResourceLookup.StringTable.Ee(680))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133468)) == null)
                {
                    return "";
                }
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133500));
            // A figure without the marker yields "" above, while a figure that has the marker but
            // lacks this property, or holds null in it, yields null here.
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                return null;
            }
            return vdXProperty.PropValue.ToString();
        }

        /// <summary>
        /// Same pattern as GetWCEntity_Type: "" when the guarded checks fail, null when the
        /// property is missing or null, otherwise its text.
        /// </summary>
        public static string GetWCDB_REF_1(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            if (!ResourceLookup.StringTable.Ee(684))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133526)) == null)
                {
                    return "";
                }
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133558));
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                return null;
            }
            return vdXProperty.PropValue.ToString();
        }

        public static string GetWCDB_REF_2(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            if (!ResourceLookup.StringTable.Ee(688))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
            }
            // Unlike in GetWCEntity_Type, this marker lookup sits outside the conditional block,
            // so it runs whatever the string-table call returns.
            if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133578)) == null)
            {
                return "";
            }
            // The name lookup only confirms that the data block is present; the value itself is
            // read by the name SetWireXData gave it, so other properties do not shift it.
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133342));
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                return null;
            }
            return vdXProperty.PropValue.ToString();
        }

        /// <summary>
        /// Mirrors GetWCDB_REF_2, with the marker check always run and the value read by the name
        /// SetWireXData used for DB_Ref_3.
        /// </summary>
        public static string GetWCDB_REF_3(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            if (!ResourceLookup.StringTable.Ee(692))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
            }
            if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133610)) == null)
            {
                return "";
            }
            // Reads the property under the same name SetWireXData used for DB_Ref_3, so a value
            // written there is found here.
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133362));
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                return null;
            }
            return vdXProperty.PropValue.ToString();
        }

        /// <summary>
        /// Differs from the other getters only in answering string.Empty, not null, when the value
        /// property is missing or null.
        /// </summary>
        public static string GetWCDB_REF_4(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            if (!ResourceLookup.StringTable.Ee(696))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133642)) == null)
                {
                    return "";
                }
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133674));
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                // A missing property or one stored with a null value reads as an empty string.
                return string.Empty;
            }
            return vdXProperty.PropValue.ToString();
        }

        /// <summary>
        /// Same shape as GetWCDB_REF_2: the marker lookup always runs, then the value is read under
        /// the name SetWireXData gave Assoc.
        /// </summary>
        public static string GetWCASSOC(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            if (!ResourceLookup.StringTable.Ee(700))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
            }
            if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133694)) == null)
            {
                return "";
            }
            // Assoc is read by the name it was added under in SetWireXData, so the two stay
            // paired.
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133402));
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                return null;
            }
            return vdXProperty.PropValue.ToString();
        }

        /// <summary>
        /// Returns the SRC value stored by SetWireXData, by the same name. It gives "" when the
        /// marker is absent and null when the value is missing.
        /// </summary>
        public static string GetWireSrc(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            if (!ResourceLookup.StringTable.Ee(704))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
            }
            if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133726)) == null)
            {
                return "";
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133416));
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                return null;
            }
            return vdXProperty.PropValue.ToString();
        }

        /// <summary>
        /// Returns the DST value stored by SetWireXData, by the same name. It gives "" when the
        /// marker is absent and null when the value is missing.
        /// </summary>
        public static string GetWCDST(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            if (!ResourceLookup.StringTable.Ee(708))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
            }
            if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133758)) == null)
            {
                return "";
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133426));
            if (vdXProperty == null || vdXProperty.PropValue == null)
            {
                return null;
            }
            return vdXProperty.PropValue.ToString();
        }

        /// <summary>
        /// Uses a single lookup with no separate marker. A missing property yields "", a null value
        /// yields null, and otherwise the text is upper-cased.
        /// </summary>
        public static string GetWCCloseSet(VectorDraw.Professional.vdPrimaries.vdFigure Ent)
        {
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = null;
            if (!ResourceLookup.StringTable.Ee(712))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return "";
                }
            }
            vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133790));
            if (vdXProperty == null)
            {
                return "";
            }
            if (vdXProperty.PropValue == null)
            {
                return null;
            }
            // The value of the property found by name is upper-cased. For example, a stored "yes"
            // returns "YES".
            return vdXProperty.PropValue.ToString().ToUpper();
        }

        /// <summary>
        /// Writes one value and reports whether a property was there to take it. It returns false
        /// when a guard fails or the property is absent, and never adds a property.
        /// </summary>
        public static bool SetWCDB_REF_1(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Value)
        {
            if (!ResourceLookup.StringTable.Ee(716))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return false;
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133822)) == null)
                {
                    return false;
                }
            }
            // This is the only setter here that calls Ent.Update after writing. The others change
            // PropValue and return without it.
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133854));
            if (vdXProperty == null)
            {
                return false;
            }
            // Value is stored as given. A null here stays null, unlike SetWireXData, which turns
            // null into "", so the getter then returns null.
            vdXProperty.PropValue = Value;
            Ent.Update();
            return true;
        }

        /// <summary>
        /// Like SetWCDB_REF_1, but it checks the marker whatever the string-table call returns and
        /// does not call Ent.Update.
        /// </summary>
        public static bool SetWCDB_REF_2(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Value)
        {
            if (!ResourceLookup.StringTable.Ee(720))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return false;
                }
            }
            if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133874)) == null)
            {
                return false;
            }
            // The value is written by the name SetWireXData gave it, as GetWCDB_REF_2 reads it.
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133342));
            if (vdXProperty == null)
            {
                return false;
            }
            vdXProperty.PropValue = Value;
            return true;
        }

        /// <summary>
        /// Writes DB_Ref_3 by the name SetWireXData used. It returns false when the marker or the
        /// value property is absent, and never creates one.
        /// </summary>
        public static bool SetWCDB_REF_3(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Value)
        {
            if (!ResourceLookup.StringTable.Ee(724))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return false;
                }
            }
            if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133906)) == null)
            {
                return false;
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133362));
            if (vdXProperty == null)
            {
                return false;
            }
            vdXProperty.PropValue = Value;
            return true;
        }

        /// <summary>
        /// Unlike the DB_Ref_1 to DB_Ref_3 setters, a missing value property is created here, so
        /// once the guards pass the method always returns true.
        /// </summary>
        public static bool SetWCDB_REF_4(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Value)
        {
            if (!ResourceLookup.StringTable.Ee(728))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return false;
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133938)) == null)
                {
                    return false;
                }
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(133970));
            if (vdXProperty == null)
            {
                // The property is added under a name looked up separately from the one searched
                // above. The new property receives Value below.
                vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(133990));
            }
            vdXProperty.PropValue = Value;
            return true;
        }

        /// <summary>
        /// Create-if-missing setter: returns false only when a guarded check fails, otherwise adds
        /// the property if needed and stores Value.
        /// </summary>
        public static bool SetWCASSOC(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Value)
        {
            if (!ResourceLookup.StringTable.Ee(732))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return false;
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(134010)) == null)
                {
                    return false;
                }
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(134042));
            if (vdXProperty == null)
            {
                vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(134056));
            }
            vdXProperty.PropValue = Value;
            return true;
        }

        /// <summary>
        /// Create-if-missing setter for SRC. It returns false only when a guarded check fails,
        /// otherwise adds the property if needed and stores Value.
        /// </summary>
        public static bool SetWireSrc(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Value)
        {
            if (!ResourceLookup.StringTable.Ee(736))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return false;
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(134070)) == null)
                {
                    return false;
                }
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(134102));
            if (vdXProperty == null)
            {
                vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(134112));
            }
            vdXProperty.PropValue = Value;
            return true;
        }

        /// <summary>
        /// Create-if-missing setter for DST. It returns false only when a guarded check fails,
        /// otherwise adds the property if needed and stores Value.
        /// </summary>
        public static bool SetWCDST(VectorDraw.Professional.vdPrimaries.vdFigure Ent, string Value)
        {
            if (!ResourceLookup.StringTable.Ee(740))
            {
                if (Ent == null || Ent.XProperties.Count == 0)
                {
                    return false;
                }
                if (Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(134122)) == null)
                {
                    return false;
                }
            }
            VectorDraw.Professional.vdObjects.vdXProperty vdXProperty = Ent.XProperties.FindName(ResourceLookup.StringTable.GetString(134154));
            if (vdXProperty == null)
            {
                vdXProperty = Ent.XProperties.Add(ResourceLookup.StringTable.GetString(134164));
            }
            vdXProperty.PropValue = Value;
            return true;
        }

        /// <summary>
        /// NoInlining keeps the constructor as its own call frame. The static bootstrap runs before
        /// B4e receives the new instance, and this order is the only work the constructor does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XDataFunctions()
        {
            InitializeStaticState();
            B4e(this);
        }

        /// <summary>
        /// Registration hook of the licence runtime; nothing to register here.
        /// </summary>
        internal static void B4e(object instance)
        {
        }

        /// <summary>
        /// Always returns true, whatever the state.
        /// </summary>
        internal static bool IsEnabled()
        {
            return true;
        }

        /// <summary>
        /// Always returns false, the constant opposite of IsEnabled.
        /// </summary>
        internal static bool IsDisabled()
        {
            return false;
        }

        /// <summary>
        /// NoInlining keeps this as a separate call. Its whole body is one static call into
        /// Licensing2.HostBootstrap, made each time an instance is constructed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeStaticState()
        {
            Licensing2.HostBootstrap.SLV0fFIsptsZtjvFft17();
        }

        /// <summary>
        /// Nine-string value type laid out like the property set, with EquipType and CloseSet where
        /// SetWireXData takes Entity_Type and Version. Each field defaults to null in a new value.
        /// </summary>
        public struct XDBuf
        {
            public string EquipType;
            public string DB_Ref_1;
            public string DB_Ref_2;
            public string DB_Ref_3;
            public string DB_Ref_4;
            public string Assoc;
            public string SRC;
            public string DST;
            public string CloseSet;
        }
    }
}
