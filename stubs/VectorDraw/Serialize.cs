// Stand-in for the VectorDraw CAD engine (document model only, no rendering): the plain text drawing file.
// A file holds the blocks that its inserts use (each before its users), then the main figures:
//   VDSTANDIN 1
//   begin block | begin main      name=..., origin=x,y,z
//     begin <kind>  key=value lines, nested begin/end for vertices, attributes, xproperties
//     end
//   end
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Serialize
{
    internal sealed class DrawingRecord
    {
        private readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

        public DrawingRecord(string kind)
        {
            Kind = kind;
            Children = new List<DrawingRecord>();
        }

        public string Kind { get; private set; }

        public List<DrawingRecord> Children { get; private set; }

        public IEnumerable<KeyValuePair<string, string>> Values
        {
            get { return values; }
        }

        public void Set(string key, string value)
        {
            if (value != null)
            {
                values.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        public void Set(string key, double value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public void Set(string key, bool value)
        {
            Set(key, value ? "1" : "0");
        }

        public void Set(string key, gPoint value)
        {
            Set(key, value == null ? null : value.ToString());
        }

        public string Get(string key)
        {
            foreach (KeyValuePair<string, string> pair in values)
            {
                if (pair.Key == key)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        public double GetDouble(string key)
        {
            string text = Get(key);
            return text == null ? 0.0 : double.Parse(text, CultureInfo.InvariantCulture);
        }

        public bool GetBool(string key)
        {
            return Get(key) == "1";
        }

        public gPoint GetPoint(string key)
        {
            string text = Get(key);
            return text == null ? new gPoint() : gPoint.Parse(text);
        }
    }

    internal static class DrawingFile
    {
        private const string Header = "VDSTANDIN 1";

        public static DrawingRecord ToRecord(vdFigure figure)
        {
            DrawingRecord record = new DrawingRecord(figure.Kind);
            figure.WriteCommon(record);
            figure.WriteTo(record);
            return record;
        }

        public static vdFigure FromRecord(vdDocument document, DrawingRecord record)
        {
            vdFigure figure;
            switch (record.Kind)
            {
                case "line": figure = new vdLine(); break;
                case "polyline": figure = new vdPolyline(); break;
                case "circle": figure = new vdCircle(); break;
                case "arc": figure = new vdArc(); break;
                case "text": figure = new vdText(); break;
                case "attribdef": figure = new vdAttribDef(); break;
                case "attrib": figure = new vdAttrib(); break;
                case "insert": figure = new vdInsert(); break;
                case "image": figure = new vdImage(); break;
                default: return null;
            }
            figure.SetUnRegisterDocument(document);
            figure.ReadCommon(record);
            figure.ReadFrom(record);
            return figure;
        }

        /// <summary>Writes the figures as the main part, after every block their inserts use.</summary>
        public static void Write(string fileName, string name, gPoint origin, IEnumerable<vdFigure> figures)
        {
            List<DrawingRecord> records = new List<DrawingRecord>();
            HashSet<vdBlock> written = new HashSet<vdBlock>();
            foreach (vdFigure figure in figures)
            {
                AddUsedBlocks(figure, records, written);
            }
            DrawingRecord main = new DrawingRecord("main");
            main.Set("name", name);
            main.Set("origin", origin);
            AddFigures(main, figures);
            records.Add(main);

            StringBuilder text = new StringBuilder();
            text.AppendLine(Header);
            foreach (DrawingRecord record in records)
            {
                WriteRecord(text, record, 0);
            }
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        private static void AddFigures(DrawingRecord parent, IEnumerable<vdFigure> figures)
        {
            foreach (vdFigure figure in figures)
            {
                if (!figure.Deleted)
                {
                    parent.Children.Add(ToRecord(figure));
                }
            }
        }

        private static void AddUsedBlocks(vdFigure figure, List<DrawingRecord> records, HashSet<vdBlock> written)
        {
            vdInsert insert = figure as vdInsert;
            if (insert == null || insert.Block == null || written.Contains(insert.Block))
            {
                return;
            }
            written.Add(insert.Block);
            foreach (vdFigure inner in insert.Block.Entities)
            {
                AddUsedBlocks(inner, records, written);
            }
            DrawingRecord block = new DrawingRecord("block");
            block.Set("name", insert.Block.Name);
            block.Set("origin", insert.Block.Origin);
            AddFigures(block, insert.Block.Entities);
            records.Add(block);
        }

        /// <summary>
        /// Reads the file into the document: blocks it uses that the document lacks are added,
        /// and its main figures become the block of the given name (its figures are replaced).
        /// </summary>
        public static vdBlock ReadAsBlock(vdDocument document, string fileName, string name)
        {
            List<DrawingRecord> records = Parse(File.ReadAllLines(fileName, Encoding.UTF8));
            vdBlock result = null;
            foreach (DrawingRecord record in records)
            {
                vdBlock block;
                if (record.Kind == "main")
                {
                    block = document.Blocks.FindName(name) ?? document.Blocks.Add(name);
                    block.Entities.RemoveAll();
                    result = block;
                }
                else if (record.Kind == "block")
                {
                    string blockName = record.Get("name");
                    if (document.Blocks.FindName(blockName) != null)
                    {
                        continue;
                    }
                    block = document.Blocks.Add(blockName);
                }
                else
                {
                    continue;
                }
                block.Origin = record.GetPoint("origin");
                foreach (DrawingRecord child in record.Children)
                {
                    vdFigure figure = FromRecord(document, child);
                    if (figure != null)
                    {
                        block.Entities.AddItem(figure);
                    }
                }
                block.Update();
            }
            return result;
        }

        private static void WriteRecord(StringBuilder text, DrawingRecord record, int depth)
        {
            string indent = new string(' ', depth * 2);
            text.Append(indent).Append("begin ").AppendLine(record.Kind);
            foreach (KeyValuePair<string, string> pair in record.Values)
            {
                text.Append(indent).Append("  ").Append(pair.Key).Append('=').AppendLine(Escape(pair.Value));
            }
            foreach (DrawingRecord child in record.Children)
            {
                WriteRecord(text, child, depth + 1);
            }
            text.Append(indent).AppendLine("end");
        }

        private static List<DrawingRecord> Parse(string[] lines)
        {
            if (lines.Length == 0 || lines[0].Trim() != Header)
            {
                throw new InvalidDataException("Not a drawing file.");
            }
            List<DrawingRecord> top = new List<DrawingRecord>();
            Stack<DrawingRecord> open = new Stack<DrawingRecord>();
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (line.StartsWith("begin "))
                {
                    DrawingRecord record = new DrawingRecord(line.Substring(6));
                    if (open.Count == 0)
                    {
                        top.Add(record);
                    }
                    else
                    {
                        open.Peek().Children.Add(record);
                    }
                    open.Push(record);
                }
                else if (line == "end")
                {
                    open.Pop();
                }
                else
                {
                    int equals = line.IndexOf('=');
                    if (equals < 0 || open.Count == 0)
                    {
                        throw new InvalidDataException("Bad line " + (i + 1) + " in drawing file.");
                    }
                    open.Peek().Set(line.Substring(0, equals), Unescape(lines[i].TrimStart().Substring(equals + 1)));
                }
            }
            if (open.Count != 0)
            {
                throw new InvalidDataException("Drawing file ends inside a record.");
            }
            return top;
        }

        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }

        private static string Unescape(string value)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\\' && i + 1 < value.Length)
                {
                    i++;
                    char n = value[i];
                    result.Append(n == 'r' ? '\r' : n == 'n' ? '\n' : n == 't' ? '\t' : n);
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }
    }
}
