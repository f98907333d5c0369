/*
 * Turns a bitmap into a compact color signature of six 100-pixel boxes, each stored as a truncated
 * CIE Lab triple, and keeps that signature consistent when the image is mirrored or turned. The
 * bitmap constructor averages each box, converts sRGB to XYZ and then to Lab, writes the result
 * both to the working fields L1..B6 and to a private snapshot, sets the orientation from the
 * aspect ratio and serializes the values into LabData. Mirrorr, Left, Right and Rotate180 reorder
 * the six working triples by a table chosen from the original orientation, set their flag and
 * re-serialize. Reset and LoadFromOldLabData copy the snapshot back, and ParseLabData fills the
 * snapshot from stored XML. LAB is the small triple holder that the reordering steps move around.
 */
using System;

namespace belmedex
{
    public class CARCIElement
    {
        /// <summary>
        /// No constructor here assigns this, so it stays Guid.Empty unless set from outside;
        /// CloneCARCIElement copies it.
        /// </summary>
        public Guid IdCARCI_Global;
        public int IdCARCI = -1;

        public int IdFolders = -1;                  // FOREIGN KEY
        public string MD5 = "";
        /// <summary>
        /// OrientationOrig is set once by the bitmap constructor and selects the reordering table
        /// in every transform; OrientationCurrent records the grid shape after the last transform
        /// and is restored from OrientationOrig by Reset.
        /// </summary>
        public ENUM_ORIENTATION OrientationCurrent;
        public ENUM_ORIENTATION OrientationOrig;
        /// <summary>
        /// Mirror, L90, R90 and R180 are 0/1 flags: the matching transform sets its flag to 1 and
        /// only Reset clears it, so they record that a transform ran, not how many times.
        /// </summary>
        public int Mirror;
        public int L90;
        public int R90;
        public int R180;
        /// <summary>
        /// Holds the XML text built by PrepareLabData from the working values; ParseLabData reads
        /// it and then empties it.
        /// </summary>
        public string LabData = "";
        public int Excluded;
        public string FullName = "";
        
        //--- the next block is the outcome of the analysis of the main image
        public short L1,A1,B1,L2,A2,B2,L3,A3,B3,L4,A4,B4,L5,A5,B5,L6,A6,B6;

        //--- the next block is the same as the previous one, however there were no changes by mirror, rotation
        private short old_L1, old_A1, old_B1, old_L2, old_A2, old_B2, old_L3, old_A3, old_B3, old_L4, old_A4, 
            old_B4, old_L5, old_A5, old_B5, old_L6, old_A6, old_B6;


        /// <summary>
        /// Leaves IdCARCI at -1, the Guid empty, all Lab values and the snapshot at zero and both
        /// orientations at none; with orientation none the transforms keep the box order unchanged.
        /// </summary>
        public CARCIElement()
        {
            IdFolders = -1;
            MD5 = "";
            OrientationCurrent = ENUM_ORIENTATION.none;
            OrientationOrig = ENUM_ORIENTATION.none;
            Mirror = 0;
            L90 = 0;
            R90 = 0;
            R180 = 0;
            LabData = "";
            Excluded = 0;
            FullName = "";
        }

        /// <summary>
        /// Every field is a value type or a string, so the copy shares no mutable state with the
        /// source; the private snapshot fields can be set in the initializer because the code is
        /// inside the same class. A field added to the class must also be added here or clones will
        /// drop it.
        /// </summary>
        public CARCIElement CloneCARCIElement()
        {
            return new CARCIElement()
            {
                old_L1 = this.old_L1,
                old_A1 = this.old_A1,
                old_B1 = this.old_B1,
                old_L2 = this.old_L2,
                old_A2 = this.old_A2,
                old_B2 = this.old_B2,
                old_L3 = this.old_L3,
                old_A3 = this.old_A3,
                old_B3 = this.old_B3,
                old_L4 = this.old_L4,
                old_A4 = this.old_A4,
                old_B4 = this.old_B4,
                old_L5 = this.old_L5,
                old_A5 = this.old_A5,
                old_B5 = this.old_B5,
                old_L6 = this.old_L6,
                old_A6 = this.old_A6,
                old_B6 = this.old_B6,

                L1 = this.L1,
                A1 = this.A1,
                B1 = this.B1,
                L2 = this.L2,
                A2 = this.A2,
                B2 = this.B2,
                L3 = this.L3,
                A3 = this.A3,
                B3 = this.B3,
                L4 = this.L4,
                A4 = this.A4,
                B4 = this.B4,
                L5 = this.L5,
                A5 = this.A5,
                B5 = this.B5,
                L6 = this.L6,
                A6 = this.A6,
                B6 = this.B6,

                IdCARCI = this.IdCARCI,
                IdCARCI_Global = this.IdCARCI_Global,
                IdFolders = this.IdFolders,
                MD5 = this.MD5,
                OrientationCurrent = this.OrientationCurrent,
                OrientationOrig = this.OrientationOrig,
                Mirror = this.Mirror,
                L90 = this.L90,
                R90 = this.R90,
                R180 = this.R180,
                LabData = this.LabData,
                Excluded = this.Excluded,
                FullName = this.FullName
            };
        }

        //--- Constructor: performing the conversion of the RGB color data to Lab
        //--- the final outcome is the CARCIElement, storing the statistics of the information
        public CARCIElement(System.Drawing.Bitmap data, QueueElement tempQE, string strCurMD5)
        {
            IdFolders = -1;
            MD5 = "";
            OrientationCurrent = ENUM_ORIENTATION.none;
            OrientationOrig = ENUM_ORIENTATION.none;
            Mirror = 0;
            L90 = 0;
            R90 = 0;
            R180 = 0;
            LabData = "";
            Excluded = 0;

            // MD5 and the folder key come from the arguments; IdCARCI stays -1 and IdCARCI_Global
            // stays empty until assigned elsewhere.
            MD5 = strCurMD5;
            IdFolders = tempQE.IdFolders;
            FullName = tempQE.FullName;

            // Each box is a fixed 100 × 100 square, so the sampled region is 300 wide by 200 tall
            // for a landscape image and 200 wide by 300 tall otherwise.
            int w = 100;
            int h = 100;

            int imageWidth, imageHeight, sumR1, sumG1, sumB1, sumR2, sumG2, sumB2, sumR3, sumG3, sumB3;
            int sumR4, sumG4, sumB4, sumR5, sumG5, sumB5, sumR6, sumG6, sumB6;
            int avgR1, avgG1, avgB1, avgR2, avgG2, avgB2, avgR3, avgG3, avgB3, avgR4, avgG4, avgB4, avgR5, avgG5, avgB5, avgR6, avgG6, avgB6;
            w = 100; h = 100;

            sumR1 = 0; sumG1 = 0; sumB1 = 0;
            sumR2 = 0; sumG2 = 0; sumB2 = 0;
            sumR3 = 0; sumG3 = 0; sumB3 = 0;

            sumR4 = 0; sumG4 = 0; sumB4 = 0;
            sumR5 = 0; sumG5 = 0; sumB5 = 0;
            sumR6 = 0; sumG6 = 0; sumB6 = 0;

            avgR1 = 0; avgG1 = 0; avgB1 = 0;
            avgR2 = 0; avgG2 = 0; avgB2 = 0;
            avgR3 = 0; avgG3 = 0; avgB3 = 0;

            avgR4 = 0; avgG4 = 0; avgB4 = 0;
            avgR5 = 0; avgG5 = 0; avgB5 = 0;
            avgR6 = 0; avgG6 = 0; avgB6 = 0;

            //--- defining those boxes
            int boxWidth = w;
            int boxHeight = h;
            // boxCount is 10,000 pixels; one channel sum per box is at most 255 × 10,000 =
            // 2,550,000, which fits in an int.
            int boxCount = boxWidth * boxHeight;

            sumR1 = 0; sumG1 = 0; sumB1 = 0;
            sumR2 = 0; sumG2 = 0; sumB2 = 0;
            sumR3 = 0; sumG3 = 0; sumB3 = 0;

            sumR4 = 0; sumG4 = 0; sumB4 = 0;
            sumR5 = 0; sumG5 = 0; sumB5 = 0;
            sumR6 = 0; sumG6 = 0; sumB6 = 0;

            imageWidth = data.Width;
            imageHeight = data.Height;

            int aa, bb;

            // The test is strict, so a square image takes the portrait branch. Landscape boxes are
            // numbered row-major in three columns by two rows: 1 2 3 on top, 4 5 6 below.
            if (imageWidth > imageHeight)
            {
                // aa is the x column and bb the y row, as GetPixel(x, y) expects; box 1 covers x
                // 0–99, y 0–99 and box 2 the next 100 columns.
                for (aa = 0; aa < w; aa++)
                {
                    for (bb = 0; bb < h; bb++)
                    {
                        sumR1 += data.GetPixel(aa, bb).R;
                        sumG1 += data.GetPixel(aa, bb).G;
                        sumB1 += data.GetPixel(aa, bb).B;
                    }
                }
                for (aa = w; aa < w * 2; aa++)
                {
                    for (bb = 0; bb < h; bb++)
                    {
                        sumR2 += data.GetPixel(aa, bb).R;
                        sumG2 += data.GetPixel(aa, bb).G;
                        sumB2 += data.GetPixel(aa, bb).B;
                    }
                }
                for (aa = w * 2; aa < w * 3; aa++)
                {
                    for (bb = 0; bb < h; bb++)
                    {
                        sumR3 += data.GetPixel(aa, bb).R;
                        sumG3 += data.GetPixel(aa, bb).G;
                        sumB3 += data.GetPixel(aa, bb).B;
                    }
                }

                // Second row, y 100–199: boxes 4, 5 and 6 from left to right.
                for (aa = 0; aa < w; aa++)
                {
                    for (bb = h; bb < h * 2; bb++)
                    {
                        sumR4 += data.GetPixel(aa, bb).R;
                        sumG4 += data.GetPixel(aa, bb).G;
                        sumB4 += data.GetPixel(aa, bb).B;
                    }
                }
                for (aa = w; aa < w * 2; aa++)
                {
                    for (bb = h; bb < h * 2; bb++)
                    {
                        sumR5 += data.GetPixel(aa, bb).R;
                        sumG5 += data.GetPixel(aa, bb).G;
                        sumB5 += data.GetPixel(aa, bb).B;
                    }
                }
                for (aa = w * 2; aa < w * 3; aa++)
                {
                    for (bb = h; bb < h * 2; bb++)
                    {
                        sumR6 += data.GetPixel(aa, bb).R;
                        sumG6 += data.GetPixel(aa, bb).G;
                        sumB6 += data.GetPixel(aa, bb).B;
                    }
                }
            }
            else
            {
                // Portrait or square: two columns by three rows, read row-major as 1 2 / 3 4 / 5
                // 6. The image must be at least 200 wide and 300 tall or GetPixel throws
                // ArgumentOutOfRangeException; pixels beyond the top-left region are never read.
                for (aa = 0; aa < w; aa++)
                {
                    for (bb = 0; bb < h; bb++)
                    {
                        sumR1 += data.GetPixel(aa, bb).R;
                        sumG1 += data.GetPixel(aa, bb).G;
                        sumB1 += data.GetPixel(aa, bb).B;
                    }
                }
                for (aa = w; aa < w * 2; aa++)
                {
                    for (bb = 0; bb < h; bb++)
                    {
                        sumR2 += data.GetPixel(aa, bb).R;
                        sumG2 += data.GetPixel(aa, bb).G;
                        sumB2 += data.GetPixel(aa, bb).B;
                    }
                }
                // Box 3 is the left box of the middle row, so boxes 3 and 4 share y 100–199.
                for (aa = 0; aa < w; aa++)
                {
                    for (bb = h; bb < h * 2; bb++)
                    {
                        sumR3 += data.GetPixel(aa, bb).R;
                        sumG3 += data.GetPixel(aa, bb).G;
                        sumB3 += data.GetPixel(aa, bb).B;
                    }
                }

                for (aa = w; aa < w * 2; aa++)
                {
                    for (bb = h; bb < h * 2; bb++)
                    {
                        sumR4 += data.GetPixel(aa, bb).R;
                        sumG4 += data.GetPixel(aa, bb).G;
                        sumB4 += data.GetPixel(aa, bb).B;
                    }
                }
                // Bottom row, y 200–299: box 5 on the left, box 6 on the right.
                for (aa = 0; aa < w; aa++)
                {
                    for (bb = h * 2; bb < h * 3; bb++)
                    {
                        sumR5 += data.GetPixel(aa, bb).R;
                        sumG5 += data.GetPixel(aa, bb).G;
                        sumB5 += data.GetPixel(aa, bb).B;
                    }
                }
                for (aa = w; aa < w * 2; aa++)
                {
                    for (bb = h * 2; bb < h * 3; bb++)
                    {
                        sumR6 += data.GetPixel(aa, bb).R;
                        sumG6 += data.GetPixel(aa, bb).G;
                        sumB6 += data.GetPixel(aa, bb).B;
                    }
                }

            }

            // Integer division truncates each mean, e.g. a red sum of 1,285,999 gives 128, not
            // 128.6.
            avgR1 = sumR1 / boxCount;
            avgG1 = sumG1 / boxCount;
            avgB1 = sumB1 / boxCount;

            avgR2 = sumR2 / boxCount;
            avgG2 = sumG2 / boxCount;
            avgB2 = sumB2 / boxCount;

            avgR3 = sumR3 / boxCount;
            avgG3 = sumG3 / boxCount;
            avgB3 = sumB3 / boxCount;

            avgR4 = sumR4 / boxCount;
            avgG4 = sumG4 / boxCount;
            avgB4 = sumB4 / boxCount;

            avgR5 = sumR5 / boxCount;
            avgG5 = sumG5 / boxCount;
            avgB5 = sumB5 / boxCount;

            avgR6 = sumR6 / boxCount;
            avgG6 = sumG6 / boxCount;
            avgB6 = sumB6 / boxCount;

            //--- conversion to LAB colorspace
            double var_R1 = (Convert.ToDouble(avgR1) / 255);
            // Each mean is scaled to 0..1 before gamma decoding, e.g. 128 → 0.50196.
            double var_G1 = (Convert.ToDouble(avgG1) / 255);
            double var_B1 = (Convert.ToDouble(avgB1) / 255);

            double var_R2 = (Convert.ToDouble(avgR2) / 255);
            double var_G2 = (Convert.ToDouble(avgG2) / 255);
            double var_B2 = (Convert.ToDouble(avgB2) / 255);

            double var_R3 = (Convert.ToDouble(avgR3) / 255);
            double var_G3 = (Convert.ToDouble(avgG3) / 255);
            double var_B3 = (Convert.ToDouble(avgB3) / 255);

            double var_R4 = (Convert.ToDouble(avgR4) / 255);
            double var_G4 = (Convert.ToDouble(avgG4) / 255);
            double var_B4 = (Convert.ToDouble(avgB4) / 255);

            double var_R5 = (Convert.ToDouble(avgR5) / 255);
            double var_G5 = (Convert.ToDouble(avgG5) / 255);
            double var_B5 = (Convert.ToDouble(avgB5) / 255);

            double var_R6 = (Convert.ToDouble(avgR6) / 255);
            double var_G6 = (Convert.ToDouble(avgG6) / 255);
            double var_B6 = (Convert.ToDouble(avgB6) / 255);

            // sRGB decoding: values up to 0.04045 are divided by 12.92 (0.02 → 0.00155); above
            // that ((v + 0.055) / 1.055)^2.4 is used, giving 0.2159 for the 0.50196 above.
            var_R1 = (var_R1 > 0.04045) ? Math.Pow((var_R1 + 0.055) / 1.055, 2.4) : var_R1 / 12.92;
            var_G1 = (var_G1 > 0.04045) ? Math.Pow((var_G1 + 0.055) / 1.055, 2.4) : var_G1 / 12.92;
            var_B1 = (var_B1 > 0.04045) ? Math.Pow((var_B1 + 0.055) / 1.055, 2.4) : var_B1 / 12.92;

            // Scaling to 0..100 puts Y on the same scale as the reference white used below.
            var_R1 = var_R1 * 100.0;
            var_G1 = var_G1 * 100.0;
            var_B1 = var_B1 * 100.0;

            // Linear sRGB to XYZ. The Y row sums to 1.0, so a neutral grey gives Y equal to its
            // scaled channel value; the X and Z rows sum to 0.9505 and 1.089, so white (100, 100,
            // 100) lands on about 95.05, 100, 108.9.
            double lab1X = var_R1 * 0.4124 + var_G1 * 0.3576 + var_B1 * 0.1805;
            double lab1Y = var_R1 * 0.2126 + var_G1 * 0.7152 + var_B1 * 0.0722;
            double lab1Z = var_R1 * 0.0193 + var_G1 * 0.1192 + var_B1 * 0.9505;

            // Boxes 2 to 6 go through the same decoding and matrix, each independently of the
            // others.
            var_R2 = (var_R2 > 0.04045) ? Math.Pow((var_R2 + 0.055) / 1.055, 2.4) : var_R2 / 12.92;
            var_G2 = (var_G2 > 0.04045) ? Math.Pow((var_G2 + 0.055) / 1.055, 2.4) : var_G2 / 12.92;
            var_B2 = (var_B2 > 0.04045) ? Math.Pow((var_B2 + 0.055) / 1.055, 2.4) : var_B2 / 12.92;

            var_R2 = var_R2 * 100.0;
            var_G2 = var_G2 * 100.0;
            var_B2 = var_B2 * 100.0;

            double lab2X = var_R2 * 0.4124 + var_G2 * 0.3576 + var_B2 * 0.1805;
            double lab2Y = var_R2 * 0.2126 + var_G2 * 0.7152 + var_B2 * 0.0722;
            double lab2Z = var_R2 * 0.0193 + var_G2 * 0.1192 + var_B2 * 0.9505;

            var_R3 = (var_R3 > 0.04045) ? Math.Pow((var_R3 + 0.055) / 1.055, 2.4) : var_R3 / 12.92;
            var_G3 = (var_G3 > 0.04045) ? Math.Pow((var_G3 + 0.055) / 1.055, 2.4) : var_G3 / 12.92;
            var_B3 = (var_B3 > 0.04045) ? Math.Pow((var_B3 + 0.055) / 1.055, 2.4) : var_B3 / 12.92;

            var_R3 = var_R3 * 100.0;
            var_G3 = var_G3 * 100.0;
            var_B3 = var_B3 * 100.0;

            double lab3X = var_R3 * 0.4124 + var_G3 * 0.3576 + var_B3 * 0.1805;
            double lab3Y = var_R3 * 0.2126 + var_G3 * 0.7152 + var_B3 * 0.0722;
            double lab3Z = var_R3 * 0.0193 + var_G3 * 0.1192 + var_B3 * 0.9505;

            var_R4 = (var_R4 > 0.04045) ? Math.Pow((var_R4 + 0.055) / 1.055, 2.4) : var_R4 / 12.92;
            var_G4 = (var_G4 > 0.04045) ? Math.Pow((var_G4 + 0.055) / 1.055, 2.4) : var_G4 / 12.92;
            var_B4 = (var_B4 > 0.04045) ? Math.Pow((var_B4 + 0.055) / 1.055, 2.4) : var_B4 / 12.92;

            var_R4 = var_R4 * 100.0;
            var_G4 = var_G4 * 100.0;
            var_B4 = var_B4 * 100.0;

            double lab4X = var_R4 * 0.4124 + var_G4 * 0.3576 + var_B4 * 0.1805;
            double lab4Y = var_R4 * 0.2126 + var_G4 * 0.7152 + var_B4 * 0.0722;
            double lab4Z = var_R4 * 0.0193 + var_G4 * 0.1192 + var_B4 * 0.9505;

            var_R5 = (var_R5 > 0.04045) ? Math.Pow((var_R5 + 0.055) / 1.055, 2.4) : var_R5 / 12.92;
            var_G5 = (var_G5 > 0.04045) ? Math.Pow((var_G5 + 0.055) / 1.055, 2.4) : var_G5 / 12.92;
            var_B5 = (var_B5 > 0.04045) ? Math.Pow((var_B5 + 0.055) / 1.055, 2.4) : var_B5 / 12.92;

            var_R5 = var_R5 * 100.0;
            var_G5 = var_G5 * 100.0;
            var_B5 = var_B5 * 100.0;

            double lab5X = var_R5 * 0.4124 + var_G5 * 0.3576 + var_B5 * 0.1805;
            double lab5Y = var_R5 * 0.2126 + var_G5 * 0.7152 + var_B5 * 0.0722;
            double lab5Z = var_R5 * 0.0193 + var_G5 * 0.1192 + var_B5 * 0.9505;

            var_R6 = (var_R6 > 0.04045) ? Math.Pow((var_R6 + 0.055) / 1.055, 2.4) : var_R6 / 12.92;
            var_G6 = (var_G6 > 0.04045) ? Math.Pow((var_G6 + 0.055) / 1.055, 2.4) : var_G6 / 12.92;
            var_B6 = (var_B6 > 0.04045) ? Math.Pow((var_B6 + 0.055) / 1.055, 2.4) : var_B6 / 12.92;

            var_R6 = var_R6 * 100.0;
            var_G6 = var_G6 * 100.0;
            var_B6 = var_B6 * 100.0;

            double lab6X = var_R6 * 0.4124 + var_G6 * 0.3576 + var_B6 * 0.1805;
            double lab6Y = var_R6 * 0.2126 + var_G6 * 0.7152 + var_B6 * 0.0722;
            double lab6Z = var_R6 * 0.0193 + var_G6 * 0.1192 + var_B6 * 0.9505;

            // These three temporaries are reused for every box; each block overwrites them from
            // its own labNX/Y/Z before reading them.
            double var_U, var_V, var_Z;
            double ref_X, ref_Y, ref_Z;

            // Dividing by this white point gives 1.0 for all three ratios of a pure white box,
            // which then maps to L 100, a 0, b 0.
            ref_X = 95.047;
            ref_Y = 100.0;
            ref_Z = 108.883;

            // X, Y & Z functions
            var_U = lab1X / ref_X;
            var_V = lab1Y / ref_Y;
            var_Z = lab1Z / ref_Z;

            // Above 0.008856 the cube root is used, otherwise the line 7.787 * t + 16/116. For the grey
            // example, Y/100 = 0.2159 gives a cube root of about 0.600.
            if (var_U > 0.008856)
                var_U = Math.Pow(var_U, 1.0 / 3.0); else var_U = 7.787 * var_U + 16.0 / 116.0;
            if (var_V > 0.008856)
                var_V = Math.Pow(var_V, 1.0 / 3.0); else var_V = 7.787 * var_V + 16.0 / 116.0;
            if (var_Z > 0.008856)
                var_Z = Math.Pow(var_Z, 1.0 / 3.0); else var_Z = 7.787 * var_Z + 16.0 / 116.0;

            // L comes only from f(Y); a is the f(X) − f(Y) difference and b the f(Y) − f(Z)
            // difference. Grey 128 gives f ≈ 0.600 for all three, so L ≈ 53.6 and a, b ≈ 0; a
            // black box gives f = 16/116 and L = 0.
            double lab1L = 116.0 * var_V - 16.0;
            double lab1A = 500.0 * (var_U - var_V);
            double lab1B = 200.0 * (var_V - var_Z);

            // X, Y & Z functions
            var_U = lab2X / ref_X;
            var_V = lab2Y / ref_Y;
            var_Z = lab2Z / ref_Z;

            if (var_U > 0.008856)
                var_U = Math.Pow(var_U, 1.0 / 3.0); else var_U = 7.787 * var_U + 16.0 / 116.0;
            if (var_V > 0.008856)
                var_V = Math.Pow(var_V, 1.0 / 3.0); else var_V = 7.787 * var_V + 16.0 / 116.0;
            if (var_Z > 0.008856)
                var_Z = Math.Pow(var_Z, 1.0 / 3.0); else var_Z = 7.787 * var_Z + 16.0 / 116.0;

            double lab2L = 116.0 * var_V - 16.0;
            double lab2A = 500.0 * (var_U - var_V);
            double lab2B = 200.0 * (var_V - var_Z);

            // X, Y & Z functions
            var_U = lab3X / ref_X;
            var_V = lab3Y / ref_Y;
            var_Z = lab3Z / ref_Z;

            if (var_U > 0.008856)
                var_U = Math.Pow(var_U, 1.0 / 3.0); else var_U = 7.787 * var_U + 16.0 / 116.0;
            if (var_V > 0.008856)
                var_V = Math.Pow(var_V, 1.0 / 3.0); else var_V = 7.787 * var_V + 16.0 / 116.0;
            if (var_Z > 0.008856)
                var_Z = Math.Pow(var_Z, 1.0 / 3.0); else var_Z = 7.787 * var_Z + 16.0 / 116.0;

            double lab3L = 116.0 * var_V - 16.0;
            double lab3A = 500.0 * (var_U - var_V);
            double lab3B = 200.0 * (var_V - var_Z);

            // X, Y & Z functions
            var_U = lab4X / ref_X;
            var_V = lab4Y / ref_Y;
            var_Z = lab4Z / ref_Z;

            if (var_U > 0.008856)
                var_U = Math.Pow(var_U, 1.0 / 3.0); else var_U = 7.787 * var_U + 16.0 / 116.0;
            if (var_V > 0.008856)
                var_V = Math.Pow(var_V, 1.0 / 3.0); else var_V = 7.787 * var_V + 16.0 / 116.0;
            if (var_Z > 0.008856)
                var_Z = Math.Pow(var_Z, 1.0 / 3.0); else var_Z = 7.787 * var_Z + 16.0 / 116.0;

            double lab4L = 116.0 * var_V - 16.0;
            double lab4A = 500.0 * (var_U - var_V);
            double lab4B = 200.0 * (var_V - var_Z);

            // X, Y & Z functions
            var_U = lab5X / ref_X;
            var_V = lab5Y / ref_Y;
            var_Z = lab5Z / ref_Z;

            if (var_U > 0.008856)
                var_U = Math.Pow(var_U, 1.0 / 3.0); else var_U = 7.787 * var_U + 16.0 / 116.0;
            if (var_V > 0.008856)
                var_V = Math.Pow(var_V, 1.0 / 3.0); else var_V = 7.787 * var_V + 16.0 / 116.0;
            if (var_Z > 0.008856)
                var_Z = Math.Pow(var_Z, 1.0 / 3.0); else var_Z = 7.787 * var_Z + 16.0 / 116.0;

            double lab5L = 116.0 * var_V - 16.0;
            double lab5A = 500.0 * (var_U - var_V);
            double lab5B = 200.0 * (var_V - var_Z);

            // X, Y & Z functions
            var_U = lab6X / ref_X;
            var_V = lab6Y / ref_Y;
            var_Z = lab6Z / ref_Z;

            if (var_U > 0.008856)
                var_U = Math.Pow(var_U, 1.0 / 3.0); else var_U = 7.787 * var_U + 16.0 / 116.0;
            if (var_V > 0.008856)
                var_V = Math.Pow(var_V, 1.0 / 3.0); else var_V = 7.787 * var_V + 16.0 / 116.0;
            if (var_Z > 0.008856)
                var_Z = Math.Pow(var_Z, 1.0 / 3.0); else var_Z = 7.787 * var_Z + 16.0 / 116.0;

            double lab6L = 116.0 * var_V - 16.0;
            double lab6A = 500.0 * (var_U - var_V);
            double lab6B = 200.0 * (var_V - var_Z);

            // The cast truncates toward zero: 53.6 becomes 53 and -0.4 becomes 0. L stays within
            // 0..100 and a and b within a few hundred, well inside short.
            L1 = (short)(lab1L);
            L2 = (short)(lab2L);
            L3 = (short)(lab3L);
            L4 = (short)(lab4L);
            L5 = (short)(lab5L);
            L6 = (short)(lab6L);
            A1 = (short)(lab1A);
            A2 = (short)(lab2A);
            A3 = (short)(lab3A);
            A4 = (short)(lab4A);
            A5 = (short)(lab5A);
            A6 = (short)(lab6A);
            B1 = (short)(lab1B);
            B2 = (short)(lab2B);
            B3 = (short)(lab3B);
            B4 = (short)(lab4B);
            B5 = (short)(lab5B);
            B6 = (short)(lab6B);

            // The snapshot receives the same untransformed values; later transforms change only
            // L1..B6, which lets Reset return to this state.
            old_L1 = (short)(lab1L); old_L2 = (short)(lab2L); old_L3 = (short)(lab3L); old_L4 = (short)(lab4L); old_L5 = (short)(lab5L); old_L6 = (short)(lab6L);
            old_A1 = (short)(lab1A); old_A2 = (short)(lab2A); old_A3 = (short)(lab3A); old_A4 = (short)(lab4A); old_A5 = (short)(lab5A); old_A6 = (short)(lab6A);
            old_B1 = (short)(lab1B); old_B2 = (short)(lab2B); old_B3 = (short)(lab3B); old_B4 = (short)(lab4B); old_B5 = (short)(lab5B); old_B6 = (short)(lab6B);
            
            // Uses the same strict comparison as the sampling branch, so the stored orientation
            // always matches the grid that was actually sampled.
            if (imageWidth > imageHeight)
            {
                OrientationOrig = ENUM_ORIENTATION.Horizontal;
                OrientationCurrent = ENUM_ORIENTATION.Horizontal;
            }
            else
            {
                OrientationOrig = ENUM_ORIENTATION.Vertical;
                OrientationCurrent = ENUM_ORIENTATION.Vertical;
            }

            // Serialization runs last, so LabData reflects the final Lab values.
            PrepareLabData();
        }

        /// <summary>
        /// Copies the snapshot into the working fields only; orientation, flags and LabData are not
        /// touched.
        /// </summary>
        public void LoadFromOldLabData()
        {
            L1 = old_L1; L2 = old_L2; L3 = old_L3; L4 = old_L4; L5 = old_L5; L6 = old_L6;
            A1 = old_A1; A2 = old_A2; A3 = old_A3; A4 = old_A4; A5 = old_A5; A6 = old_A6;
            B1 = old_B1; B2 = old_B2; B3 = old_B3; B4 = old_B4; B5 = old_B5; B6 = old_B6;
        }

        /// <summary>
        /// Left-right mirror. Landscape swaps columns 1↔3 and 4↔6, with the middle boxes 2 and 5
        /// fixed; portrait swaps 1↔2, 3↔4 and 5↔6. The grid shape does not change.
        /// </summary>
        public void Mirrorr()
        {
            // The six triples are copied out before any field is written; assigning L1 directly
            // from L3 first would lose the value L3 later needs.
            LAB l1 = new LAB(this.L1, this.A1, this.B1);
            LAB l2 = new LAB(this.L2, this.A2, this.B2);
            LAB l3 = new LAB(this.L3, this.A3, this.B3);
            LAB l4 = new LAB(this.L4, this.A4, this.B4);
            LAB l5 = new LAB(this.L5, this.A5, this.B5);
            LAB l6 = new LAB(this.L6, this.A6, this.B6);

            // These defaults survive only when OrientationOrig is none, in which case neither
            // branch runs, the values are written back unchanged and the flag is still set.
            LAB lf1 = new LAB(this.L1, this.A1, this.B1);
            LAB lf2 = new LAB(this.L2, this.A2, this.B2);
            LAB lf3 = new LAB(this.L3, this.A3, this.B3);
            LAB lf4 = new LAB(this.L4, this.A4, this.B4);
            LAB lf5 = new LAB(this.L5, this.A5, this.B5);
            LAB lf6 = new LAB(this.L6, this.A6, this.B6);

            // The table is chosen by OrientationOrig, not OrientationCurrent, and is applied to
            // whatever values the fields hold at the time of the call.
            if ((this.OrientationOrig == ENUM_ORIENTATION.Horizontal))
            {
                lf1 = l3;
                lf2 = l2;
                lf3 = l1;
                lf4 = l6;
                lf5 = l5;
                lf6 = l4;
                this.OrientationCurrent = ENUM_ORIENTATION.Horizontal;
            }
            else if (this.OrientationOrig == ENUM_ORIENTATION.Vertical)
            {
                lf1 = l2;
                lf2 = l1;
                lf3 = l4;
                lf4 = l3;
                lf5 = l6;
                lf6 = l5;
                this.OrientationCurrent = ENUM_ORIENTATION.Vertical;
            }

            this.L1 = lf1.L;
            this.L2 = lf2.L;
            this.L3 = lf3.L;
            this.L4 = lf4.L;
            this.L5 = lf5.L;
            this.L6 = lf6.L;

            this.A1 = lf1.A;
            this.A2 = lf2.A;
            this.A3 = lf3.A;
            this.A4 = lf4.A;
            this.A5 = lf5.A;
            this.A6 = lf6.A;

            this.B1 = lf1.B;
            this.B2 = lf2.B;
            this.B3 = lf3.B;
            this.B4 = lf4.B;
            this.B5 = lf5.B;
            this.B6 = lf6.B;
            // Mirroring twice puts the boxes back in their first order, but the flag stays 1 until
            // Reset.
            this.Mirror = 1;
            this.PrepareLabData();
        }

        /// <summary>
        /// Counterclockwise quarter turn. Landscape 1 2 3 / 4 5 6 becomes 3 6 / 2 5 / 1 4, read
        /// row-major as 3,6,2,5,1,4, and the grid turns portrait. Portrait 1 2 / 3 4 / 5 6 becomes
        /// 2 4 6 / 1 3 5 and turns landscape.
        /// </summary>
        public void Left()
        {
            LAB l1 = new LAB(this.L1, this.A1, this.B1);
            LAB l2 = new LAB(this.L2, this.A2, this.B2);
            LAB l3 = new LAB(this.L3, this.A3, this.B3);
            LAB l4 = new LAB(this.L4, this.A4, this.B4);
            LAB l5 = new LAB(this.L5, this.A5, this.B5);
            LAB l6 = new LAB(this.L6, this.A6, this.B6);

            LAB lf1 = new LAB(this.L1, this.A1, this.B1);
            LAB lf2 = new LAB(this.L2, this.A2, this.B2);
            LAB lf3 = new LAB(this.L3, this.A3, this.B3);
            LAB lf4 = new LAB(this.L4, this.A4, this.B4);
            LAB lf5 = new LAB(this.L5, this.A5, this.B5);
            LAB lf6 = new LAB(this.L6, this.A6, this.B6);

            // Only the box order and OrientationCurrent change; OrientationOrig keeps choosing the
            // table.
            if ((this.OrientationOrig == ENUM_ORIENTATION.Horizontal))
            {
                lf1 = l3;
                lf2 = l6;
                lf3 = l2;
                lf4 = l5;
                lf5 = l1;
                lf6 = l4;
                this.OrientationCurrent = ENUM_ORIENTATION.Vertical;
            }
            else if (this.OrientationOrig == ENUM_ORIENTATION.Vertical)
            {
                lf1 = l2;
                lf2 = l4;
                lf3 = l6;
                lf4 = l1;
                lf5 = l3;
                lf6 = l5;
                this.OrientationCurrent = ENUM_ORIENTATION.Horizontal;
            }

            this.L1 = lf1.L;
            this.L2 = lf2.L;
            this.L3 = lf3.L;
            this.L4 = lf4.L;
            this.L5 = lf5.L;
            this.L6 = lf6.L;

            this.A1 = lf1.A;
            this.A2 = lf2.A;
            this.A3 = lf3.A;
            this.A4 = lf4.A;
            this.A5 = lf5.A;
            this.A6 = lf6.A;

            this.B1 = lf1.B;
            this.B2 = lf2.B;
            this.B3 = lf3.B;
            this.B4 = lf4.B;
            this.B5 = lf5.B;
            this.B6 = lf6.B;
            // Only L90 is set; any flags from earlier transforms are left as they were.
            this.L90 = 1;
            this.PrepareLabData();
        }

        /// <summary>
        /// Clockwise quarter turn. Landscape 1 2 3 / 4 5 6 becomes 4 1 / 5 2 / 6 3 and turns
        /// portrait. Portrait 1 2 / 3 4 / 5 6 becomes 5 3 1 / 6 4 2 and turns landscape.
        /// </summary>
        public void Right()
        {
            LAB l1 = new LAB(this.L1, this.A1, this.B1);
            LAB l2 = new LAB(this.L2, this.A2, this.B2);
            LAB l3 = new LAB(this.L3, this.A3, this.B3);
            LAB l4 = new LAB(this.L4, this.A4, this.B4);
            LAB l5 = new LAB(this.L5, this.A5, this.B5);
            LAB l6 = new LAB(this.L6, this.A6, this.B6);

            LAB lf1 = new LAB(this.L1, this.A1, this.B1);
            LAB lf2 = new LAB(this.L2, this.A2, this.B2);
            LAB lf3 = new LAB(this.L3, this.A3, this.B3);
            LAB lf4 = new LAB(this.L4, this.A4, this.B4);
            LAB lf5 = new LAB(this.L5, this.A5, this.B5);
            LAB lf6 = new LAB(this.L6, this.A6, this.B6);

            if ((this.OrientationOrig == ENUM_ORIENTATION.Horizontal))
            {
                lf1 = l4;
                lf2 = l1;
                lf3 = l5;
                lf4 = l2;
                lf5 = l6;
                lf6 = l3;
                this.OrientationCurrent = ENUM_ORIENTATION.Vertical;
            }
            else if (this.OrientationOrig == ENUM_ORIENTATION.Vertical)
            {
                lf1 = l5;
                lf2 = l3;
                lf3 = l1;
                lf4 = l6;
                lf5 = l4;
                lf6 = l2;
                this.OrientationCurrent = ENUM_ORIENTATION.Horizontal;
            }

            this.L1 = lf1.L;
            this.L2 = lf2.L;
            this.L3 = lf3.L;
            this.L4 = lf4.L;
            this.L5 = lf5.L;
            this.L6 = lf6.L;

            this.A1 = lf1.A;
            this.A2 = lf2.A;
            this.A3 = lf3.A;
            this.A4 = lf4.A;
            this.A5 = lf5.A;
            this.A6 = lf6.A;

            this.B1 = lf1.B;
            this.B2 = lf2.B;
            this.B3 = lf3.B;
            this.B4 = lf4.B;
            this.B5 = lf5.B;
            this.B6 = lf6.B;
            this.R90 = 1;
            this.PrepareLabData();
        }

        /// <summary>
        /// A half turn reverses the row-major reading of either grid, so both branches map boxes
        /// 1..6 to 6..1 and keep the orientation.
        /// </summary>
        public void Rotate180()
        {
            LAB l1 = new LAB(this.L1, this.A1, this.B1);
            LAB l2 = new LAB(this.L2, this.A2, this.B2);
            LAB l3 = new LAB(this.L3, this.A3, this.B3);
            LAB l4 = new LAB(this.L4, this.A4, this.B4);
            LAB l5 = new LAB(this.L5, this.A5, this.B5);
            LAB l6 = new LAB(this.L6, this.A6, this.B6);

            LAB lf1 = new LAB(this.L1, this.A1, this.B1);
            LAB lf2 = new LAB(this.L2, this.A2, this.B2);
            LAB lf3 = new LAB(this.L3, this.A3, this.B3);
            LAB lf4 = new LAB(this.L4, this.A4, this.B4);
            LAB lf5 = new LAB(this.L5, this.A5, this.B5);
            LAB lf6 = new LAB(this.L6, this.A6, this.B6);

            if ((this.OrientationOrig == ENUM_ORIENTATION.Horizontal))
            {
                lf1 = l6;
                lf2 = l5;
                lf3 = l4;
                lf4 = l3;
                lf5 = l2;
                lf6 = l1;
                this.OrientationCurrent = ENUM_ORIENTATION.Horizontal;
            }
            else if (this.OrientationOrig == ENUM_ORIENTATION.Vertical)
            {
                lf1 = l6;
                lf2 = l5;
                lf3 = l4;
                lf4 = l3;
                lf5 = l2;
                lf6 = l1;
                this.OrientationCurrent = ENUM_ORIENTATION.Vertical;
            }

            this.L1 = lf1.L;
            this.L2 = lf2.L;
            this.L3 = lf3.L;
            this.L4 = lf4.L;
            this.L5 = lf5.L;
            this.L6 = lf6.L;

            this.A1 = lf1.A;
            this.A2 = lf2.A;
            this.A3 = lf3.A;
            this.A4 = lf4.A;
            this.A5 = lf5.A;
            this.A6 = lf6.A;

            this.B1 = lf1.B;
            this.B2 = lf2.B;
            this.B3 = lf3.B;
            this.B4 = lf4.B;
            this.B5 = lf5.B;
            this.B6 = lf6.B;
            // The grid shape is unchanged, so OrientationCurrent above simply restates the
            // original orientation.
            this.R180 = 1;
            this.PrepareLabData();
        }

        /// <summary>
        /// Clears the transform flags and restores the snapshot values and the original orientation,
        /// but leaves LabData empty. Call PrepareLabData afterwards if the XML is needed.
        /// </summary>
        public void Reset()
        {
            this.LabData = "";
            this.Mirror = 0;
            this.L90 = 0;
            this.R90 = 0;
            this.R180 = 0;
            this.OrientationCurrent = this.OrientationOrig;
            // The restored values are whatever the snapshot holds: the sampled values from the
            // bitmap constructor, the parsed values from ParseLabData, or zeros after the default
            // constructor.
            this.LoadFromOldLabData();
        }

        /// <summary>
        /// Builds a LabDataXmlObject tagged with the program version from MainForm.Instance and
        /// fixed name strings, copies the 18 working values (not the snapshot) into it and stores
        /// the formatted XML. The bitmap constructor and every transform call this, so LabData
        /// always describes the current box order.
        /// </summary>
        public void PrepareLabData()
        {
            LabDataXmlObject oXmlDocToBeExportedToDB =
                new LabDataXmlObject(MainForm.Instance.strOfficialProgramVersion, "LabData", "Base Params", "1.0");

            oXmlDocToBeExportedToDB.L1 = this.L1;
            oXmlDocToBeExportedToDB.A1 = this.A1;
            oXmlDocToBeExportedToDB.B1 = this.B1;

            oXmlDocToBeExportedToDB.L2 = this.L2;
            oXmlDocToBeExportedToDB.A2 = this.A2;
            oXmlDocToBeExportedToDB.B2 = this.B2;

            oXmlDocToBeExportedToDB.L3 = this.L3;
            oXmlDocToBeExportedToDB.A3 = this.A3;
            oXmlDocToBeExportedToDB.B3 = this.B3;

            oXmlDocToBeExportedToDB.L4 = this.L4;
            oXmlDocToBeExportedToDB.A4 = this.A4;
            oXmlDocToBeExportedToDB.B4 = this.B4;

            oXmlDocToBeExportedToDB.L5 = this.L5;
            oXmlDocToBeExportedToDB.A5 = this.A5;
            oXmlDocToBeExportedToDB.B5 = this.B5;

            oXmlDocToBeExportedToDB.L6 = this.L6;
            oXmlDocToBeExportedToDB.A6 = this.A6;
            oXmlDocToBeExportedToDB.B6 = this.B6;

            // Overwrites any earlier LabData, including the text that ParseLabData has just
            // emptied.
            this.LabData = oXmlDocToBeExportedToDB.GetFormattedStringOfXML();
        }

        /// <summary>
        /// Makes the stored XML the new baseline: the parsed values go into the snapshot and are
        /// then copied to the working fields, so a later Reset returns to them. Orientation and the
        /// transform flags are left unchanged.
        /// </summary>
        public void ParseLabData(int localIdOfEditedImage)
        {

            LabDataXmlObject oXmlDocToBeImportedFromDB = new LabDataXmlObject(this.LabData);
            // LabData is emptied right after parsing; call PrepareLabData if the XML text is
            // needed again.
            this.LabData = "";

            this.old_L1 = oXmlDocToBeImportedFromDB.L1;
            this.old_A1 = oXmlDocToBeImportedFromDB.A1;
            this.old_B1 = oXmlDocToBeImportedFromDB.B1;

            this.old_L2 = oXmlDocToBeImportedFromDB.L2;
            this.old_A2 = oXmlDocToBeImportedFromDB.A2;
            this.old_B2 = oXmlDocToBeImportedFromDB.B2;

            this.old_L3 = oXmlDocToBeImportedFromDB.L3;
            this.old_A3 = oXmlDocToBeImportedFromDB.A3;
            this.old_B3 = oXmlDocToBeImportedFromDB.B3;

            this.old_L4 = oXmlDocToBeImportedFromDB.L4;
            this.old_A4 = oXmlDocToBeImportedFromDB.A4;
            this.old_B4 = oXmlDocToBeImportedFromDB.B4;

            this.old_L5 = oXmlDocToBeImportedFromDB.L5;
            this.old_A5 = oXmlDocToBeImportedFromDB.A5;
            this.old_B5 = oXmlDocToBeImportedFromDB.B5;

            this.old_L6 = oXmlDocToBeImportedFromDB.L6;
            this.old_A6 = oXmlDocToBeImportedFromDB.A6;
            this.old_B6 = oXmlDocToBeImportedFromDB.B6;

            // Working values are loaded only after all 18 snapshot fields are filled, so both sets
            // agree when this method returns.
            LoadFromOldLabData();
        }
    }

    /// <summary>
    /// A mutable L, a, b triple of shorts. Because it is a class, an assignment such as lf1 = l3 in
    /// the transforms shares the object instead of copying it; the transforms only read its fields
    /// afterwards.
    /// </summary>
    public class LAB
    {
        public LAB(short L_, short A_, short B_)
        {
            this.L = L_;
            this.A = A_;
            this.B = B_;
        }

        public short L;
        public short A;
        public short B;
    }
}
