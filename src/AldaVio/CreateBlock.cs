/*
 * Holds the settings used to place equipment blocks into a VectorDraw document, and picks block
 * names that are not yet taken. GetNextBlockVersionNumber looks names up in the Blocks table of
 * the document assigned to Document, so Document must be set before it is called. The
 * CreateBlockInDrawing overloads narrow their inputs step by step: the first copies the
 * equipment's inputs and outputs into lists, and the second resolves the manufacturer and passes
 * everything on to the overload that takes a Manufacturers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdBaseEditor;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using AldaVio;
using AldaVio.GlobalDataAccess;
using System.Diagnostics;
using System.Windows.Forms;
using GlobalDAL;
namespace AldaVio {
	public partial class CreateBlock : ICreateBlock {
		private Workspace workspace;
		public string IconPath;
		private bool isDeferred;
		public double ImageScaleFactor;
		public double DescriptorVSpacing;
		public double DescriptorHOffset;
		public int liSysname;
		public int liManufacturer;
		public int liEquipmentName;
		public int liAlias;
		public int liLocation;
		public int liDescription;
		public int liUser1;
		public int liUser2;
		public int liUser3;
		public int liUser4;
		private float blockHeight;
		public string ShapeFile;
		public vdDocument VDMerge;
		public ShapeScaleModes ShapeScaleMode;
		public double ShapeScaleFactor;
		/// <summary>
		/// Starts in the shape fit scale mode with no merge document; the workspace is kept only in
		/// a private field.
		/// </summary>
		public CreateBlock(Workspace ws) {
			workspace = ws;
			ShapeScaleMode = ShapeScaleModes.shapeFit;
			VDMerge = null;
		}
		private bool isPreviewing;
		public bool LibEditMode {
			get {return isPreviewing;}
			set {isPreviewing=value;}
		}
		private bool askAboutSysName = false;
		public bool AskAboutSysName {
			get { return askAboutSysName; }
			set { askAboutSysName = value; }
		}
		private string lastMessage;
		public string PreviewMessage {
			get { return lastMessage; }
			set { lastMessage = value; }
		}
	}
	public partial class CreateBlock {
		private vdDocument targetDocument;
		public vdDocument Document {
			get { return targetDocument; }
			set { targetDocument = value; }
		}
		private bool isBusy = false;
		public bool IsRackBuilder {
			get { return isBusy; }
			set { isBusy = value; }
		}
		/// <summary>
		/// Returns the first candidate name that Document.Blocks does not find. It tries a dotted
		/// form first and then numbered forms separated by underscores.
		/// </summary>
		public string GetNextBlockVersionNumber(Equipment equip) {
			int iBlockVersion = 0;
			string sVersion = "";
			vdDocument vd = Document;
			string sBlockName = "";
			string sMan = "";
			string sSearchResult = "";
			// Both names are cut to at most eight characters; shorter ones are taken whole.
			sBlockName = equip.ManufacturerID.Substring(0, Math.Min(8, equip.ManufacturerID.Length));
			sMan = equip.EquipmentName.Substring(0, Math.Min(8, equip.EquipmentName.Length));
			// With manufacturer ID "ACME" and equipment name "AMP", the first candidate is
			// "ACME.AMP_010", because the "_01" literal and the version 0 are joined into the
			// tail.
			sSearchResult = string.Concat(new object[] { sBlockName, ".", sMan, "_01", iBlockVersion });
			Console.WriteLine(sSearchResult);
			while (vd.Blocks.FindName(sSearchResult) != null) {
				Debug.WriteLine(sSearchResult.Substring(sSearchResult.Length - 2));
				// A one-, two- or three-digit version after the last "_" is taken and counted up by
				// one: "_0" gives 1, "_9" gives 10, "_99" gives 100.
				if (Regex.IsMatch(sSearchResult.Substring(sSearchResult.Length - 2), "^_[0-9]$")) {
					sVersion = sSearchResult.Substring(sSearchResult.Length - 1);
					iBlockVersion = short.Parse(sVersion) + 1;
				} else if (Regex.IsMatch(sSearchResult.Substring(sSearchResult.Length - 3), "^_[1-9][0-9]$")) {
					sVersion = sSearchResult.Substring(sSearchResult.Length - 2);
					iBlockVersion = short.Parse(sVersion) + 1;
				} else if (Regex.IsMatch(sSearchResult.Substring(sSearchResult.Length - 4), "^_[1-9][0-9][0-9]$")) {
					sVersion = sSearchResult.Substring(sSearchResult.Length - 3);
					iBlockVersion = short.Parse(sVersion) + 1;
				}
				// Each later candidate uses underscores throughout. After "ACME.AMP_010", whose
				// tail matches none of the patterns, the next candidate is "ACME_AMP_0", then
				// "ACME_AMP_1", and so on.
				sSearchResult = string.Concat(new object[] { sBlockName, "_", sMan, "_", iBlockVersion });
				// Resetting here means that a name whose tail matches none of the patterns leads
				// to version 0 on the next pass.
				iBlockVersion = 0;
			}
			string ret = sSearchResult;
			return ret;
		}
		public VectorDraw.Professional.vdFigures.vdInsert CreateBlockInDrawing(bool UseDefaultBlockNames, gPoint AtPt, string sBlockName, bool Silent, DisplayPropertyInfo pi, Systems SysInfo, Equipment equip) {
			List<AldaVio.GlobalDataAccess.Inputs> InputsCol =new List<Inputs>();
			List<Outputs> OutputsCol = new List<Outputs>();
			// The equipment's input and output collections are copied into plain lists so that the
			// list-taking overload can be called with them.
			foreach(Inputs input in equip.InputsCollectionByFKEquip)
			{
				InputsCol.Add(input);
			}
			foreach(Outputs output in equip.OutputsCollectionByFkEquipment)
			{
				OutputsCol.Add(output);
			}
			return CreateBlockInDrawing(UseDefaultBlockNames, AtPt, sBlockName, Silent, pi, SysInfo, equip, InputsCol, OutputsCol); 
		}
		public VectorDraw.Professional.vdFigures.vdInsert CreateBlockInDrawing(bool UseDefaultBlockNames, gPoint AtPt, string sBlockName, bool Silent, DisplayPropertyInfo pi, Systems SysInfo, Equipment equip, List<Inputs> InputsCol, List<Outputs> OutputsCol) {
			// Equipment without a manufacturer yields no insert, so callers must handle a null
			// result.
			if(equip.UpToManufacturersByFKManufacturer==null) return null;
			Manufacturers manuf = equip.UpToManufacturersByFKManufacturer;
			return CreateBlockInDrawing(UseDefaultBlockNames, AtPt, sBlockName, Silent, pi, SysInfo, equip, InputsCol, OutputsCol, manuf);
		}
	}
}
