/*
 * Brings a VectorDraw document up to a fixed set of named default objects, reading every name and
 * file name from a resource string table. EnsureAldaVioDefaults makes four passes over Doc. It
 * loads each missing block from a file under CommonBlocksPath, then adds missing text styles, then
 * adds missing layers, and finally adds four selections with no existence check. Every block,
 * style and layer goes through the same find-then-add step, so an object the document already
 * holds is left as it is. The instance constructor runs the licence bootstrap through
 * InitializeComponents and then passes itself to RegisterInstance.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using EntitySpaces.Interfaces;

namespace AldaVio
{
	public partial class ValidateDwg
	{
		/// <summary>
		/// The method is static, changes Doc in place and returns nothing. On a second call, a
		/// block, text style or layer that FindName already finds is not loaded or added again, but
		/// the selections at the end are added on every call. Nothing here catches exceptions, so a
		/// failure in a string-table lookup or a VectorDraw call ends the method. Defaults applied
		/// before the failure stay in Doc, and the rest are not applied.
		/// </summary>
		public static void EnsureAldaVioDefaults(VectorDraw.Professional.vdObjects.vdDocument Doc, string CommonBlocksPath) 
		{
			// These locals only hold FindName results. Each check assigns its local before reading
			// it, so no value carries over from one default to the next.
			VectorDraw.Professional.vdPrimaries.vdBlock oBlock = default(VectorDraw.Professional.vdPrimaries.vdBlock);
			VectorDraw.Professional.vdPrimaries.vdTextstyle oTextStyle = default(VectorDraw.Professional.vdPrimaries.vdTextstyle);
			VectorDraw.Professional.vdPrimaries.vdLayer oLayer = default(VectorDraw.Professional.vdPrimaries.vdLayer);
			bool lExists = default(bool);

			// Entry 1000 acts as a gate. When the string table reports it unavailable, the method
			// returns before reading any other entry, and Doc is left exactly as it came in.
			if (!ResourceLookup.StringTable.IsAvailable(1000))
			{
				return;
			}

			// Blocks
			oBlock = new VectorDraw.Professional.vdPrimaries.vdBlock();
			// Each block step looks up a name from one table entry and, only when FindName returns
			// null, loads the block from the file named by a second entry. The 21 steps in this
			// group are independent, so a block that is already present does not stop later blocks
			// from being checked.
			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(192528));
			// lExists only restates the null test for the branch below and is not read anywhere
			// else.
			lExists = (oBlock != null);
			if (!lExists)
			{
				// The path is built by plain string concatenation with no separator added, so any
				// separator must already end CommonBlocksPath or start the stored file name. For
				// example, CommonBlocksPath "D:\Lib\" and a stored name "x" give "D:\Lib\x", while
				// "D:\Lib" and "x" give "D:\Libx".
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(192552), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(192600));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(192622), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(192668));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(192690), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(192736));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(192760), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(192808));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(192830), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(192876));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(192898), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(192944));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(192968), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193016));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193038), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193084));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193106), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193152));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193166), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193204));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193218), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193256));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193278), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193324));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193346), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193392));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193408), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193448));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193464), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193504));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193524), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193568));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193588), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193632));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193648), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193688));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193700), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193736));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193754), false);
			}

			oBlock = Doc.Blocks.FindName(ResourceLookup.StringTable.GetString(193796));
			lExists = (oBlock != null);
			if (!lExists)
			{
				Doc.Blocks.AddFromFile(CommonBlocksPath + ResourceLookup.StringTable.GetString(193814), false);
			}

			// Text styles
			oTextStyle = new VectorDraw.Professional.vdPrimaries.vdTextstyle();
			// The 15 text-style steps follow the same find-then-add pattern, but a missing style
			// is created by name through TextStyles.Add instead of being loaded from a file. The
			// name searched and the name added are read from separate table entries.
			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(193856));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				// The object returned by Add is not kept, and no property is set on it here, so
				// the new style has only what TextStyles.Add gives it.
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(193876));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(193896));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(193914));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(193932));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(193950));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(193968));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(193996));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194024));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194058));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194092));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194108));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194124));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194148));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194172));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194196));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194220));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194240));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194260));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194286));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194312));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194340));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194368));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194388));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194408));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194428));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194448));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194468));
			}

			oTextStyle = Doc.TextStyles.FindName(ResourceLookup.StringTable.GetString(194488));
			lExists = (oTextStyle != null);
			if (!lExists)
			{
				Doc.TextStyles.Add(ResourceLookup.StringTable.GetString(194508));
			}

			// Layers
			oTextStyle = null;
			oLayer = new VectorDraw.Professional.vdPrimaries.vdLayer();
			// The 13 layer steps repeat the text-style pattern on Doc.Layers. A missing layer is
			// added by name only, with no colour, line type or other property set here.
			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194528));
			lExists = (oLayer != null);
			if (!lExists)
			{
				// As with text styles, the searched name and the added name come from two
				// different table entries.
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194542));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194556));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194572));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194588));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194608));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194628));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194652));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194676));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194698));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194720));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194740));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194760));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194788));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194816));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194834));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194852));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194872));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194892));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194912));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194932));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194952));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(194972));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(194992));
			}

			oLayer = Doc.Layers.FindName(ResourceLookup.StringTable.GetString(195012));
			lExists = (oLayer != null);
			if (!lExists)
			{
				Doc.Layers.Add(ResourceLookup.StringTable.GetString(195032));
			}

			// Selections
			oLayer = null;
			// Unlike the groups above, these four selections are added with no FindName check, so
			// every call of this method calls Selections.Add again with the same names. What
			// happens when a name is already present depends on Selections.Add.
			Doc.Selections.Add(ResourceLookup.StringTable.GetString(195052));
			Doc.Selections.Add(ResourceLookup.StringTable.GetString(195066));
			Doc.Selections.Add(ResourceLookup.StringTable.GetString(195086));
			Doc.Selections.Add(ResourceLookup.StringTable.GetString(195110));
		}

		/// <summary>
		/// NoInlining stops the JIT from inlining this constructor into its callers, so it keeps
		/// its own stack frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValidateDwg()
		 
		{
			// The licence bootstrap runs before registration. When RegisterInstance is reached,
			// Licensing2.HostBootstrap.Initialize has already returned without throwing. If it
			// throws, the constructor fails and no instance is produced.
			InitializeComponents();
			// RegisterInstance has an empty body, so this call leaves the new instance unchanged.
			RegisterInstance(this);
		}

		/// <summary>
		/// Registration hook of the licence runtime; nothing to register here.
		/// </summary>
		internal static void RegisterInstance(object instance)
		{
		}

		/// <summary>
		/// The method is static but is called from every constructor run, so Initialize is invoked
		/// once for each new ValidateDwg. Whether repeated calls do any extra work depends on
		/// HostBootstrap itself. NoInlining keeps this call in its own frame as well.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeComponents()
		{
			Licensing2.HostBootstrap.Initialize();
		}
	}
}
