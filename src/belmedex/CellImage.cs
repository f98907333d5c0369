using System.Drawing;
using System.IO;

namespace belmedex
{
    /// <summary>
    /// One candidate tile of the mosaic: the Lab values of one CARCI variant and the cached picture
    /// they were measured on, with the flags that say how that picture is turned.
    /// </summary>
    public class CellImage
    {
        /// <summary>
        /// The cached picture ("_h" or "_v" file of the original orientation).
        /// </summary>
        public string fullname = "";
        /// <summary>
        /// IdCARCI of the variant.
        /// </summary>
        public int id;
        public string MD5 = "";
        /// <summary>
        /// Excluded of the variant: 1 when the picture is rejected from the database.
        /// </summary>
        public int rejected;

        public int Mirror;
        public int L90;
        public int R90;
        public int R180;

        public short L1, A1, B1, L2, A2, B2, L3, A3, B3, L4, A4, B4, L5, A5, B5, L6, A6, B6;

        public CellImage()
        {
        }

        /// <summary>
        /// Takes one CARCI row. IdCARCI is the same as id_; w, h, IdFolders and the two
        /// orientations are not kept, because the cached file and the transform flags already
        /// give the tile's picture and shape.
        /// </summary>
        public CellImage(string fullname_, int id_, int w, int h,
            short L1_, short L2_, short L3_, short L4_, short L5_, short L6_,
            short A1_, short A2_, short A3_, short A4_, short A5_, short A6_,
            short B1_, short B2_, short B3_, short B4_, short B5_, short B6_,
            int IdCARCI, int IdFolders, string MD5_,
            ENUM_ORIENTATION OrientationCurrent, ENUM_ORIENTATION OrientationOrig,
            int Mirror_, int L90_, int R90_, int R180_, int Excluded)
        {
            fullname = fullname_;
            id = id_;

            L1 = L1_; L2 = L2_; L3 = L3_; L4 = L4_; L5 = L5_; L6 = L6_;
            A1 = A1_; A2 = A2_; A3 = A3_; A4 = A4_; A5 = A5_; A6 = A6_;
            B1 = B1_; B2 = B2_; B3 = B3_; B4 = B4_; B5 = B5_; B6 = B6_;

            MD5 = MD5_;
            Mirror = Mirror_;
            L90 = L90_;
            R90 = R90_;
            R180 = R180_;
            rejected = Excluded;
        }

        /// <summary>
        /// A separate copy, so MD5 and rejected can be changed on a mosaic cell without touching
        /// the candidate lists.
        /// </summary>
        public CellImage ClonePik()
        {
            return (CellImage)this.MemberwiseClone();
        }

        /// <summary>
        /// A new bitmap of the cached picture, turned as CARCIElement turned its Lab regions:
        /// mirrored left to right first, then a quarter turn left (L90), right (R90) or a half
        /// turn (R180). Null when the file cannot be read. The caller owns the bitmap.
        /// </summary>
        public Bitmap GetBitmapWithTrans()
        {
            try
            {
                // Read through a stream and copied, so the cached file is not kept open. The turns
                // are made on the decoded bitmap, before the copy: libgdiplus leaves a plain flip
                // undone on a bitmap that has been drawn on, as the copy has.
                using (FileStream fs = File.OpenRead(fullname))
                using (Bitmap fromFile = new Bitmap(fs))
                {
                    if (Mirror == 1)
                        fromFile.RotateFlip(RotateFlipType.RotateNoneFlipX);

                    // GDI+ turns clockwise, so a quarter turn left is 270 degrees.
                    if (L90 == 1)
                        fromFile.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    else if (R90 == 1)
                        fromFile.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    else if (R180 == 1)
                        fromFile.RotateFlip(RotateFlipType.Rotate180FlipNone);

                    return new Bitmap(fromFile);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
