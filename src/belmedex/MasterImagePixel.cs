namespace belmedex
{
    /// <summary>
    /// One cell of the master image grid, and also one ranked candidate in
    /// MasterImage.goodImages. A placed tile's data is kept in its top-left cell.
    /// </summary>
    public class MasterImagePixel
    {
        /// <summary>
        /// Lab of the cell despite the names: L in middleR, a in middleG, b in middleB.
        /// </summary>
        public short middleR;
        public short middleG;
        public short middleB;

        /// <summary>
        /// Mean Lab of the six cells of the tile anchored here.
        /// </summary>
        public int fullmiddleR;
        public int fullmiddleG;
        public int fullmiddleB;

        /// <summary>
        /// 1 when a tile covers the cell.
        /// </summary>
        public int busy;
        /// <summary>
        /// Shape of the tile anchored here: 2 for 2x3, 3 for 3x2.
        /// </summary>
        public int numberOfMassive;
        /// <summary>
        /// Id of the tile's picture; 0 when no tile is anchored here.
        /// </summary>
        public int intCurrentIdOfMain;
        /// <summary>
        /// Index in the OutputImage array of the tile that covers the cell.
        /// </summary>
        public int numberOfOi;
        public int raznost;
        public int width;
        public int height;
        public int selected;
        public int NumberOfGoodImage;

        public int id;
        public string fullname = "";
        public CellImage CurrentCellImage;
        /// <summary>
        /// Distance of a candidate to the tile's cells; smaller is better.
        /// </summary>
        public double dec_min;

        public MasterImagePixel()
        {
        }

        public MasterImagePixel(string fullname_)
        {
            fullname = fullname_;
        }
    }

    /// <summary>
    /// Orders MasterImagePixel candidates by dec_min, smallest (best match) first.
    /// </summary>
    public class MyComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            return ((MasterImagePixel)x).dec_min.CompareTo(((MasterImagePixel)y).dec_min);
        }
    }
}
