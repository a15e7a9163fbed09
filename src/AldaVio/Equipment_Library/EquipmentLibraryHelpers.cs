/*
 * Translates between paths written with a percent-delimited support-path variable and full paths,
 * resolving the variable through Paths.GetSupportPath in both directions. The helper keeps the
 * workspace passed to its constructor.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using AldaVio.AldaVioServer;
using AldaVio.Control_Library;
using ExceptionLogger;

namespace AldaVio.Equipment_Library
{
    #region [Equipment Library Helpers]

    public partial class EquipmentLibraryHelpers
    {

        #region [Defintions]

        Workspace ws;
        #endregion



        public EquipmentLibraryHelpers(Workspace ws)
        {
            RegisterInstance(this);
            this.ws = ws;// Obtain a reference to the workspace
        }


        /// <summary>
        /// Registration hook of the licence runtime; nothing to register here.
        /// </summary>
        internal static void RegisterInstance(object instance)
        {
        }

        #region [FullPathFromSupportPath]
        public string FullPathFromSupportPath(string pathWithSupportVar)
        {
            try
            {
                //assume pathWithSupportVar is in the form of //%SUPPORT_PATH%//etc
                int pos1 = pathWithSupportVar.IndexOf('%');
                int pos2 = pathWithSupportVar.LastIndexOf('%');
                // Takes everything from the first to the last '%' inclusive as the variable; for
                // "%SUPPORT_PATH%\a.vds" that is indices 0 to 13, length 14. With a single '%'
                // only "%" is taken, so every '%' gets replaced; with none, Substring(-1, 1)
                // throws and the method returns null.
                string supportPathVar = (string)pathWithSupportVar.Substring(pos1, pos2 - pos1 + 1); //%SUPPORT_PATH%

                string environmentVarPath = (string)Paths.GetSupportPath(supportPathVar);
                return (string)pathWithSupportVar.Replace(supportPathVar, environmentVarPath); //desired result 
            }
            catch
            { }
            // Reached only when an exception, such as one from null input, was swallowed above.
            return null;
        }
        #endregion

        #region [ConvertFullPathToSupportPath]
        public string ConvertFullPathToSupportPath(string fullPath, string supportPathVar)
        {
            string supportPath = (string)Paths.GetSupportPath(supportPathVar);

            if (!String.IsNullOrEmpty(supportPath))
            {
                // Both sides are lowercased so the match ignores case, which also leaves the whole
                // returned path lowercase; every occurrence is replaced by supportPathVar as
                // given.
                return (string)fullPath.ToLower().Replace(supportPath.ToLower(), supportPathVar);
            }
            else
            {
                // No resolvable support path gives null rather than the unchanged path.
                return null;
            }
        }
        #endregion



    }
    #endregion





}

//END
