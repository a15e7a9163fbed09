/*
 * Stores a library symbol's title, thumbnail, category and notes behind paired Get/Set methods
 * that assign and return fields directly; all four stay null until set.
 */
using System.Drawing;

namespace ShapeLibrary
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly.
    /// </summary>
    class Symbol
    {
        private string m_title;
        private Bitmap m_thumbnail;
        private string m_category;
        private string m_notes;

        public string GetTitle() { return this.m_title; }
        public void SetTitle(string value) { this.m_title = value; }
        public Bitmap GetThumbnail() { return this.m_thumbnail; }
        public void SetThumbnail(Bitmap value) { this.m_thumbnail = value; }

        public string GetCategory()
        {
            return this.m_category;
        }

        public void SetCategory(string value)
        {
            this.m_category = value;
        }

        public string GetNotes()
        {
            return this.m_notes;
        }

        public void SetNotes(string value)
        {
            this.m_notes = value;
        }

    }
}
