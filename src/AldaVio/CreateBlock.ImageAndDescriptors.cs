/*
 * Builds the optional symbol drawn inside an equipment block and works out where block graphics
 * and descriptor text are placed. AddEquipmentSymbol reads the display mode and resolves a library
 * file through EquipmentLibraryHelpers. It then adds either a scaled raster image or an insert of
 * a DWG imported as a block to the block's entity list, and asks ComputeImagePoint for its
 * placement from the block's bounding box. ComputeImagePoint maps one of nine ImagePosition values
 * to a point, treated as the lower-left corner for images and as the centre for inserts.
 * ComputeDescriptorPoint maps a numeric position code to a text anchor and horizontal
 * justification using the class's blockHeight, DescriptorHOffset and DescriptorVSpacing.
 */
using System;
using System.Text;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Security.Cryptography;
using System.Management;
using VectorDraw.Professional.Utilities;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using System.IO;
using GlobalDAL;


namespace AldaVio
{
    public partial class CreateBlock : ICreateBlock 
    {
        /// <summary>
        /// Adds at most one symbol entity to block and returns true only from the DWG icon branch
        /// once an insert has been added; every other path returns false. Document must be set
        /// first, because the image and the insert are bound to it and the DWG file is imported
        /// into its block table. Placement is computed against the block's geometry as it stood
        /// before the symbol was added.
        /// </summary>
        private bool AddEquipmentSymbol( vdBlock block, DisplayPropertyInfo display, GlobalDataAccess.Equipment entity)
        {
            bool retValue = false;

            if ( Document == null )
            {
                // The message comes from the resource table, and the method stops before touching
                // block.
                throw new NullReferenceException( ResourceLookup.StringTable.GetString( 183154 ) );
            }

            //there is nothing to show
            if ( display.ImageDisplayMode == ImageDisplayModes.None )
            {
                return false;
            }

            // Measured once here, before the symbol is added, so the new entity never enlarges the
            // rectangle it is positioned against.
            Box blockRect = block.BoundingBox();
            AldaVio.Equipment_Library.EquipmentLibraryHelpers helper = new AldaVio.Equipment_Library.EquipmentLibraryHelpers( workspace );

            if ( display.ImageDisplayMode == ImageDisplayModes.Image )
            {
                if ( string.IsNullOrEmpty(entity.ImagePath) )
                {
                    return false;
                }

                // ImagePath is held relative to the library support path; a missing file ends the
                // method quietly with false rather than adding an image with nothing to show.
                String sFilename = helper.FullPathFromSupportPath(entity.ImagePath);
                if ( !File.Exists(sFilename) )
                {
                    return false;
                }

                vdImage oImage = new vdImage();
                // Binding the image to the document without registering it lets it take the
                // document's defaults, while it is held only in the block's entity list.
                oImage.SetUnRegisterDocument( Document );
                oImage.setDocumentDefaults();
                oImage.ImageDefinition = new vdImageDef();

                oImage.ImageDefinition.FileName = sFilename;
                Box imageBox = oImage.BoundingBox;

                Matrix m = new Matrix();
                // Scales x and y by the same factor and leaves z at 1.0, so the picture keeps its
                // aspect ratio; a factor of 0.5 turns a 10 by 6 image into 5 by 3.
                m.ScaleMatrix( display.ImageScaleFactor, display.ImageScaleFactor, 1.0 );
                oImage.Transformby( m );
                // Re-read after the transform because ComputeImagePoint needs the scaled size;
                // positioning with the unscaled box would offset the image by the difference.
                imageBox = oImage.BoundingBox;

                // false asks ComputeImagePoint for a lower-left corner, which is the point a
                // vdImage is anchored at.
                oImage.InsertionPoint = ComputeImagePoint( blockRect, imageBox, false, display );

                oImage.Display = VectorDraw.Professional.Constants.VdConstImg.VdImageShowImage;

                //if an image, then add it to the block
                block.Entities.AddItem( oImage );
                // Update recalculates the image once it is placed in the block, and Invalidate
                // requests a redraw.
                oImage.Update();
                oImage.Invalidate();

                return retValue;
            }

            if ( display.ImageDisplayMode == ImageDisplayModes.DWGIcon )
            {
                //the symbol is available as a DWG in the Library
                String sFilename = helper.FullPathFromSupportPath(entity.DWGIconPath);
                // The DWG icon path is resolved the same way as ImagePath; when the file is absent
                // nothing is added and false is returned.
                if ( File.Exists(sFilename) )
                {
                    // true forces the whole drawing to be imported as one block definition in
                    // Document.Blocks, which the insert below then references.
                    vdBlock blk = Document.Blocks.AddFromFile( sFilename, true ); //force import as a block

                    // A failed import yields null, leaving retValue false with nothing added to
                    // block.
                    if ( blk != null )
                    {
                        vdInsert ins = new vdInsert();
                        ins.SetUnRegisterDocument( Document );
                        ins.setDocumentDefaults();
                        ins.Block = blk;
                        // The insert's bounding box gives the imported drawing's extents; true
                        // tells ComputeImagePoint to return the centre of that shape rather than a
                        // corner.
                        Box insertRect = ins.BoundingBox;
                        ins.InsertionPoint = ComputeImagePoint( blockRect, insertRect, true, display );
                        ins.Invalidate();

                        // The insert is added only after its insertion point is set, and retValue
                        // becomes true only here.
                        block.Entities.AddItem( ins );

                        retValue = true;
                    }
                }
            }

            return retValue;

        }


        /// <summary>
        /// Turns displayInfo.ImagePosition into a point relative to blockRect. When
        /// wantToCenterOnDANumber is false, the point is the shape's lower-left corner, so half the
        /// shape size is subtracted for centred positions. When it is true, the point is the
        /// shape's centre, so half the shape size is added along edges. Horizontal centring and
        /// right alignment start from blockRect.Left, left alignment uses x = 0, and every vertical
        /// value is measured from y = 0 using the block height. Right positions are pulled in by
        /// displayInfo.PinWidth. A position outside the nine handled values returns null.
        /// </summary>
        private gPoint ComputeImagePoint(Box blockRect, Box entityRect, bool wantToCenterOnDANumber, DisplayPropertyInfo displayInfo)
        {
            gPoint startPoint = null;
            double width;
            double height;
            double shapeWidth;
            double shapeHeight;
            bool parentIsBlock;

            width = blockRect.Width;
            height = blockRect.Height;

            shapeWidth = entityRect.Width;
            shapeHeight = entityRect.Height;

            // parentIsBlock true means corner placement for a raster image; false means centre
            // placement for an insert.
            parentIsBlock = !wantToCenterOnDANumber;

            if (displayInfo.ImagePosition == ImagePositions.MiddleCenter)
            {
                if (parentIsBlock)
                {
                    // Example: blockRect.Left 0, width 40, height 20 and a 10 by 6 image give (0 +
                    // 20 - 5, 10 - 3) = (15, 7), the corner that centres the image.
                    startPoint = new gPoint(blockRect.Left + (width / 2.0) - (shapeWidth / 2.0), (height / 2.0) - (shapeHeight / 2.0));
                }
                else
                {
                    // The same block and shape with centre placement give (20, 10), the block's
                    // midpoint, because the insert is anchored at its middle.
                    startPoint = new gPoint(blockRect.Left + (width / 2.0), height / 2.0);
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.BottomCenter)
            {
                if (parentIsBlock)
                {
                    startPoint = new gPoint(blockRect.Left + (width / 2.0) - (shapeWidth / 2.0), 0.0);
                }
                else
                {
                    // The centre sits half the shape height above y = 0, so the shape's bottom
                    // edge rests on the baseline, matching the corner case above.
                    startPoint = new gPoint(blockRect.Left + (width / 2.0), shapeHeight / 2.0);
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.TopCenter)
            {
                if (parentIsBlock)
                {
                    // height - shapeHeight puts the top edge of the shape on the block's top; with
                    // height 20 and a 6 high image, y = 14.
                    startPoint = new gPoint(blockRect.Left + (width / 2.0) - (shapeWidth / 2.0), height - shapeHeight);
                }
                else
                {
                    startPoint = new gPoint(blockRect.Left + (width / 2.0), height - (shapeHeight / 2.0));
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.BottomLeft)
            {
                if (parentIsBlock)
                {
                    // The image's lower-left corner sits at the origin.
                    startPoint = new gPoint(0.0, 0.0);
                }
                else
                {
                    // The centre of a bottom-left shape is half its size in from the origin; a 10
                    // by 6 shape gives (5, 3).
                    startPoint = new gPoint(shapeWidth / 2.0, shapeHeight / 2.0);
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.MiddleLeft)
            {
                if (parentIsBlock)
                {
                    startPoint = new gPoint(0.0, (height / 2.0) - (shapeHeight / 2.0));
                }
                else
                {
                    startPoint = new gPoint(shapeWidth / 2.0, height / 2.0);
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.TopLeft)
            {
                if (parentIsBlock)
                {
                    startPoint = new gPoint(0.0, height - shapeHeight);
                }
                else
                {
                    startPoint = new gPoint(shapeWidth / 2.0, height - (shapeHeight / 2.0));
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.BottomRight)
            {
                if (parentIsBlock)
                {
                    // Example: Left 0, width 40, PinWidth 2 and a 10 wide image give x = 40 - 2 -
                    // 10 = 28, so the right edge stops 2 units short of the block edge.
                    startPoint = new gPoint(blockRect.Left + width - displayInfo.PinWidth - shapeWidth, 0.0);
                }
                else
                {
                    // The centre is half the shape width left of the pin margin; with the same
                    // numbers, x = 33.
                    startPoint = new gPoint(blockRect.Left + width - displayInfo.PinWidth - (shapeWidth / 2.0), shapeHeight / 2.0);
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.MiddleRight)
            {
                if (parentIsBlock)
                {
                    startPoint = new gPoint(blockRect.Left + width - displayInfo.PinWidth - shapeWidth, (height / 2.0) - (shapeHeight / 2.0));
                }
                else
                {
                    startPoint = new gPoint(blockRect.Left + width - displayInfo.PinWidth - (shapeWidth / 2.0), height / 2.0);
                }
            }
            else if (displayInfo.ImagePosition == ImagePositions.TopRight)
            {
                if (parentIsBlock)
                {
                    startPoint = new gPoint(blockRect.Left + width - displayInfo.PinWidth - shapeWidth, height - shapeHeight);
                }
                else
                {
                    startPoint = new gPoint(blockRect.Left + width - displayInfo.PinWidth - (shapeWidth / 2.0), height - (shapeHeight / 2.0));
                }
            }

            // Null when ImagePosition matched none of the branches; both callers assign the result
            // straight to InsertionPoint.
            return startPoint;

        }

        #region "(re)positioning functions"

        //position codes run in three columns of ten rows:
        //  0 - 9   left aligned
        // 10 - 19  centered
        // 20 - 29  right aligned
        //-1 places the text at the origin
        private gPoint ComputeDescriptorPoint(int position, Box blockRect, out VectorDraw.Professional.Constants.VdConstHorJust vdConstHorJus, out bool doit, DisplayPropertyInfo displayInfo )
        {
            gPoint retValue = null;
            double width = displayInfo.BodyWidth;

            // Left justification is the default, so the out parameter is assigned on every path,
            // including the default case.
            vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
            // doit becomes true only for code -1; every other code leaves it false.
            doit = false;

            // Within each column the ten rows step downward. Rows 0 to 2 sit three, two and one
            // spacings above blockHeight, and rows 3 and 4 sit one and two spacings below it. Rows
            // 5 and 6 sit two and one spacings above y = 0, and rows 7 to 9 one to three spacings
            // below it, so no row lands exactly on blockHeight or on 0.
            switch ( position )
            {
                case -1:
                    retValue = new gPoint( 0.0, 0.0 );
                    doit = true;
                    break;
                case 0:
                    // Example: blockHeight 10 and DescriptorVSpacing 2 give y = 16 here, 8 for
                    // code 3, 4 for code 5 and -6 for code 9.
                    retValue = new gPoint( 0.0 + DescriptorHOffset, blockHeight + ( 3.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 1:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, blockHeight + ( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 2:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, blockHeight + ( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 3:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, blockHeight - ( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 4:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, blockHeight - ( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 5:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, 2.0 * DescriptorVSpacing );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 6:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, 1.0 * DescriptorVSpacing );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 7:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, -( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 8:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, -( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 9:
                    retValue = new gPoint( 0.0 + DescriptorHOffset, -( 3.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorLeft;
                    break;
                case 10:
                    // Centred codes anchor at half the body width with centre justification, so
                    // text of any length stays symmetric about the body; with BodyWidth 30, x is
                    // 15.
                    retValue = new gPoint( width / 2.0, blockHeight + ( 3.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 11:
                    retValue = new gPoint( width / 2.0, blockHeight + ( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 12:
                    retValue = new gPoint( width / 2.0, blockHeight + ( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 13:
                    retValue = new gPoint( width / 2.0, blockHeight - ( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 14:
                    retValue = new gPoint( width / 2.0, blockHeight - ( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 15:
                    retValue = new gPoint( width / 2.0, 2.0 * DescriptorVSpacing );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 16:
                    retValue = new gPoint( width / 2.0, 1.0 * DescriptorVSpacing );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 17:
                    retValue = new gPoint( width / 2.0, -( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 18:
                    // Reads BodyWidth directly, which is the same value already held in width, so
                    // this row lines up with the rest of the centred column.
                    retValue = new gPoint( displayInfo.BodyWidth / 2.0, -( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 19:
                    retValue = new gPoint( width / 2.0, -( 3.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                    break;
                case 20:
                    // Right-aligned codes anchor DescriptorHOffset in from the body's right edge,
                    // mirroring the left column's inset from 0; with width 30 and an offset of 1,
                    // x is 29.
                    retValue = new gPoint( width - DescriptorHOffset, blockHeight + ( 3.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 21:
                    retValue = new gPoint( width - DescriptorHOffset, blockHeight + ( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 22:
                    retValue = new gPoint( width - DescriptorHOffset, blockHeight + ( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 23:
                    retValue = new gPoint( width - DescriptorHOffset, blockHeight - ( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 24:
                    retValue = new gPoint( width - DescriptorHOffset, blockHeight - ( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 25:
                    retValue = new gPoint( width - DescriptorHOffset, 2.0 * DescriptorVSpacing );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 26:
                    retValue = new gPoint( width - DescriptorHOffset, 1.0 * DescriptorVSpacing );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 27:
                    retValue = new gPoint( width - DescriptorHOffset, -( 1.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 28:
                    retValue = new gPoint( width - DescriptorHOffset, -( 2.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                case 29:
                    retValue = new gPoint( width - DescriptorHOffset, -( 3.0 * DescriptorVSpacing ) );
                    vdConstHorJus = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                    break;
                // Codes outside -1 and 0 to 29 leave retValue null, justification left and doit
                // false.
                default:
                    break;
            }//end switch

            return retValue;
        }

        #endregion

    }

}
