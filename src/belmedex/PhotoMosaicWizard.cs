using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.Mail;
using System.Net.Sockets;
using System.Web;
using classa;
using System.IO.Compression;
using belmedex;


namespace belmedex
{
	#region enums

	/// <summary>
	/// Members have explicit values, so stored or compared numbers stay fixed; the two mirror
	/// values are far from the rotations, so a check can tell flips from turns.
	/// </summary>
	public enum ENUM_ROTATE
	{
		LEFT = 1,
		RIGHT = 2,
		ROTATE180 = 5,
		MIRROR_X = 100,
		MIRROR_Y = 200,
	};


	public enum ENUM_PROGRAM_MODES
	{
		VIEW,
		ORGANIZE,
		EDITOR,
		SLIDESHOW,
		/// <summary>
		/// Values jump past the first four modes, so code comparing or storing mode numbers must
		/// use these exact values, not a count of members.
		/// </summary>
		FULLSCREENVIEW = 10,

		EXPORT = 99,

		INTERAKTIVE_EDITING
	};

	public enum ENUM_ORIENTATION
	{
		none,
		Horizontal,
		Vertical
	}

	public enum DbQueryResult
	{
		OK,
		ALRADYPRESENT
	}

	/// <summary>
	/// The values are those of OutputImage.type.
	/// </summary>
	public enum PikaImageTypes
	{
		Portrait = 2,
		Album = 3
	}

	public enum ZoomMethods
	{
		BestSlow
	}

	public enum ENUM_CXIMAGE_FORMATS
	{
		CXIMAGE_FORMAT_UNKNOWN
	}
	
	
	/// <summary>
	/// Each nonzero value is passed as a resource id for a standard system icon; None (zero) stands
	/// for no icon.
	/// </summary>
	public enum OsIcon
	{
		None = 0,
		SecurityLarge = 32518,
		FileLarge = 32512,
		InfoLarge = 32516,
		WarningLarge = 32515,
		ErrorLarge = 32513,
		HelpLarge = 32514
	}

	public enum SubSystems : int
	{
		MAIN,
		TITUL,
		USERS,
		LISTEDU,
		REKVIZITI,
		KURGROUPS,
		ZAJAV,
		EKON_CLASSIFIC,
		FUNC_CLASSIFIC,
		MAINPHOTOVIEW,
		GEOGRAPHY,
		RIGHTS,
		IMAGESLIST,
		FOLDERSANDALBUMS,
		NAVIGATOR, //навигатор по дереву - выбор объектов из дерева файловой системы
		LEVELS, // Уровня цветов
		EDITWINDOW_BASIC, //Edit window menu basic operation
		EDITWINDOW_COLORADJ, //color adjustments
		EDITWINDOW_EFFECTS, //Visual effects
		EDIT, //добавление фильтров и других акций к подготавливаемому объекту
		EXPORT,
		SLIDESHOW
	};
	
	
	public enum ENUM_SPEED_MODES
	{
		FAST,
		NORMAL,
		BESTQUALITYANDSLOW
	};

	public enum ENUM_ZOOM_MODES
	{
		ZOOM_MODES_FIT,   //сколько влезет - фотография виднач полностью
		ZOOM_MODES_FILL, //чтобы заполнена была вся предоставленная т
		ZOOM_MODES_AS_IS, //1:1 по соотношению между пикселами экрана и точками исходной фотографии
		ZOOM_MODES_CUSTOM,	//сами задают размер
		ZOOM_TO_CURRENT
	};

	public enum ENUM_TYPE_OF_SELECTION_OF_LastEditedImage
	{
		FROMORIGINALFILE, //Выборка из оригинального файла
		FROMCASHEDOFORIGINAL, //Выборка из файла кэш-образца оригинального файла
		FROMLastCashedEditing //Выборка из последнего зафиксированного изменения обрабатываемого файла
	};

	public enum ENUM_ResizeMode
	{
		Enlarge_or_reduce, //Увеличить или Уменьшить
		Enlarge_only, //Только увеличить
		Reduce_only //Только уменьшить

	};

	public enum ENUM_TYPEOFEXPORTFILES
	{
		JPEG,
		Bitmap,
		GIF,
		PNG,
		TIFF
	}

	public enum FolderNodeTypes
	{
		ROOTGROUPFOLDERNODE,
		FOLDERNODE
	}

	public enum KeywordNodeTypes
	{
		ROOTGROUPKEYWORNODE,
		ALLKEYWORD,
		KEYWORDNODE
	}

	public enum FadeStyle
	{
		Default,
		Phaser,
		Pulse
	}
	
	public enum GradientStyle
	{
		LinearVertical,
		LinearHorizontal,
		BackwardDiagonal,
		ForwardDiagonal,
		HorizontalTube,
		VerticalTube,
		FloatingBoxed,
		BlendTriangular,
		SigmaBellShape
	}
	
	public enum TipStyle
	{
		Default,
		Solid,
		Gradient,
		Mirror,
		Glass,
		Graphical,
		OwnerDrawn
	}

	public enum TipPosition
	{
		AutoPosition,
		TopLeft,
		TopCenter,
		TopRight,
		RightCenter,
		BottomRight,
		BottomCenter,
		BottomLeft,
		LeftCenter
	}

	/// <summary>
	/// Values match the Windows GDI pen style numbers, so they can be passed straight to native
	/// drawing calls.
	/// </summary>
	public enum PenStyles : int
	{
		PS_SOLID = 0,
		PS_DASH = 1,
		PS_DOT = 2,
		PS_DASHDOT = 3,
		PS_DASHDOTDOT = 4
	}
	
	#endregion

	/// <summary>
	/// Field order and int width follow the native SIZE layout used in interop; reordering breaks
	/// marshaling.
	/// </summary>
	public struct SIZE
	{
		public int cx;
		public int cy;
	}

	/// <summary>
	/// Values are bit flags meant to be combined with OR; the uint base is needed because
	/// TME_CANCEL sets the top bit.
	/// </summary>
	internal enum TRACKMOUSEEVENT_FLAGS : uint
	{
		TME_HOVER = 0x00000001,
		TME_LEAVE = 0x00000002,
		TME_QUERY = 0x40000000,
		TME_CANCEL = 0x80000000,
	}

	/// <summary>
	/// Holds a zoom preset factor with its display name.
	/// </summary>
	public struct ZoomValueItem
	{
        public double value;
        public string name;
    }
	
}
