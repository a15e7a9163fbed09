using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using AldaVio.GlobalDataAccess;
using ShapeLibrary;
using AldaVio.Symbols;

namespace AldaVio
{
	public partial class CreateBlock
	{
		/// <summary>
		/// Returns null when the figure has no extended property with that name, otherwise the
		/// value's text.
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
		/// Counts only selected inputs and outputs; empty collections count as zero, so the height
		/// falls back to the padding alone (plus one slot at spacing 1).
		/// </summary>
		private float GetPinCount(Equipment device, DisplayPropertyInfo dispProps)
		{
			double pinSpacing = GetPinSpacing(dispProps);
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
			// An exact spacing of 1 reserves one extra pin slot on each side. Example: 3 selected
			// inputs, 2 outputs, spacing 1, padding 0.5 gives inputPins 4, outputPins 3, height 4
			// * 1 + 0.5 * 2 = 5.
			if (pinSpacing == 1d)
			{
				inputPins = ConvertDoubleToInt(inputCount + pinSpacing);
				outputPins = ConvertDoubleToInt(outputCount + pinSpacing);
			}
			else
			{
				inputPins = inputCount;
				outputPins = outputCount;
			}

			// The taller side sets the height; on a tie either branch gives the same value.
			if (inputPins > outputPins)
			{
				blockHeight = ConvertDoubleToFloat(inputPins * GetPinSpacing(dispProps) + GetVerticalPadding(dispProps) * 2d);
			}
			else
			{
				blockHeight = ConvertDoubleToFloat(outputPins * GetPinSpacing(dispProps) + GetVerticalPadding(dispProps) * 2d);
			}

			// Returns the height, and also stores it in blockHeight as a side effect, so callers
			// relying on blockHeight must run this first.
			return blockHeight;
		}

		private double ScaleFigureVertices(vdFigure figure, DisplayPropertyInfo displayProperties)
		{
			double symbolWidth = 0;

			// When Ee(920) returns false, pen width and arc bulges are cleared so the box measures
			// straight segments only.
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

			// Update must run before BoundingBox is read, or the box may not reflect the pen width
			// and bulge changes above.
			figure.Update();
			var box = figure.BoundingBox;
			// A zero-width outline returns a scale of 1 instead of dividing by zero.
			if (box.Width == 0)
			{
				symbolWidth = 1;
			}
			else
			{
				// Ratio of body width to drawn width. Example: body width 2 over a box 0.5 wide
				// scales by 4.
				symbolWidth = GetBodyWidth(displayProperties) / box.Width;
			}
			return symbolWidth;
		}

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
			// A zero-height outline returns a scale of 1 instead of dividing by zero.
			if (box.Height == 0)
			{
				scale = 1;
			}
			else
			{
				// Ratio of the pin-derived block height to the drawn height. Example: block height
				// 5 over a box 2.5 high scales by 2.
				scale = GetPinCount(device, dispProps) / box.Height;
			}
			return scale;
		}

		private void ParseDescriptorFields(DisplayPropertyInfo displayProperties)
		{
			// When Ee(928) returns false the descriptor fields keep whatever values they already
			// hold.
			if (!ResourceLookup.StringTable.Ee(928))
			{
				return;
			}

			if (!IsNullOrEmptyString(GetDescriptorLocations(displayProperties)))
			{
				string descriptorLocations = (string)GetDescriptorLocations(displayProperties);
				// Expects at least 12 '|' tokens in a fixed order, each read from after its last
				// ':'; fewer tokens throw IndexOutOfRangeException.
				string[] DisplayPropertyTokens = (string[])SplitByCharacters(descriptorLocations, new char[] { '|' });

				// The integer fields have no fallback, so a non-numeric value throws instead of
				// taking a default.
				liSysname = ParseInt(SubstringFrom(DisplayPropertyTokens[0], FindLastIndexOfChar(DisplayPropertyTokens[0], ':') + 1));
				liManufacturer = Convert.ToInt32(DisplayPropertyTokens[1].Substring(FindLastIndexOfChar(DisplayPropertyTokens[1], ':') + 1));
				liEquipmentName = ParseInt(SubstringFrom(DisplayPropertyTokens[2], FindLastIndexOfChar(DisplayPropertyTokens[2], ':') + 1));
				liAlias = Convert.ToInt32((string)SubstringFrom(DisplayPropertyTokens[3], FindLastIndexOfChar(DisplayPropertyTokens[3], ':') + 1));
				liLocation = ParseInt(SubstringFrom(DisplayPropertyTokens[4], FindLastIndexOfChar(DisplayPropertyTokens[4], ':') + 1));
				liDescription = ParseInt(SubstringFrom(DisplayPropertyTokens[5], FindLastIndexOfChar(DisplayPropertyTokens[5], ':') + 1));
				liUser1 = ParseInt(SubstringFrom(DisplayPropertyTokens[6], FindLastIndexOfChar(DisplayPropertyTokens[6], ':') + 1));
				liUser2 = ParseInt(SubstringFrom(DisplayPropertyTokens[7], FindLastIndexOfChar(DisplayPropertyTokens[7], ':') + 1));
				liUser3 = ParseInt(DisplayPropertyTokens[8].Substring(FindLastIndexOfChar(DisplayPropertyTokens[8], ':') + 1));
				liUser4 = ParseInt(SubstringFrom(DisplayPropertyTokens[9], FindLastIndexOfChar(DisplayPropertyTokens[9], ':') + 1));

				double test;
				// The two offsets fall back to .25 and .3 when their text does not parse as a
				// double.
				if (double.TryParse((string)SubstringFrom(DisplayPropertyTokens[10], FindLastIndexOfChar(DisplayPropertyTokens[10], ':') + 1), out test))
					DescriptorHOffset = test;
				else
					DescriptorHOffset = .25;

				double spacing;
				if (double.TryParse((string)SubstringFrom(DisplayPropertyTokens[11], FindLastIndexOfChar(DisplayPropertyTokens[11], ':') + 1), out spacing))
					DescriptorVSpacing = spacing;
				else
					DescriptorVSpacing = .3;
			}
			else
			{
				// Defaults used when no descriptor locations are stored; -1 marks a descriptor
				// that is not placed.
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

		/// <summary>
		/// These wrappers cast their object arguments directly, so a value of the wrong type throws
		/// InvalidCastException.
		/// </summary>
		internal static object SubstringRange(object value, int startIndex, int length)
		{
			return ((string)value).Substring(startIndex, length);
		}

		internal static object ConcatStrings(object values)
		{
			return string.Concat((object[])values);
		}

		internal static int GetStringLength(object value)
		{
			return ((string)value).Length;
		}

		internal static object SubstringFrom(object value, int startIndex)
		{
			return ((string)value).Substring(startIndex);
		}

		internal static void WriteDebugLine(object message)
		{
			Debug.WriteLine((string)message);
		}

		internal static bool RegexIsMatch(object input, object pattern)
		{
			return Regex.IsMatch((string)input, (string)pattern);
		}

		internal static object ConcatObjects(object first, object second)
		{
			return string.Concat(first, second);
		}

		internal static short ParseShort(object value)
		{
			return short.Parse((string)value);
		}

		internal static bool StringEquals(object first, object second)
		{
			// Compares string contents ordinally, and two nulls count as equal.
			return (string)first == (string)second;
		}

		internal static bool MoveNextEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		internal static void CallOnDocument(object builder, object document)
		{
			((SymbolBuilder)builder).SetDocument((vdDocument)document);
		}

		internal static object GetCeValue(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).SelectedSymbol;
		}

		internal static void SetCeValue(object dispProps, object symbol)
		{
			((DisplayPropertyInfo)dispProps).SelectedSymbol = (Symbol)symbol;
		}

		internal static void CallUeWithString(object symbol, object notes)
		{
			((Symbol)symbol).SetNotes((string)notes);
		}

		internal static object InvokeDe(object symbol)
		{
			return ((Symbol)symbol).GetNotes();
		}

		internal static bool IsNullOrEmptyString(object value)
		{
			// True for both null and the empty string.
			return string.IsNullOrEmpty((string)value);
		}

		internal static int ToInt32Value(object value)
		{
			return Convert.ToInt32(value);
		}

		internal static double ToDoubleValue(object value)
		{
			return Convert.ToDouble(value);
		}

		internal static object CallEe(object builder, int count, double x, double y, double size)
		{
			return ((SymbolBuilder)builder).BuildContactSymbol(count, x, y, size);
		}

		internal static object CallIe(object builder, double x, double y, double width, double height)
		{
			return ((SymbolBuilder)builder).BuildFrame(x, y, width, height);
		}

		internal static object CallYd(object builder, int count, double x, double y, double size)
		{
			return ((SymbolBuilder)builder).BuildBox(count, x, y, size);
		}

		internal static object CallHe(object builder, int count, double x, double y, double size)
		{
			return ((SymbolBuilder)builder).BuildCoil(count, x, y, size);
		}

		internal static object CallFe(object builder, int count, double x, double y, double size)
		{
			return ((SymbolBuilder)builder).BuildSwitch(count, x, y, size);
		}

		internal static object GetCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		internal static object GetFileNameNoExtension(object path)
		{
			return Path.GetFileNameWithoutExtension((string)path);
		}

		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		internal static object GetMainForm(object workspace)
		{
			return ((Workspace)workspace).MainForm;
		}

		internal static bool StringNotEquals(object first, object second)
		{
			return (string)first != (string)second;
		}

		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}

		internal static object ToLowerString(object value)
		{
			// Lower-cases using the current culture.
			return ((string)value).ToLower();
		}

		internal static object GetSysname(object system)
		{
			return ((Systems)system).Sysname;
		}

		internal static bool SafeSetAttribute(object utilities, object insert, object attributeName, object attributeValue)
		{
			return ((Utilities)utilities).SafeSetAttributeValue((vdInsert)insert, (string)attributeName, (string)attributeValue);
		}

		internal static object GetAlias(object system)
		{
			return ((Systems)system).Alias;
		}

		internal static object GetLocation(object system)
		{
			return ((Systems)system).Location;
		}

		internal static object GetAppVersion(object workspace)
		{
			return ((Workspace)workspace).AppVersion;
		}

		internal static void SetWcXData(object figure, object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8, object value9)
		{
			XDataFunctions.SetWireXData((vdFigure)figure, (string)value1, (string)value2, (string)value3, (string)value4, (string)value5, (string)value6, (string)value7, (string)value8, (string)value9);
		}

		internal static bool GetVerticallyCenterPins(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).VerticallyCenterPins;
		}

		internal static double GetPinSpacing(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).PinSpacing;
		}

		internal static double GetVerticalPadding(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).VerticalPadding;
		}

		internal static double GetPinWidth(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).PinWidth;
		}

		internal static CreationModes GetCreationMode(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).CreationMode;
		}

		internal static object JoinStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		internal static double GetNudgeVerticalPinTextPosition(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).NudgeVerticalPinTextPosition;
		}

		internal static double GetTextHeight(object dispProps)
		{
			return ((DisplayPropertyInfo)dispProps).TextHeight;
		}

		internal static object JoinStringArray(object values)
		{
			return string.Concat((string[])values);
		}
	}
}
