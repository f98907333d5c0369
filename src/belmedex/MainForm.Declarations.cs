/*
 * Declares the main form's shared state: delegates for updating controls from other threads, flags
 * and counters, worker thread handles, progress values and the designer-created controls. It also
 * declares native entry points in CxImageFrame.dll and msvcr70.dll, with small wrapper methods
 * over them. Each Set… method has the same shape: on a thread other than the form's, it re-enters
 * itself through Control.Invoke using the matching delegate field; on the form's own thread, it
 * writes the control property directly. The EXIF helpers turn raw values into display strings: a
 * seconds count into a local DateTime, a DateTime into a colon-separated text, and a flash code
 * into a label.
 */
using belmedex;
#region USINGS
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion

namespace belmedex
{
    /// <summary>
    /// Главное окно программы
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region DELEGATES
        /// <summary>
        /// Each public delegate type below matches the signature of one Set… method, and the
        /// private field next to it holds the instance that Control.Invoke runs. No value is
        /// assigned to these fields in this file, so each field must hold a delegate before any
        /// worker thread calls its method.
        /// </summary>
        public delegate void SetToolStripEnableDelegate(ToolStripButton ul, bool en);
        private SetToolStripEnableDelegate ulSetToolStrEnableDelegate;

        public delegate void SetUlFormDelegate(Form ul, string text);
        private SetUlFormDelegate ulSetFormDelegate;

        public delegate void SetUlLabelDelegate(Label ul, string text);
        private SetUlLabelDelegate ulSetLabelDelegate;

        public delegate void SetUlFormWindowDelegate(Form ul, string text);
        private SetUlFormWindowDelegate ulSetFormWindowDelegate;

        public delegate void SetUlPictureBoxDelegate(PictureBox ul, Image image);
        private SetUlPictureBoxDelegate ulSetPictureBoxDelegate;

        public delegate void SetUlRichTextBoxDelegate(RichTextBox ul, string text);
        private SetUlRichTextBoxDelegate ulSetRichTextBoxDelegate;

        public delegate void SetUlToolStripStatusLabelDelegate(ToolStripStatusLabel ul, string text);
        private SetUlToolStripStatusLabelDelegate ulSetToolStripStatusLabelDelegate;

        /// <summary>
        /// Same signature as SetUlToolStripStatusLabelDelegate, but it is a separate type and field
        /// because SetToolStripStatusLabelText2 writes ToolTipText, not Text.
        /// </summary>
        public delegate void SetUlToolStripStatusLabelDelegate2(ToolStripStatusLabel ul, string text);
        private SetUlToolStripStatusLabelDelegate2 ulSetToolStripStatusLabelDelegate2;

        public delegate void SetUlToolStripStatusLabelImageDelegate(ToolStripStatusLabel ul, Image img);
        private SetUlToolStripStatusLabelImageDelegate ulSetToolStripStatusLabelImageDelegate;

        /// <summary>
        /// Carries text plus a current and a maximum value, so one marshalled call can set a
        /// label's text and its bar together.
        /// </summary>
        public delegate void SetUlToolStripStatusLabelWithBarDelegate(ToolStripStatusLabelWithBar ul, string text, int currentValue, int maxValue);
        private SetUlToolStripStatusLabelWithBarDelegate ulSetToolStripStatusLabelWithBarDelegate;

        public delegate void SetUlLabelWithBarDelegate(LabelWithBar ul, string text, int currentValue, int maxValue);
        private SetUlLabelWithBarDelegate ulSetLabelWithBarDelegate;

        /// <summary>
        /// Takes only the strip, because UpdateStatusStrip_Safe just forces an immediate repaint
        /// and changes no property.
        /// </summary>
        public delegate void SetUlSSDelegate(StatusStrip ss);
        private SetUlSSDelegate ulSetSSDelegate;

        #endregion

        #region PUBLIC VARS
        public ArrayList ShutterSpeedStrings; 

        /// <summary>
        /// Three separate IniFileWorker references, all null until assigned. The last one is kept
        /// apart from the plain options worker.
        /// </summary>
        private IniFileWorker iniFileWorker_InitParams = null;
        private IniFileWorker iniFileWorker_Options = null;
        private IniFileWorker iniFileWorker_Options_FromInstalledFolder = null;

        /// <summary>
        /// Starts false; nothing in this file sets it.
        /// </summary>
        public bool isTheProgramRunTheFirstTime = false;
        public Thread loading_thread = null;
        /// <summary>
        /// Starts true; nothing in this file reads or changes it.
        /// </summary>
        private bool isItAllOk = true;

        public DataModel_Local1 dm_local;
        public ENUM_PROGRAM_MODES currentProgramMode = ENUM_PROGRAM_MODES.INTERAKTIVE_EDITING;

        /// <summary>
        /// Plain int and bool with no locking; both start at zero and false.
        /// </summary>
        private int waitingcounter = 0;
        private bool isShowWaiting = false;

        /// <summary>
        /// Public flags with no synchronization; a thread that reads them may see another thread's
        /// write late unless some other barrier exists.
        /// </summary>
        public bool boolIsMustShowLoadingPicture = true;
        public bool boolIsThreadRuning = false;
        public bool boolIsPreparePreviewThreadRuning = false;

        #endregion

        #region PRIVATE VARS

        /// <summary>
        /// Zero-based position in the current folder's file list; it starts at the first entry.
        /// </summary>
        private int intIndexOfFileOfCurrentDirectory = 0;
        
        private bool isInsOn = true;
        /// <summary>
        /// 1.0 means no scaling; it is stored as a double so fractional zoom steps are exact
        /// multiples of it.
        /// </summary>
        private double temp_currentZoomFactor = 1.0;

        /// <summary>
        /// Массив имен файлов в папке среди которых производится поиск файлов изображений
        /// </summary>
        public ArrayList AllFilesOfCurrentDirArray;
        
        /// <summary>
        /// Both counts start at 0 and 1 respectively; intnumberofRuns begins at one, not zero.
        /// </summary>
        private int iNumberOfFiles = 0;
        private int intnumberofRuns = 1;
        private bool clearAllDbBeforeStart = true;

        /// <summary>
        /// Three public flags, all false at start; they are read and written outside this file.
        /// </summary>
        public bool is1MasterImageLoaded = false;
        public bool is2IsBaseMoreThen150Photos = false;
        public bool is3MosaicCreated = false;

        /// <summary>
        /// Untyped ArrayLists left null here; they must be created before use, and their paired
        /// counts below start at zero.
        /// </summary>
        ArrayList cellImages_2x3;
        ArrayList cellImages_3x2;

        int numberOfCellImages2x3 = 0;
        int numberOfCellImages3x2 = 0;

        /// <summary>
        /// Null until allocated; str is a two-dimensional int array whose size is not fixed in this
        /// file.
        /// </summary>
        OutputImage[] OutputImages;
        int[,] str;
        /// <summary>
        /// Int flags starting at 0 rather than bools; only the zero starting value is set here.
        /// </summary>
        int outputImagesReadyFlag = 0;

        int sourceWasLoadedFlag = 0;

        int indexOfSourceZoomedImage = 0;

        /// <summary>
        /// Index and X/Y position of the selected image, all starting at zero.
        /// </summary>
        int iSelectedImage = 0;
        int selectedImageX = 0;
        int selectedImageY = 0;

        // Индекс выбранного оригинального изображения для создания фотомозаичной картинки
        int numberOfSelectedImage = -1;

        public bool boolIsProgramRegistered = false; // Флаг, обозначающий программа зарегестрирована или нет

        MasterImage source;
        int numberOfFiles;

        /// <summary>
        /// Static, so it is created once when the class is first used. It is a named system-wide
        /// mutex created with initiallyOwned false: every process that opens the same name gets the
        /// same kernel object, and no thread holds it until WaitOne is called.
        /// </summary>
        static Mutex mainmutex = new Mutex(false, "apmwmainMutex_for_belmedex12");

        public string strImageName;

        ThumbnailFrameLargeSahdow largeframe;

        bool lowThreadIsBusy = false;

        bool parametersChanged_MustRedraw = false;
        bool boolIsGoodRenderImageShowed = false;

        public int intVIOId;
        private Image imgWorkedImage;
        int intCounterOfTicksAfterChanges = 0;

        public MultiLanguage ML;
        #endregion

        /// <summary>
        /// A static reference with no locking, so any code that reads it before it is set gets
        /// null.
        /// </summary>
        public static MainForm Instance = null;

        /// <summary>
        /// Public drag state: a flag and an int source index, left at their defaults of false and
        /// 0.
        /// </summary>
        public bool _Dragging;
        public int _DragSource;

        /// <summary>
        /// ArrayList.Contains compares strings with Equals, so checks against this list are
        /// case-sensitive: ".jpg" matches but ".JPG" does not, while the raw camera entries such as
        /// ".NEF" match only in upper case.
        /// </summary>
        public ArrayList Extensions = new ArrayList { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tga", ".avi", ".cgf", ".cut", ".dcx", ".dib", ".eps", ".fts", ".fts.fz", ".iff", ".jbg", ".jbig", ".jng", ".jp2", ".j2k", ".jpc", ".pcx", ".pgx", ".pict", ".psp", ".ras", ".raw", ".img", ".rgb", ".rgba", ".bw", ".sgi", ".rgb", ".rgba", ".bw", ".j2c", ".j2k", ".jas", ".jpc", ".jpt", ".mng", ".mpo", ".pcd", ".pdf", ".pnm", ".ppm", ".pgm", ".pbm", ".pfm", ".pfs", ".pgm", ".pict", ".pct", ".pic", ".ct", ".pict", ".pct", ".pic", ".psd", ".ras", ".xbm", ".xpm", ".xwd", ".wmf", ".wbmp", ".webp", ".gif", ".emf", ".NEF", ".CR2", ".ARW", ".PEF", ".SRW" };

        /// <summary>
        /// Starts false; nothing in this file reads or changes it.
        /// </summary>
        bool Recursive = false;
        #region COLOR

        /// <summary>
        /// Defaults to the system control colour rather than a fixed RGB value, so it follows the
        /// Windows theme.
        /// </summary>
        public Color colorBackColor = System.Drawing.SystemColors.Control;

        #endregion
        #region ZOOM
        /// <summary>
        /// Two parallel untyped lists, one of display strings and one of values; code that reads
        /// them relies on matching positions being kept in step.
        /// </summary>
        public ArrayList ZoomValueStrings = new ArrayList();
        public ArrayList ZoomValuesArray = new ArrayList();

        /// <summary>
        /// Starts in ZOOM_TO_CURRENT mode.
        /// </summary>
        private ENUM_ZOOM_MODES CurrentZoomType = ENUM_ZOOM_MODES.ZOOM_TO_CURRENT;

        public bool boolIsCtrlToZoom = false;
        private int intnumberOfSelectedOriginals;
        
        #endregion

        /// <summary>
        /// System.Collections.Stack is not thread-safe by itself and returns items last-in,
        /// first-out, so the newest added file is popped first.
        /// </summary>
        public Stack stackForNewAddedFiles = new Stack();

        /// <summary>
        /// Status counter for the stack, starting at 0; intCountOfStackForNewAddedFiles starts at
        /// 1, not 0.
        /// </summary>
        public int int_forstatus_N_stackForNewAddedFiles = 0;
        public int intCountOfStackForNewAddedFiles = 1;

        public bool boolIsSlideShowMode = false;

        #region FOR NEW ADDED FILES

        /// <summary>
        /// Four running flags next to four thread handles, all false or null at start.
        /// </summary>
        bool boolNewAddedFilesFactoryRunning_1 = false;
        bool boolNewAddedFilesFactoryRunning_2 = false;
        bool boolNewAddedFilesFactoryRunning_3 = false;
        bool boolNewAddedFilesFactoryRunning_4 = false;

        Thread thread_1 = null;
        Thread thread_2 = null;
        Thread thread_3 = null;
        Thread thread_4 = null;

        /// <summary>
        /// Starts at 1; a larger value has to be assigned elsewhere.
        /// </summary>
        int intProcessorCount = 1;

        public bool bool_Is4ThreadsFinishFlag = false;

        /// <summary>
        /// Current/maximum pairs for the creation and saving progress bars, all zero at start. A
        /// bar computed as current divided by max must handle max == 0.
        /// </summary>
        public int progressbarCreation_max = 0;
        public int progressbarCreation_current = 0;
        public int progressbarCreation_max3 = 0;
        public int progressbarCreation_current3 = 0;

        public int progressbarSaving_current = 0;
        public int progressbarSaving_max = 0;

        /// <summary>
        /// Three of these start true and bool_firstStart2 starts false.
        /// </summary>
        bool bool_firstStart = true;
        bool bool_firstStart2 = false;
        bool bool_firstStart3 = true;
        bool bool_firstStart_sp = true;

        #endregion

        /// <summary>
        /// A request flag and a running flag per job, with a Thread handle for creation, saving and
        /// cache building; all start false or null.
        /// </summary>
        public bool boolStartCreationOfMosaic = false;
        public bool boolStartCreationOfMosaicFactoryRunning = false;

        Thread thread_mainCreation = null;

        Thread thread_SavePhotomosaic = null;
        public bool boolStartSavingOfMosaicFactoryRunning = false;

        public bool boolStartCreationOfMosaic3 = false;
        public bool boolStartCreationOfMosaicFactoryRunning3 = false;
        Thread thread_createCash = null;

        public int intCellImagesCnumber = 0;

        /// <summary>
        /// Width and height proportions for the resized master image, both zero until set.
        /// </summary>
        public int intResizedMasterImageProportions_w = 0;
        public int intResizedMasterImageProportions_h = 0;

        public bool flagTP = false;

        public int lastSelectedTab = 0;

        #region CONTROLS

        /// <summary>
        /// Designer container and controls; they are null until the designer's initialization code
        /// creates them, so no control may be touched before that.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem menuItemClose;
        private ToolStripMenuItem addFolderToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuItemExit;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem languageЯзыкToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem_options;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem MenuItemHelp;
        private ToolStripMenuItem viewTheTutorialVideoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem evlalinHomePagewwwevlalincomToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem MenuItemAbout;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel_NumberOfImages;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label_SelectedFolder;
        private Button button_browseToFolder;
        private Label label2;
        private TableLayoutPanel tableLayoutPanel5;
        private CheckBox checkBox_isPutToSubfolder;
        private TextBox textBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private Button button1;
        private Label label3;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupBox1;
        private MyDrawingBoard drawingBoard1;
        private System.Windows.Forms.Timer timer1;
        private TableLayoutPanel tableLayoutPanel4;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private Button button2;
        private Button button3;
        private CheckedListBox checkedListBox1;
        private FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Timer timer2;
        public ProgressBar progressBar1;
        private Label label4;
        private Label label_FileName;
        private System.Windows.Forms.Timer timer3_progressbar;
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel8;
        public ProgressBar progressBar2;
        private Panel panel3_goodImages;
        private Button bmaxZoom;
        private Label lZoomInfo;
        private Button SrcViewZoomIn;
        private Button SrcViewZoomOut;
        private CheckBox InterpolationEnabled;
        private CheckBox checkBoxShowBoxes;
        private Panel panel_preview;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button OutputViewZoomMax;
        private Button OutputViewZoomIn;
        private Button OutputViewZoomOut;
        private Button OutputViewZoomMin;
        private Button button8;
        private Button bSave;
        private Label labelSizeOfSourceBMP;
        private Label labelNumberOfSourceImages;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel12;
        private Label label5;
        private TableLayoutPanel tableLayoutPanel13;
        public ProgressBar progressBar_CreationOfMosaic;
        private NumericUpDown numericUpDown1;
        private Label label6;
        private GroupBox groupBox4;
        private CheckBox checkBox3;
        private Label label_sizeOfBaseCellImages;
        private Label label7;
        private CheckBox checkBox7;
        private CheckBox checkBox6;
        private CheckBox checkBox5;
        private CheckBox checkBox4;
        private Label label8;
        private Label label_numberOfOriginals;
        private Button button12;
        private SaveFileDialog saveFileDialog1;
        private TableLayoutPanel tableLayoutPanel14;
        private Button button13;
        private Button button14;
        private TableLayoutPanel tableLayoutPanel15;
        private Button button15;
        private Button button16;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel18;
        private Button button18;
        private Button button19;
        private TableLayoutPanel tableLayoutPanel17;
        private Label label9;
        private Label label10;
        private TableLayoutPanel tableLayoutPanel19;
        private Label label_creationOfMosaicStatus;
        private Label label_createCashesStatus;
        private TableLayoutPanel tableLayoutPanel20;
        private Button button17;
        private Button button20;
        private TableLayoutPanel tableLayoutPanel21;
        private Label label13;
        private TableLayoutPanel tableLayoutPanel23;
        private Button button11;
        private Button button21;
        private TableLayoutPanel tableLayoutPanel24;
        private TableLayoutPanel tableLayoutPanel29;
        private Label label20;
        private Label label21;
        private Label label26;
        /// <summary>
        /// Public, like the progress bars above, so code outside the form can reach the quality
        /// slider directly.
        /// </summary>
        public MB.Controls.ColorSlider colorSlider_quality;
        private Label labelSizeInPixels;
        private Label label11;
        private Label label12;
        private Label label14;
        private Label label15;
        private Label label16;
        private TableLayoutPanel tableLayoutPanel22;
        private ToolTip toolTip1;
        private TableLayoutPanel tableLayoutPanel25;
        private TableLayoutPanel tableLayoutPanel26;
        private CheckBox checkBox1;
        private ToolStripMenuItem toolStripMenuItem11;
        private ImageList imageList1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.Timer timer3;
        private CheckBox checkBox2;
        private Label label17;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private Label label18;
        private LinkLabel linkLabel3;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator1;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel27;
        private TableLayoutPanel tableLayoutPanel33;
        private PictureBox pictureBox2;
        private TableLayoutPanel tableLayoutPanel34;
        private TableLayoutPanel tableLayoutPanel30;
        private PictureBox pictureBox4;
        private TableLayoutPanel tableLayoutPanel31;
        private PictureBox pictureBox5;
        private TableLayoutPanel tableLayoutPanel28;
        private PictureBox pictureBox3;
        private TableLayoutPanel tableLayoutPanel32;
        private PictureBox pictureBox6;
        private Label label_SavingProcess;
        public ProgressBar progressBar_SavingProcess;
        private ToolStripMenuItem toolStripMenuItem4;
        private ContextMenuStrip contextMenuStrip1;
        private ImageList imageList2;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private Panel panel1_main;
        private TableLayoutPanel tableLayoutPanel35;
        private CheckBox checkBox8;
        private Label label19;

        #endregion

        #region DLL FUNCTIONS

        /// <summary>
        /// Native registration entry points in CxImageFrame.dll. With CharSet.Auto, strings are
        /// marshalled as Unicode on NT-based Windows, and ref string parameters let the DLL hand
        /// new strings back. Direct calls throw DllNotFoundException or EntryPointNotFoundException
        /// if the DLL or the export is missing.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int CheckKeyFunction(
            string Key1,
            string Name1,
            ref string m_out1,
            ref string m_out2);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int IsRegisteredFunction();

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int IsValidKeyFunction(
            string Key);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int GetRegistrationInformationFunction(
            ref string m_Key,
            ref string m_Name);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int CheckKeyAndDecryptFunction(
            string Key1,
            string Name1);

        /// <summary>
        /// Fills Total and Left through ref int; the return value is passed back as is.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int GetTrialDaysFunction(
            ref int Total,
            ref int Left);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
        public static extern int GetRegistrationCode();

        [DllImport("CxImageFrame.dll")]
        public static extern int regprogforgiveawayoftheday();

        /// <summary>
        /// The imaging functions take and return raw IntPtr handles; nothing in this file wraps,
        /// disposes or deletes the handles they return.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetUnsharpMaskImageFromEnother(IntPtr hBmpSource, float radius, float amount, int threshold);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetSaturateImageFromEnother(IntPtr hBmpSource, int saturate, int type);

        /// <summary>
        /// Takes the four edges left, top, right and bottom rather than a width and a height.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetCroppedHbitmapFromEnotherImage(IntPtr hdc, IntPtr inbmp, int left, int top, int right, int bottom);

        /// <summary>
        /// Loads a file straight into a bitmap handle, with the format given as an
        /// ENUM_CXIMAGE_FORMATS value.
        /// </summary>
        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetHbitmapOfFile2(IntPtr hdc, string filename, ENUM_CXIMAGE_FORMATS format);

        /// <summary>
        /// typeOfResample is passed through as a plain int; the values it accepts are not given
        /// here.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern IntPtr GetResizedHbitmapOfImage(IntPtr hdc, IntPtr inbmp, int newWidth, int newHeight, int typeOfResample);

        [DllImport("CxImageFrame.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetAdaptationHbitmapOfImage(IntPtr hdc, IntPtr hBitmap, int koeff, int rotation, string Name1);

        /// <summary>
        /// _fpreset from the C runtime resets the floating-point package; it uses the Cdecl calling
        /// convention, unlike the default StdCall of the other imports.
        /// </summary>
        [DllImport("msvcr70.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _fpreset();

        #endregion

        #region METHODS


        /// <summary>
        /// Invoke is synchronous: the worker thread waits until the form's thread has run the
        /// delegate. If the form's thread is itself blocked waiting on that worker, the call cannot
        /// finish.
        /// </summary>
        public void SetToolStripEnable(ToolStripButton toolstr, bool en)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetToolStrEnableDelegate, new object[] { toolstr, en });
                // Without this return, the worker thread would go on to set Enabled itself after
                // the marshalled call, which touches the control from the wrong thread.
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем свойство напрямую.
            toolstr.Enabled = en;
        }

        /// <summary>
        /// Sets Text on the given form or control; the call goes through ulSetFormDelegate, which
        /// is a different field from SetFormWindowText's.
        /// </summary>
        public void SetFormText(Form ul, string text)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetFormDelegate, new object[] { ul, text });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.Text = text;
        }

        public void SetLabelText(Label ul, string text)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetLabelDelegate, new object[] { ul, text });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.Text = text;
        }

        /// <summary>
        /// Same body as SetFormText, but it marshals through ulSetFormWindowDelegate, so each
        /// method depends only on its own delegate field.
        /// </summary>
        public void SetFormWindowText(Form ul, string text)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetFormWindowDelegate, new object[] { ul, text });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.Text = text;
        }

        /// <summary>
        /// Sets the Image property, not the text. The old image is replaced without being disposed
        /// here.
        /// </summary>
        public void SetPictureBoxText(PictureBox ul, Image image)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetPictureBoxDelegate, new object[] { ul, image });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем изображение напрямую.
            ul.Image = image;
        }

        /// <summary>
        /// Appends instead of replacing: a box holding "a\n" becomes "a\nb\n" after a call with
        /// "b". Each call reassigns the whole Text, so the cost grows with the log length.
        /// </summary>
        public void SetRichTextBoxText(RichTextBox ul, string text)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetRichTextBoxDelegate, new object[] { ul, text });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.Text = ul.Text + text + "\n";
        }

        public void SetToolStripStatusLabelText(ToolStripStatusLabel ul, string text)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetToolStripStatusLabelDelegate, new object[] { ul, text });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.Text = text;
        }

        /// <summary>
        /// Writes ToolTipText, so the visible label text stays as it was.
        /// </summary>
        public void SetToolStripStatusLabelText2(ToolStripStatusLabel ul, string text)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetToolStripStatusLabelDelegate2, new object[] { ul, text });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.ToolTipText = text;
        }

        public void SetToolStripStatusLabelImageText(ToolStripStatusLabel ul, Image img)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetToolStripStatusLabelImageDelegate, new object[] { ul, img });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем изображение напрямую.
            ul.Image = img;
        }

        /// <summary>
        /// Sets text and both bar values in one marshalled call, so no repaint can show the new
        /// text with the old values.
        /// </summary>
        public void SetToolStripStatusLabelWithBarText(ToolStripStatusLabelWithBar ul, string text, int currentValue, int maxValue)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetToolStripStatusLabelWithBarDelegate, new object[] { ul, text, currentValue, maxValue });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.Text = text;
            // The values are stored exactly as given; this method does not check that currentValue
            // stays between zero and maxValue.
            ul.mVal = currentValue;
            ul.maxVal = maxValue;

        }

        public void SetLabelWithBarText(LabelWithBar ul, string text, int currentValue, int maxValue)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetLabelWithBarDelegate, new object[] { ul, text, currentValue, maxValue });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы устанавливаем текст напрямую.
            ul.Text = text;
            ul.mVal = currentValue;
            ul.maxVal = maxValue;
            // Unlike the status-label version, this one calls Update so the label repaints at
            // once, even while the form's thread is busy with a long loop.
            ul.Update();

        }

        /// <summary>
        /// Update only repaints regions already invalidated; it changes no property.
        /// </summary>
        public void UpdateStatusStrip_Safe(StatusStrip ss)
        {
            if (InvokeRequired == true)
            {
                // Обращаемся к форме через ее метод Invoke
                this.Invoke(ulSetSSDelegate, new object[] { ss });
                return;
            }


            // Если вызов происходит из контекста нужного потока, мы обновляем строку состояния напрямую.
            ss.Update();

        }

        /// <summary>
        /// Returns the current user's My Pictures path from Environment.GetFolderPath; for a folder
        /// that does not exist it may return an empty string.
        /// </summary>
        public string GetFullPathToMyPicturesFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        }

        #endregion
        #region METHODS_DLL_WRAPPER

        /// <summary>
        /// Обертка для DLL-функции CheckKeyFunction.
        /// Проверка введенного ключа
        /// </summary>
        /// <returns>Результат DLL-функции; 6 при ошибке вызова</returns>
        public int CheckKeyFunction_(string Key1_, string Name1_, ref string m_out1_, ref string m_out2_)
        {
            // The result starts unset and gets a value on both paths: the DLL's return value, or 6
            // when the call throws.
            int callResult;

            try
            {
                // Calls UserMessages.Message before the native call, so it runs even when the
                // native call then fails.
                UserMessages.Message("CheckKeyFunction","1");

                callResult = CheckKeyFunction(Key1_,
                                              Name1_,
                                              ref m_out1_,
                                              ref m_out2_);
            }
            catch
            {
                UserMessages.Message("1","1");
                callResult = 6;
            }

            return callResult;

        }

        /// <summary>
        /// Обертка для DLL-функции IsRegisteredFunction
        /// </summary>
        public int IsRegisteredFunction_()
        {
            return IsRegisteredFunction();

        }

        /// <summary>
        /// Обертка для DLL-функции IsValidKeyFunction
        /// </summary>
        /// <param name="m_Key">Строка ключа регистрации</param>
        public int IsValidKeyFunction_(string m_Key)
        {
            return IsValidKeyFunction(m_Key);

        }

        /// <summary>
        /// Обертка для DLL-функции GetRegistrationInformationFunction
        /// </summary>
        public int GetRegistrationInformationFunction_(ref string m_Key1, ref string m_Name1)
        {
            return GetRegistrationInformationFunction(ref m_Key1, ref m_Name1);

        }

        /// <summary>
        /// Обертка для функции CheckKeyAndDecryptFunction
        /// </summary>
        /// <returns>Результат DLL-функции; 8 при ошибке вызова</returns>
        public int CheckKeyAndDecryptFunction_(string Key1, string Name1)
        {
            // Same shape as CheckKeyFunction_, but the value returned in place of the DLL result
            // when the call throws is 8, not 6.
            int callResult;

            try
            {
                UserMessages.Message("CheckKeyAndDecryptFunction","1");

                callResult = CheckKeyAndDecryptFunction(Key1,
                                                        Name1);
            }
            catch
            {
                UserMessages.Message("1","1");
                callResult = 8;
            }

            return callResult;

        }

        /// <summary>
        /// Обертка для функции GetTrialDaysFunction
        /// Получить оставшиеся пробные дни
        /// </summary>
        public int GetTrialDaysFunction_(ref int Total, ref int Left)
        {
            return GetTrialDaysFunction(ref Total, ref Left);

        }

        /// <summary>
        /// Обертка для функции GetRegistrationCode
        /// </summary>
        /// <returns>true, если функция вернула 1, иначе false</returns>
        public bool GetRegistrationCodeBoolValue()
        {
            // Only a native return of exactly 1 gives true; 0, 2 or -1 all give false. There is no
            // try/catch, so a load failure throws.
            int boolCodeOfRegistration = GetRegistrationCode();
            if (boolCodeOfRegistration == 1) return true;

            return false;
        }

        #endregion

        #region EXIF

        public DateTime GetDateTimeAfterFeaturedConversionFromFileTime(long filetime)
        {
            // The argument is taken as seconds after the Unix epoch, built here with
            // DateTimeKind.Unspecified. For example, 3600 gives 01:00:00 on the first day.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
            dateTime = dateTime.AddSeconds(filetime);
            // TimeZone.CurrentTimeZone describes the time zone of the machine running the program.
            TimeZone localZone = TimeZone.CurrentTimeZone;
            // The daylight test uses the photo's own date. The single & evaluates both
            // comparisons, and the result is the same as with &&.
            if (dateTime > localZone.GetDaylightChanges(dateTime.Year).Start &
                dateTime < localZone.GetDaylightChanges(dateTime.Year).End)
            {
                // When the date falls inside that year's daylight-saving period, the daylight
                // delta (usually one hour) is subtracted before conversion. ToLocalTime will add
                // the daylight offset again for such dates.
                dateTime -= localZone.GetDaylightChanges(dateTime.Year).Delta;
            }
            // ToLocalTime treats an Unspecified value as UTC and shifts it by the local offset for
            // that date, so the result depends on the machine's time zone.
            return dateTime.ToLocalTime();
        }

        public string GetStringFromDateTime(DateTime dateTime)
        {
            // Year padded to four digits and the other parts to two, joined as year:month:day
            // hour:minute:second. For example, month 3 and minute 5 come out as "03" and "05".
            return string.Format("{0:D4}", dateTime.Year) + ":" + string.Format("{0:D2}", dateTime.Month) + ":" + string.Format("{0:D2}", dateTime.Day) + " " + string.Format("{0:D2}", dateTime.Hour) + ":" + string.Format("{0:D2}", dateTime.Minute) + ":" + string.Format("{0:D2}", dateTime.Second);

        }

        /// <summary>
        /// Maps an EXIF Flash tag value to a label: 25 gives "Auto, Fired", and 65 gives "Fired,
        /// Red-eye reduction".
        /// </summary>
        public string GetStrFromFlashValue(int value)
        {
            string fl = "";
            switch (value)
            {
                case 0: fl = "No Flash";
                    break;
                case 1: fl = "Fired";
                    break;
                case 5: fl = "Fired, Return not detected";
                    break;
                case 7: fl = "Fired, Return detected";
                    break;
                case 8: fl = "On, Did not fire";
                    break;
                case 9: fl = "On";
                    break;
                case 13: fl = "On, Return not detected";
                    break;
                case 15: fl = "On, Return detected";
                    break;
                case 16: fl = "Off";
                    break;
                case 20: fl = "Off, Did not fire, Return not detected";
                    break;
                case 24: fl = "Auto, Did not fire";
                    break;
                case 25: fl = "Auto, Fired";
                    break;
                case 29: fl = "Auto, Fired, Return not detected";
                    break;
                case 31: fl = "Auto, Fired, Return detected";
                    break;
                case 32: fl = "No flash function";
                    break;
                case 48: fl = "Off, No flash function";
                    break;
                case 65: fl = "Fired, Red-eye reduction";
                    break;
                case 69: fl = "Fired, Red-eye reduction, Return not detected";
                    break;
                case 71: fl = "Fired, Red-eye reduction, Return detected";
                    break;
                case 73: fl = "On, Red-eye reduction";
                    break;
                case 77: fl = "On, Red-eye reduction, Return not detected";
                    break;
                case 79: fl = "On, Red-eye reduction, Return detected";
                    break;
                case 80: fl = "Off, Red-eye reduction";
                    break;
                case 88: fl = "Auto, Did not fire, Red-eye reduction";
                    break;
                case 89: fl = "Auto, Fired, Red-eye reduction";
                    break;
                case 93: fl = "Auto, Fired, Red-eye reduction, Return not detected";
                    break;
                case 95: fl = "Auto, Fired, Red-eye reduction, Return detected";
                    break;
                // Any value without its own case, such as 2 or 3, becomes "reserved", so an
                // unexpected input never produces an empty string.
                default: fl = "reserved";
                    break;
            }

            return fl;
        }
        #endregion
    }
}
