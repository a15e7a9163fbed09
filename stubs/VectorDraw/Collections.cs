// Stand-in for the VectorDraw CAD engine (document model only, no rendering): the document's tables and figure lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdCollections
{
    /// <summary>A table of named objects; names match without regard to case.</summary>
    public abstract class vdNamedCollection<T> : IEnumerable<T> where T : vdPrimary
    {
        private readonly List<T> items = new List<T>();

        protected vdNamedCollection(vdDocument document)
        {
            Document = document;
        }

        public vdDocument Document { get; private set; }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        protected abstract string NameOf(T item);

        protected abstract T Create(string name);

        public T FindName(string name)
        {
            foreach (T item in items)
            {
                if (string.Equals(NameOf(item), name, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>Adds a new object under the name, or gives back the one already there.</summary>
        public T Add(string name)
        {
            T existing = FindName(name);
            if (existing != null)
            {
                return existing;
            }
            T item = Create(name);
            item.SetUnRegisterDocument(Document);
            items.Add(item);
            return item;
        }

        public bool AddItem(T item)
        {
            if (item == null || items.Contains(item))
            {
                return false;
            }
            items.Add(item);
            return true;
        }

        public bool RemoveItem(T item)
        {
            return items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class vdLayers : vdNamedCollection<vdLayer>
    {
        public vdLayers(vdDocument document)
            : base(document)
        {
        }

        protected override string NameOf(vdLayer item)
        {
            return item.Name;
        }

        protected override vdLayer Create(string name)
        {
            vdLayer layer = new vdLayer();
            layer.Name = name;
            layer.PenColor.ColorIndex = 7;
            return layer;
        }
    }

    public class vdTextstyles : vdNamedCollection<vdTextstyle>
    {
        public vdTextstyles(vdDocument document)
            : base(document)
        {
        }

        protected override string NameOf(vdTextstyle item)
        {
            return item.Name;
        }

        protected override vdTextstyle Create(string name)
        {
            vdTextstyle style = new vdTextstyle();
            style.Name = name;
            return style;
        }
    }

    public class vdBlocks : vdNamedCollection<vdBlock>
    {
        public vdBlocks(vdDocument document)
            : base(document)
        {
        }

        protected override string NameOf(vdBlock item)
        {
            return item.Name;
        }

        protected override vdBlock Create(string name)
        {
            vdBlock block = new vdBlock();
            block.Name = name;
            return block;
        }

        /// <summary>
        /// Reads a drawing file written by CmdWriteBlock or SaveAs as a block named after the file
        /// (without extension); the blocks its inserts use come along. When the block exists,
        /// keepExisting true gives it back as it is, false reads its figures again from the file.
        /// Null when the file is missing or unreadable.
        /// </summary>
        public vdBlock AddFromFile(string fileName, bool keepExisting)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return null;
            }
            string name = Path.GetFileNameWithoutExtension(fileName);
            vdBlock block = FindName(name);
            if (block != null && keepExisting)
            {
                return block;
            }
            try
            {
                return DrawingFile.ReadAsBlock(Document, fileName, name);
            }
            catch (Exception ex)
            {
                Document.RaiseGenericError("AddFromFile", ex.Message);
                return null;
            }
        }
    }

    public class vdSelections : vdNamedCollection<vdSelection>
    {
        public vdSelections(vdDocument document)
            : base(document)
        {
        }

        protected override string NameOf(vdSelection item)
        {
            return item.Name;
        }

        protected override vdSelection Create(string name)
        {
            vdSelection selection = new vdSelection(name);
            return selection;
        }
    }

    /// <summary>The figures of a block or layout, in the order they were added.</summary>
    public class vdEntities : IEnumerable<vdFigure>
    {
        private readonly List<vdFigure> items = new List<vdFigure>();

        public int Count
        {
            get { return items.Count; }
        }

        public vdFigure this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>The last figure not marked Deleted, or null.</summary>
        public vdFigure Last
        {
            get
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if (!items[i].Deleted)
                    {
                        return items[i];
                    }
                }
                return null;
            }
        }

        public bool AddItem(vdFigure figure)
        {
            if (figure == null)
            {
                return false;
            }
            items.Add(figure);
            return true;
        }

        public bool AddItem(object figure)
        {
            return AddItem(figure as vdFigure);
        }

        public bool RemoveItem(vdFigure figure)
        {
            return items.Remove(figure);
        }

        public void RemoveAll()
        {
            items.Clear();
        }

        internal void RemoveDeleted()
        {
            items.RemoveAll(f => f.Deleted);
        }

        public IEnumerator<vdFigure> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>A named set of figures.</summary>
    public class vdSelection : vdPrimary, IEnumerable<vdFigure>
    {
        public enum AddItemCheck
        {
            Nochecking = 0,
            IsNotInSelection = 1
        }

        private readonly List<vdFigure> items = new List<vdFigure>();

        public vdSelection()
        {
        }

        public vdSelection(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public int Count
        {
            get { return items.Count; }
        }

        public vdFigure this[int index]
        {
            get { return items[index]; }
        }

        public bool AddItem(vdFigure figure, bool checkVisibility, AddItemCheck check)
        {
            if (figure == null)
            {
                return false;
            }
            if (check == AddItemCheck.IsNotInSelection && items.Contains(figure))
            {
                return false;
            }
            if (checkVisibility && !figure.Visible)
            {
                return false;
            }
            items.Add(figure);
            return true;
        }

        public bool RemoveItem(vdFigure figure)
        {
            return items.Remove(figure);
        }

        public void RemoveAll()
        {
            items.Clear();
        }

        /// <summary>Last adds the last figure of the document's active layout; All adds every figure.</summary>
        public void Select(RenderSelect.SelectingMode mode, gPoints points)
        {
            if (Document == null || Document.ActiveLayOut == null)
            {
                return;
            }
            if (mode == RenderSelect.SelectingMode.Last)
            {
                vdFigure last = Document.ActiveLayOut.Entities.Last;
                if (last != null)
                {
                    items.Add(last);
                }
                return;
            }
            foreach (vdFigure figure in Document.ActiveLayOut.Entities)
            {
                if (!figure.Deleted)
                {
                    items.Add(figure);
                }
            }
        }

        public IEnumerator<vdFigure> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>The attributes of an insert.</summary>
    public class vdAttributes : IEnumerable<vdAttrib>
    {
        private readonly List<vdAttrib> items = new List<vdAttrib>();

        public int Count
        {
            get { return items.Count; }
        }

        public vdAttrib this[int index]
        {
            get { return items[index]; }
        }

        public vdAttrib FindTagName(string tag)
        {
            foreach (vdAttrib attribute in items)
            {
                if (string.Equals(attribute.TagString, tag, StringComparison.OrdinalIgnoreCase))
                {
                    return attribute;
                }
            }
            return null;
        }

        public void AddItem(vdAttrib attribute)
        {
            items.Add(attribute);
        }

        public void RemoveAll()
        {
            items.Clear();
        }

        public IEnumerator<vdAttrib> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
