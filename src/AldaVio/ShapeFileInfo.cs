/*
 * Holds an image and three text values for one shape file as a plain mutable record; each property
 * reads or writes its backing field with no validation or copying.
 */
using System.Drawing;

namespace AldaVio
{
    public class ShapeFileInfo
    {
        private Image _ShapeImage;
        private string _Path;
        private string _ID;
        private string _Folder;

        /// <summary>
        /// All four fields stay null until callers set them, so readers must handle null.
        /// </summary>
        public ShapeFileInfo()
        {

        }

        /// <summary>
        /// Keeps the image reference as given and never disposes it.
        /// </summary>
        public Image ShapeImage
        {
            get
            {
                return _ShapeImage;
            }
            set
            {
                _ShapeImage = value;
            }

        }
        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
            }

        }
        public string Id
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }

        }

        public string Folder
        {
            get
            {
                return _Folder;
            }
            set
            {
                _Folder = value;
            }

        }


    }
}
