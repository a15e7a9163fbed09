/*
 * Holds display settings for a single stock shape: an image, a shape number, per-side tear flags
 * and bulge amounts, two text-placement flags and a description. Every property is a plain get/set
 * pair over its backing field with no validation or change notification, so callers can store any
 * value, including negative bulges or a null image.
 */
using System.Drawing;

namespace AldaVio
{
    public class StockShapesInfo
    {
        // holds bitmap image of stock shape
        private Image m_bitmap;

        // holds teared o not information and number
        private bool bTearLeft;
        private bool bTearTop;
        private bool bTearBottom;
        private bool bTearRight;
        /// <summary>
        /// Shape number starts at 0 from the constructor, and nothing here checks it against any
        /// range.
        /// </summary>
        private int iShapeNumber;

        /// <summary>
        /// Each side's bulge is held separately; the constructor gives all four the same default of
        /// 0.15, so a shape with no explicit setting has equal bulges on every side.
        /// </summary>
        private double dblBulgeLeft;
        private double dblBulgeRight;
        private double dblBulgeTop;
        private double dblBulgeBottom;
        
        /// <summary>
        /// Both text flags start as false from the constructor.
        /// </summary>
        private bool bTextOutside;
        private bool bForceCenter;
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        private string m_description;
     
        /// <summary>
        /// Starts every shape untorn on all four sides with equal bulges. The image and description
        /// are left null, so reading ShapeImage before setting it returns null.
        /// </summary>
        public StockShapesInfo()
        {
            this.iShapeNumber = 0;
            this.bTearLeft = false;
            this.dblBulgeLeft = 0.15;
            this.dblBulgeRight = 0.15;
            this.bTearTop = false;
            this.bTearBottom = false;
            this.dblBulgeTop = 0.15;
            this.dblBulgeBottom = 0.15;
            this.bTearRight = false;
            this.bTextOutside = false;
            this.bForceCenter = false;
        }
        
        /// <summary>
        /// Returns the same Image reference that was stored and makes no copy, so disposing the
        /// image elsewhere also affects what this holder returns.
        /// </summary>
        public Image ShapeImage
        {
            get
            {
                return this.m_bitmap;
            }
            set
            {
                this.m_bitmap = value;
            }
        }
        
        public bool TearLeft
        {
            get
            {
                return this.bTearLeft;
            }
            set
            {
                this.bTearLeft = value;
            }
        }
        
        public bool TearTop
        {
            get
            {
                return this.bTearTop;
            }
            set
            {
                this.bTearTop = value;
            }
        }
        
        public bool TearBottom
        {
            get
            {
                return this.bTearBottom;
            }
            set
            {
                this.bTearBottom = value;
            }
        }

        public bool TearRight
        {
            get
            {
                return this.bTearRight;
            }
            set
            {
                this.bTearRight = value;
            }
        }

        public int ShapeNumber
        {
            get
            {
                return this.iShapeNumber;
            }
            set
            {
                this.iShapeNumber = value;
            }
        }

        /// <summary>
        /// The bulge setters accept any double without clamping or checking.
        /// </summary>
        public double BulgeLeft
        {
            get
            {
                return this.dblBulgeLeft;
            }
            set
            {
                this.dblBulgeLeft = value;
            }
        }

        public double BulgeRight
        {
            get
            {
                return this.dblBulgeRight;
            }
            set
            {
                this.dblBulgeRight = value;
            }
        }

        public double BulgeTop
        {
            get
            {
                return this.dblBulgeTop;
            }
            set
            {
                this.dblBulgeTop = value;
            }
        }

        public double BulgeBottom
        {
            get
            {
                return this.dblBulgeBottom;
            }
            set
            {
                this.dblBulgeBottom = value;
            }
        }

        public bool TextOutside
        {
            get
            {
                return this.bTextOutside;
            }
            set
            {
                this.bTextOutside = value;
            }
        }

        public bool ForceCenter
        {
            get
            {
                return this.bForceCenter;
            }
            set
            {
                this.bForceCenter = value;
            }
        }

        public string Description
        {
            get
            {
                return this.m_description;
            }
            set
            {
                this.m_description = value;
            }
        }
    }
}
