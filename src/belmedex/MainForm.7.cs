namespace belmedex
{
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Security.Cryptography;
	
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// These delegates match the setter methods so that a worker thread can marshal an
        /// interface update onto the UI thread with Control.Invoke instead of touching the control
        /// directly.
        /// </summary>
        private delegate void SetToolStripEnableDelegate(System.Windows.Forms.ToolStripButton toolstr, bool en);
        private delegate void SetUlFormDelegate(Form ul, string Text);
        private delegate void SetUlFormWindowDelegate(Form ul, string Text);
        private delegate void SetUlLabelWithBarDelegate(LabelWithBar ul, string Text, int currentValue, int maxValue);
        private delegate void SetUlLabelDelegate(System.Windows.Forms.Label ul, string Text);
        private delegate void SetUlPictureBoxDelegate(System.Windows.Forms.PictureBox ul, System.Drawing.Image Text);
        private delegate void SetUlRichTextBoxDelegate(System.Windows.Forms.RichTextBox ul, string Text);
        private delegate void SetUlSSDelegate(System.Windows.Forms.StatusStrip ss);
        private delegate void SetUlToolStripStatusLabelDelegate(System.Windows.Forms.ToolStripStatusLabel ul, string Text);
        private delegate void SetUlToolStripStatusLabelDelegate2(System.Windows.Forms.ToolStripStatusLabel ul, string Text);
        private delegate void SetUlToolStripStatusLabelImageDelegate(System.Windows.Forms.ToolStripStatusLabel ul, System.Drawing.Image img);
        private delegate void SetUlToolStripStatusLabelWithBarDelegate(ToolStripStatusLabelWithBar ul, string Text, int currentValue, int maxValue);
        public struct SutterSpeedValueItem
        {
            public double value;
            public string name;
        }
        /// <summary>
        /// The lock objects are static and readonly, so every form instance shares them and their
        /// identity never changes. Reassigning one would let threads that took the old object run
        /// alongside threads that take the new one.
        /// </summary>
        public static readonly object localLockerForThumbNailCreation = new object();
        public static readonly object localLockerForArrayList = new object();
        public static readonly object local1dbLocker = new object();
        public static readonly object tndbLocker = new object();
        static readonly object countLock2 = new object();
        static readonly object countLock_JPG = new object();
        static readonly object countLock7 = new object();
        static readonly object locker_forResizer = new object();
        /// <summary>
        /// Every entry of the per-format lists below is repeated here by hand, so an extension
        /// added to a group list must also be added here. Entries are upper case with no leading
        /// dot, and IList.Contains on a string array compares case-sensitively, so callers must
        /// normalize an extension before looking it up.
        /// </summary>
        public static System.Collections.IList ext_ALLSUPPORTEDFORMATS = new string[] { "BMP" , "DIB" , "RLE" , "GIF" , "JPG" , "JPEG" , "JPE" , "JIF" , "JFIF" , "THM", "PNG" , "ICO" , "CUR" , "ANI" , "TIF" , "TIFF" , "XIF" , "APD" , "TGA" , "VDA" , "ICB" , "VST" , "PCX" , "WBM" , "WBMP" , "WMF" , "JP2" , "JPX" , "JPK" , "J2K" , "JPC" , "J2C" , "PGX" , "PBM" , "PGM" , "PPM" , "PNM" , "PFM" , "PAM" , "RAS" , "MNG" , "SKA" , "CR2" , "CRW" , "DCR" , "ERF" , "MRW" , "NEF", "ORF" , "PEF" , "032" , "MOS" , "FFF" , "CS1" , "BAY" , "SRF" , "SR2" , "RAF" , "RAW" , "DNG" , "X3F" , "KDC" , "MFW" , "MEF" , "ARW"};
        /// <summary>
        /// These fields hold arrays typed as IList, which are fixed size: Add or Remove throws
        /// NotSupportedException, although an element can still be overwritten. The fields are not
        /// readonly, so a whole list can be swapped at runtime.
        /// </summary>
        public static System.Collections.IList ext_BMP = new string[] { "BMP" , "DIB" , "RLE" };
        public static System.Collections.IList ext_GIF = new string[] { "GIF" };
        public static System.Collections.IList ext_JPG = new string[] { "JPG" , "JPEG" , "JPE" , "JIF" , "JFIF" , "THM" };
        public static System.Collections.IList ext_PNG = new string[] { "PNG" };
        public static System.Collections.IList ext_ICO = new string[] { "ICO" , "CUR" , "ANI" };
        public static System.Collections.IList ext_TIF = new string[] { "TIF" , "TIFF" , "XIF" , "APD" };
        public static System.Collections.IList ext_TGA = new string[] { "TGA" , "VDA" , "ICB" , "VST" };
        public static System.Collections.IList ext_PCX = new string[] { "PCX" };
        public static System.Collections.IList ext_WBMP = new string[] { "WBM" , "WBMP" };
        public static System.Collections.IList ext_WMF = new string[] { "WMF" };
        public static System.Collections.IList ext_JP2 = new string[] { "JP2" , "JPX" , "JPK" , "J2K" };
        public static System.Collections.IList ext_JPC = new string[] { "JPC" , "J2C" };
        public static System.Collections.IList ext_PGX = new string[] { "PGX" };
        public static System.Collections.IList ext_PNM = new string[] { "PBM" , "PGM" , "PPM" , "PNM" , "PFM" , "PAM" };
        public static System.Collections.IList ext_RAS = new string[] { "RAS" };
        public static System.Collections.IList ext_MNG = new string[] { "MNG" };
        public static System.Collections.IList ext_SKA = new string[] { "SKA" };
        /// <summary>
        /// "032" is kept as a string so the leading zero survives the comparison.
        /// </summary>
        public static System.Collections.IList ext_RAW = new string[] { "CR2", "CRW" , "DCR" , "ERF" , "MRW" , "NEF" , "ORF" , "PEF" , "032" , "MOS" , "FFF" , "CS1" , "BAY" , "SRF" , "SR2" , "RAF" , "RAW" , "DNG" , "X3F" , "KDC" , "MFW" , "MEF" , "ARW"};
    }
}
