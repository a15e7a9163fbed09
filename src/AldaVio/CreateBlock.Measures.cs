/*
 * Computes sizing values for building a block symbol from a vdFigure and an Equipment record.
 * Block height comes from the larger of the selected input and selected output counts, times pin
 * spacing, plus padding, and is also stored in the shared blockHeight field. The two scale methods
 * divide a target width, or that height, by the figure's bounding box. Descriptor indexes and
 * offsets are read from a pipe-delimited string into shared fields, with fixed defaults when the
 * string is empty.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using AldaVio.GlobalDataAccess;

namespace AldaVio
{
	public partial class CreateBlock
	{
		/// <summary>
		/// Returns the named extended property's value as text, or null when the figure has no
		/// property of that name.
		/// </summary>
		private string GetXPropertyValue(vdFigure figure, string propName)
		{
			vdXProperty xProp = null;
			string ret = null;

			xProp = new vdXProperty();
			xProp = figure.XProperties.FindName(propName);
			if (xProp == null)
			{
				ret = null;
			}
			else
			{
				ret = xProp.PropValue.ToString();
			}
			return ret;
		}

		/// <summary>
		/// Returns a height, not a count. Only inputs and outputs with IsSelected set are counted,
		/// and an empty collection counts as zero.
		/// </summary>
		private float GetPinCount(Equipment device, DisplayPropertyInfo dispProps)
		{
			double pinSpacing = dispProps.PinSpacing;
			int inputCount = 0;
			int outputCount = 0;

			if (device.InputsCollectionByFKEquip.Count != 0)
			{
				foreach (Inputs input in device.InputsCollectionByFKEquip)
				{
					if (input.IsSelected)
					{
						inputCount++;
					}
				}
			}

			if (device.OutputsCollectionByFkEquipment.Count != 0)
			{
				foreach (Outputs output in device.OutputsCollectionByFkEquipment)
				{
					if (output.IsSelected)
					{
						outputCount++;
					}
				}
			}

			int inputPins;
			int outputPins;
			// Only when spacing is exactly 1 is one extra slot added to each side; any other
			// spacing uses the raw counts.
			if (pinSpacing == 1d)
			{
				inputPins = Convert.ToInt32(inputCount + pinSpacing);
				outputPins = Convert.ToInt32(outputCount + pinSpacing);
			}
			else
			{
				inputPins = inputCount;
				outputPins = outputCount;
			}

			// With spacing 1, three selected inputs and two selected outputs give 4 and 3 slots,
			// so height = 4 * 1 + 2 * VerticalPadding.
			if (inputPins > outputPins)
			{
				blockHeight = Convert.ToSingle(inputPins * dispProps.PinSpacing + dispProps.VerticalPadding * 2d);
			}
			else
			{
				blockHeight = Convert.ToSingle(outputPins * dispProps.PinSpacing + dispProps.VerticalPadding * 2d);
			}

			// Returns the height, and also stores it in blockHeight as a side effect, so callers
			// relying on blockHeight must run this first.
			return blockHeight;
		}

		/// <summary>
		/// When Ee(920) is false, pen width and every polyline vertex bulge are set to zero before
		/// measuring. The result is BodyWidth divided by the bounding box width, so a BodyWidth of
		/// 2 over a width of 0.5 gives 4.
		/// </summary>
		private double ScaleFigureVertices(vdFigure figure, DisplayPropertyInfo displayProperties)
		{
			double symbolWidth = 0;

			if (!ResourceLookup.StringTable.Ee(920))
			{
				figure.PenWidth = 0;
				var polyLine = figure as vdPolyline;
				if (polyLine != null)
				{
					for (var vertexLoopCounter = 0; vertexLoopCounter <= polyLine.VertexList.Count - 1; vertexLoopCounter++)
					{
						polyLine.VertexList[vertexLoopCounter].Bulge = 0;
					}
				}
			}

			figure.Update();
			var box = figure.BoundingBox;
			// A zero-width figure yields a scale of 1 rather than a division by zero.
			if (box.Width == 0)
			{
				symbolWidth = 1;
			}
			else
			{
				symbolWidth = displayProperties.BodyWidth / box.Width;
			}
			return symbolWidth;
		}

		/// <summary>
		/// Does the same as ScaleFigureVertices but by height, checking Ee(924). Because it calls
		/// GetPinCount, it also overwrites blockHeight.
		/// </summary>
		private double GetScaledHeight(vdFigure figure, Equipment device, DisplayPropertyInfo dispProps)
		{
			double scale = 0;

			if (!ResourceLookup.StringTable.Ee(924))
			{
				figure.PenWidth = 0;
				var polyLine = figure as vdPolyline;
				if (polyLine != null)
				{
					for (var vertexLoopCounter = 0; vertexLoopCounter <= polyLine.VertexList.Count - 1; vertexLoopCounter++)
					{
						polyLine.VertexList[vertexLoopCounter].Bulge = 0;
					}
				}
			}

			figure.Update();
			var box = figure.BoundingBox;
			if (box.Height == 0)
			{
				scale = 1;
			}
			else
			{
				// A height of 5 over a box height of 2.5 gives a scale of 2.
				scale = GetPinCount(device, dispProps) / box.Height;
			}
			return scale;
		}

		/// <summary>
		/// When Ee(928) is false, the method returns early and leaves every descriptor field as it
		/// was.
		/// </summary>
		private void ParseDescriptorFields(DisplayPropertyInfo displayProperties)
		{
			if (!ResourceLookup.StringTable.Ee(928))
			{
				return;
			}

			if (!string.IsNullOrEmpty(displayProperties.DescriptorLocations))
			{
				string descriptorLocations = displayProperties.DescriptorLocations;
				// Each token's value is the text after its last colon, so a token like "x:5"
				// yields 5. At least twelve tokens are needed, and the first ten values must be
				// integers, or Convert.ToInt32 throws.
				string[] DisplayPropertyTokens = descriptorLocations.Split(new char[] { '|' });

				liSysname = Convert.ToInt32(DisplayPropertyTokens[0].Substring(DisplayPropertyTokens[0].LastIndexOf(':') + 1));
				liManufacturer = Convert.ToInt32(DisplayPropertyTokens[1].Substring(DisplayPropertyTokens[1].LastIndexOf(':') + 1));
				liEquipmentName = Convert.ToInt32(DisplayPropertyTokens[2].Substring(DisplayPropertyTokens[2].LastIndexOf(':') + 1));
				liAlias = Convert.ToInt32(DisplayPropertyTokens[3].Substring(DisplayPropertyTokens[3].LastIndexOf(':') + 1));
				liLocation = Convert.ToInt32(DisplayPropertyTokens[4].Substring(DisplayPropertyTokens[4].LastIndexOf(':') + 1));
				liDescription = Convert.ToInt32(DisplayPropertyTokens[5].Substring(DisplayPropertyTokens[5].LastIndexOf(':') + 1));
				liUser1 = Convert.ToInt32(DisplayPropertyTokens[6].Substring(DisplayPropertyTokens[6].LastIndexOf(':') + 1));
				liUser2 = Convert.ToInt32(DisplayPropertyTokens[7].Substring(DisplayPropertyTokens[7].LastIndexOf(':') + 1));
				liUser3 = Convert.ToInt32(DisplayPropertyTokens[8].Substring(DisplayPropertyTokens[8].LastIndexOf(':') + 1));
				liUser4 = Convert.ToInt32(DisplayPropertyTokens[9].Substring(DisplayPropertyTokens[9].LastIndexOf(':') + 1));

				// Offset and spacing values that fail to parse fall back to the same defaults as
				// the empty case.
				double test;
				if (double.TryParse(DisplayPropertyTokens[10].Substring(DisplayPropertyTokens[10].LastIndexOf(':') + 1), out test))
					DescriptorHOffset = test;
				else
					DescriptorHOffset = .25;

				double spacing;
				if (double.TryParse(DisplayPropertyTokens[11].Substring(DisplayPropertyTokens[11].LastIndexOf(':') + 1), out spacing))
					DescriptorVSpacing = spacing;
				else
					DescriptorVSpacing = .3;
			}
			else
			{
				// These defaults apply when DescriptorLocations is null or empty.
				liSysname = 13;
				liManufacturer = 11;
				liEquipmentName = 12;
				liAlias = 16;
				liLocation = 17;
				liDescription = -1;
				liUser1 = -1;
				liUser2 = -1;
				liUser3 = -1;
				liUser4 = -1;
				DescriptorHOffset = .25;
				DescriptorVSpacing = .3;
			}
		}
	}
}
