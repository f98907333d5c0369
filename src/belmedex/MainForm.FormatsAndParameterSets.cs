namespace belmedex {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.IO;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Text;
	using System.Xml;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;

	public partial class MainForm : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Static lock objects, so every form instance and worker thread shares the same ones.
		/// </summary>
		public static readonly object localLockerForThumbNailCreation = new object();
		public static readonly object localLockerForArrayList = new object();
		public static readonly object local1dbLocker = new object();
		public static readonly object tndbLocker = new object();
		
			//global unique locker
		private static readonly object countLock2 = new object();
		private static readonly object countLock_JPG = new object();
		private static readonly object countLock7 = new object();
		private static readonly object locker_forResizer = new object();

		/// <summary>
		/// Every extension, upper case and without a dot, in the same order as the per-format lists
		/// below. Adding a format means adding it here and to its own list. IList over an array is
		/// fixed-size, so Add throws NotSupportedException, and Contains is case-sensitive.
		/// </summary>
		public static IList ext_ALLSUPPORTEDFORMATS = new String[] {"BMP",//BMP 
			"DIB", //BMP 
			"RLE", //BMP 
			"GIF", //GIF 
			"JPG", //JPG 
			"JPEG", //JPG 
			"JPE",  //JPG 
			"JIF", //JPG 
			"JFIF", // JPG
			"THM", // JPG
			"PNG", // PNG
			"ICO", // ICO
			"CUR", // ICO
			"ANI", // ICO
			
			"TIF", // TIF
			"TIFF", // TIF
			"XIF", // TIF
			"APD", // TIF
			"TGA", // TGA
			"VDA", // TGA
			"ICB", // TGA
			"VST", // TGA
			"PCX", // PCX
			"WBM", // WBMP
			"WBMP", // WBMP
			"WMF", // WMF
			
			"JP2", // JP2
			"JPX", // JP2
			"JPK", // JP2
			"J2K", // JP2
			"JPC", // JPC
			"J2C", // JPC
			"PGX", // PGX
			"PBM", // PNM
			"PGM", // PNM
			"PPM", // PNM
			"PNM", // PNM
			"PFM", // PNM
			"PAM", // PNM
			"RAS", // RAS
			"MNG", // MNG
			"SKA", // SKA

			"CR2", // RAW - Canon EOS-1D, REBEL, and Digital Rebel
			"CRW", // RAW - Canon Canon PowerShot G1, Pro70, 10a, G2, Pro90, S20Pro, Pro1, G3, S30, S40, S45, S50, Pro5500, G5, Pro90IS, S60, S70, S80, Pro100, S2IS, S3IS, Pro1, S1IS, Pro70, Pro1
			"DCR", // RAW - Kodak DSC-F3
			"ERF", // RAW - Epson R-D1
			"MRW", // RAW - Minolta DiMAGE 7i, 7Hi, A2, 5
			"NEF", // RAW - Nikon D70, D1, D100, D760, D7, D70-s, D5, D50, D90, D80, D40x, D40, D200, D3, D300, D2Xs, D700, D2Hs, D2X, D60, D300s, D2H
			"ORF", // RAW - Olympus
			"PEF", // RAW - Pentax *istD, *ist-DL, *ist-DS, K10D, K100D, K100D Super, K20D, KM, K110D, K200D
			"032", // RAW - Phase One C21

			"MOS", // RAW - Leaf CatchLight, AFi 5.0 - 10.0
			"FFF", // RAW - Imacon, Hasselblad Ixpress CFV 96C, 128C
			"CS1", // RAW-  Sinar CaptureShop 48000 CS, 23000 CS, 22000 CS, 12700 CS, 11500 CS, HighRes36000 CS, HighRes23000 CS, 16000 CS, 12800 CS
			"BAY", // RAW - Casio
			"SRF", // RAW - Sony DSC-F828
			
			"SR2", //	RAW - Sony DSC-R1, DSLR-A100, SLT-A35, ILCA-?
			"RAF", //	RAW - Fuji S9500, S9600, S9000, S9100, S9500, S9600, S5000, S7000, S3000, S2000, S5100, S5200, S6000fd, S7000, S9000, S9100, S7100, S6000, IS models
			"RAW", //	RAW - Panasonic - TZ5?
			"DNG", //	RAW - Digital Negative Format of raw formats: Adobe, Leica, Ricoh, etc - different 
			"X3F",//	RAW - Sigma
			"KDC",//	RAW - Kodak
			"MFW",//	RAW - Mamiya - Leaf
			"MEF",//	RAW_ - - Mamiya - Leaf
			"ARW",//	RAW_ - Mamiya - Leaf
		};

		public static IList ext_BMP	=new String[] {"BMP", //BMP 
														   "DIB", //BMP 
														   "RLE" //BMP 
													   };

		public static IList ext_GIF	=new String[] {"GIF" //GIF 
													  };

		public static IList ext_JPG	=new String[] {"JPG", //JPG 
														   "JPEG", //JPG 
														   "JPE",  //JPG 
														   "JIF", //JPG 
														   "JFIF", // JPG
														   "THM"} ;

		public static IList ext_PNG =new String[] {"PNG"};

		public static IList ext_ICO	=new String[] {"ICO", // ICO
														   "CUR", // ICO
														   "ANI" // ICO
													  };

		public static IList ext_TIF	=new String[] {"TIF", // TIF
														   "TIFF", // TIF
														   "XIF", // TIF
														   "APD"} ; // TIF

		public static IList ext_TGA	=new String[] {"TGA", // TGA
														   "VDA", // TGA
														   "ICB", // TGA
														   "VST"}; // TGA

		public static IList ext_PCX =new String[] {"PCX"} ; // PCX

		public static IList ext_WBMP=new String[] {"WBM", // WBMP
														   "WBMP"} ; // WBMP

		public static IList ext_WMF	=new String[] {"WMF"}; // WMF

		public static IList ext_JP2	=new String[] {"JP2", // JP2
														   "JPX", // JP2
														   "JPK", // JP2
														   "J2K"} ; // JP2

		public static IList ext_JPC	=new String[] {"JPC", // JPC
														   "J2C"}; // JPC

		public static IList ext_PGX	= new String[] {"PGX"}; // PGX

		public static IList ext_PNM	= new String[] {"PBM", // PNM
														   "PGM", // PNM
														   "PPM", // PNM
														   "PNM", // PNM
														   "PFM", // PNM
														   "PAM"}; // PNM

		public static IList ext_RAS	= new String[] {"RAS"}; // RAS

		public static IList ext_MNG =new String[] {"MNG"}; // MNG

		public static IList ext_SKA =new String[] {"SKA"}; // SKA
  
		/// <summary>
		/// Camera raw extensions. They appear in the combined list too, so keep both in step.
		/// </summary>
		public static IList ext_RAW =new String[] {"CR2", // RAW - Canon EOS-1D, REBEL, and Digital Rebel
														"CRW", // RAW - Canon Canon PowerShot G1, Pro70, 10a, G2, Pro90, S20Pro, Pro1, G3, S30, S40, S45, S50, Pro5500, G5, Pro90IS, S60, S70, S80, Pro100, S2IS, S3IS, Pro1, S1IS, Pro70, Pro1
														"DCR", // RAW - Kodak DSC-F3
														"ERF", // RAW - Epson R-D1
														"MRW", // RAW - Minolta DiMAGE 7i, 7Hi, A2, 5
														"NEF", // RAW - Nikon D70, D1, D100, D760, D7, D70-s, D5, D50, D90, D80, D40x, D40, D200, D3, D300, D2Xs, D700, D2Hs, D2X, D60, D300s, D2H
														"ORF", // RAW - Olympus
														"PEF", // RAW - Pentax *istD, *ist-DL, *ist-DS, K10D, K100D, K100D Super, K20D, KM, K110D, K200D
														"032", // RAW - Phase One C21
														"MOS", // RAW - Leaf CatchLight, AFi 5.0 - 10.0
														"FFF", // RAW - Imacon, Hasselblad Ixpress CFV 96C, 128C
														"CS1", // RAW - Sinar CaptureShop 48000 CS, 23000 CS, 22000 CS, 12700 CS, 11500 CS, HighRes36000 CS, HighRes23000 CS, 16000 CS, 12800 CS
														"BAY", // RAW - Casio
														"SRF", // RAW - Sony DSC-F828
														"SR2", //	RAW - Sony DSC-R1, DSLR-A100, SLT-A35, ILCA-?
														"RAF", //	RAW - Fuji S9500, S9600, S9000, S9100, S9500, S9600, S5000, S7000, S3000, S2000, S5100, S5200, S6000fd, S7000, S9000, S9100, S7100, S6000, IS models
														"RAW", //	RAW - Panasonic - TZ5?
														"DNG", //	RAW - Digital Negative Format of raw formats: Adobe, Leica, Ricoh, etc - different 
														"X3F",//	RAW - Sigma
														"KDC",//	RAW - Kodak
														"MFW",//	RAW - Mamiya - Leaf
														"MEF",//	RAW_ - - Mamiya - Leaf
														"ARW"//	RAW_ - Mamiya - Leaf 
													};// RAW

		
		/// <summary>
		/// A value paired with its display name.
		/// </summary>
		public struct ShutterSpeedValueItem
		{
			public double value;
			public String name;
		};

		#region --- Структура: Параметр обновления ---
		/// <summary>
		/// Update settings, stored as one UpdateHistoryInformation element inside the base
		/// EditingSet element.
		/// </summary>
		public class UpdateHistoryInformation : BaseEditingParameterSet 
		{
			public String  strRealVersionNow = "0.0.0";
			public String  strVersionForAutomaticUpdate= "0.0.0";
			public String  strMustUpdate = "0";

			/// <summary>
			/// The version arguments set only the base EditingSet attributes. The three fields
			/// above keep their defaults until LoadParams runs or they are assigned.
			/// </summary>
			public UpdateHistoryInformation(String ProgVer, String ParamName, String ParamType, String ParamVer, 
						String ProgVerRealNow, String ProgVerForAutomaticUpdate)	: base(ProgVer, ParamName, ParamType, ParamVer, ProgVerRealNow, ProgVerForAutomaticUpdate)
			{
				
			}

			public UpdateHistoryInformation(String xmlString)	: base(xmlString)	{}

			public override void SaveParams(XmlDocument doc, XmlElement el)
			{
				XmlElement xeUpdateHistoryInformation = doc.CreateElement("UpdateHistoryInformation");
				// These attribute names must match the ones read in LoadParams, spelling included,
				// or saved values come back empty.
				xeUpdateHistoryInformation.SetAttribute("ver_now",strRealVersionNow);
				xeUpdateHistoryInformation.SetAttribute("ver_autoapdate",strVersionForAutomaticUpdate);
				xeUpdateHistoryInformation.SetAttribute("mustupdatenow",strMustUpdate);
				el.AppendChild(xeUpdateHistoryInformation);
			}

			public override void LoadParams(System.Xml.XmlNodeList xmlNodeList)
			{
				// If several UpdateHistoryInformation elements exist, the last one wins. If none
				// exist, the fields keep their current values.
				for(int i=0;i<xmlNodeList.Count;i++) 
				{
					if(xmlNodeList.Item(i).Name == "UpdateHistoryInformation") 
					{  
						XmlElement xe = (XmlElement)xmlNodeList.Item(i);
						this.strRealVersionNow = xe.GetAttribute("ver_now");
						this.strVersionForAutomaticUpdate = xe.GetAttribute("ver_autoapdate");
						this.strMustUpdate = xe.GetAttribute("mustupdatenow");
					}
				}
			}


		}
		#endregion ////////////////////////////////////////////////////




		#region ---- Базовый класс параметров настроек ----
		/// <summary>
		/// Settings serialized as root/EditingSet. The common fields are attributes, and each
		/// subclass adds children through SaveParams and reads them back through LoadParams.
		/// </summary>
		public abstract class BaseEditingParameterSet
		{
			XmlDocument doc;
			private String progVer;
			private String paramName;
			private String paramType;
			private String paramVer;
			private String ProgVerForAutomaticUpdate;
			private String ProgVerRealNow;

			public BaseEditingParameterSet()
			{
			}

			public BaseEditingParameterSet(String xmlString)
			{
				this.Doc = new XmlDocument();
				// With no resolver, parsing fetches no external DTDs or entities.
				this.Doc.XmlResolver = null;
				this.Doc.LoadXml(xmlString);

				XmlNode xnRootElement = this.Doc.DocumentElement;
				// Only the first EditingSet under the root is read. With none, the cast gives null
				// and the next line throws NullReferenceException.
				XmlNodeList xmlNodeList = xnRootElement.SelectNodes("EditingSet");
				XmlElement xe = (XmlElement)xmlNodeList.Item(0);
				ProgVer = xe.GetAttribute("progVer");
				ProgVerForAutomaticUpdate = xe.GetAttribute("ProgVerForAutomaticUpdate");
				ProgVerRealNow = xe.GetAttribute("ProgVerRealNow");
				ParamName = xe.GetAttribute("paramName");
				ParamType = xe.GetAttribute("paramType");
				ParamVer = xe.GetAttribute("paramVer");
				// LoadParams runs inside the base constructor, after the derived field
				// initializers, so read values replace the "0.0.0" and "0" defaults. An element
				// with a missing attribute sets that field to an empty string, not back to the
				// default.
				LoadParams(xe.ChildNodes);
			}

			public BaseEditingParameterSet(String ProgVer, String ParamName, String ParamType, String ParamVer, 
												String ProgVerRealNow_, String ProgVerForAutomaticUpdate_)
			{
				this.ProgVer = ProgVer;
				this.ParamName = ParamName;
				this.ParamType = ParamType;
				this.ParamVer = ParamVer;
				this.ProgVerForAutomaticUpdate = ProgVerForAutomaticUpdate_;
				this.ProgVerRealNow = ProgVerRealNow_;
			}

			public virtual void SaveParams(XmlDocument doc, XmlElement el)
			{
			}
			
			public virtual void LoadParams(System.Xml.XmlNodeList xmlNodeList)
			{
			}

			public String GetFormattedStringOfXML()
			{
				//creating new xml document
				this.Doc = new XmlDocument();

				XmlElement xeRoot = doc.CreateElement("root");
				XmlElement xeMainSet = doc.CreateElement("EditingSet");
				xeMainSet.SetAttribute("progVer",this.ProgVer);
				xeMainSet.SetAttribute("paramName",this.ParamName);
				xeMainSet.SetAttribute("paramType",this.ParamType);
				xeMainSet.SetAttribute("paramVer",this.ParamVer);
				
				xeMainSet.SetAttribute("ProgVerRealNow",this.ProgVerRealNow);
				xeMainSet.SetAttribute("ProgVerForAutomaticUpdate",this.ProgVerForAutomaticUpdate);

				// Subclasses append their own child elements under EditingSet here. LoadParams
				// later receives exactly those children.
				this.SaveParams(this.Doc,xeMainSet);

				xeRoot.AppendChild(xeMainSet);
				doc.AppendChild(xeRoot);

				MemoryStream ms = new MemoryStream();
				this.Doc.Save(ms);

				ms.Seek(0,SeekOrigin.Begin);
				
				// GetBuffer can return more bytes than were written, so the length of the stream
				// bounds the decoded text.
				String toReturn = Encoding.UTF8.GetString(ms.GetBuffer(),0,(int)ms.Length);
				ms.Dispose();
				
				
				return toReturn;
			}

			public XmlDocument Doc
			{
				set
				{
					this.doc = value;
				}
				get
				{
					return this.doc;
				}
			}

			public String ProgVer
			{
				set
				{
					this.progVer = value;
				}
				get
				{
					return this.progVer;
				}
			}

			public String ParamName
			{
				set
				{
					this.paramName = value;
				}
				get
				{
					return this.paramName;
				}
			}

			public String ParamType
			{
				set
				{
					this.paramType = value;
				}
				get
				{
					return this.paramType;
				}
			}

			public String ParamVer
			{
				set
				{
					this.paramVer = value;
				}
				get
				{
					return this.paramVer;
				}
			}

		}
		#endregion ////////////////////////////////////////////////
	}
}
