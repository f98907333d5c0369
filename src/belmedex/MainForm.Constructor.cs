/*
 * Holds the main form's defaults and its start-up sequence, which builds the window, loads
 * settings and restores the last session. The constructor runs in a fixed order: it lays out the
 * tabs and language menu, reads three ini files into fields, creates the translation dictionary,
 * and only then fills localized text and opens the local image store. LoadIndexFile sorts stored
 * image records into two cell lists by orientation. The language handler saves the choice for the
 * next start, and LoadMasterImage loads the master picture. GetAllFilesFromFolder and getFiles
 * list files through the shared fields path, Extensions and Recursive.
 */
namespace belmedex
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Windows.Forms;
    using System.Web;


    public partial class MainForm : Form
    {
        /// <summary>
        /// Each of these folder and file fields is replaced at start-up by the trimmed value read
        /// from Options.ini, so the drive-root default lasts only until then.
        /// </summary>
        public string global_strLastSelectedFolder = "C:\\";
        public string global_strLastSelectedFolderOther = "C:\\";
        public string global_strLastSelectedFolderForExport = "C:\\";
        public string global_strLastOpenedFolderWithSourceImages = "C:\\";
        public string global_strLastOpenedSourceImage = "C:\\";
        public string global_LastOpenedImagesFolder = "C:\\";
        public string strTagOfOctiveDocument = "";
        private bool m_bSaveLayout = true;
        public bool boolIsThisFirstImageLoading = true;
        /// <summary>
        /// Each entry is upper case with a leading dot, the same form as FileInfo.Extension after
        /// ToUpper.
        /// </summary>
        private string[] allSupportedExtensions = new string[] { ".BMP", ".DIB", ".RLE", ".GIF", ".JPG", ".JPEG", ".JPE", ".JIF", ".JFIF", ".THM", ".PNG", ".ICO", ".CUR", ".ANI", ".TIF", ".TIFF", ".XIF", ".APD", ".TGA", ".VDA", ".ICB", ".VST", ".PCX", ".WBM", ".WBMP", ".WMF", ".JP2", ".JPX", ".JPK", ".J2K", ".JPC", ".J2C", ".PGX", ".PBM", ".PGM", ".PPM", ".PNM", ".PFM", ".PAM", ".RAS", ".MNG", ".SKA", ".CR2", ".CRW", ".DCR", ".ERF", ".MRW", ".NEF", ".ORF", ".PEF", ".032", ".MOS", ".FFF", ".CS1", ".BAY", ".SRF", ".SR2", ".RAF", ".RAW", ".DNG", ".X3F", ".KDC", ".MFW", ".MEF", ".ARW" };
        public string CurrentConfiguration = "VIEW";
        private string strCurrentFullNameOfFileOrDir = "";
        public string strCurrentDirectoryOfEXELocation2 = "";
        public string strCurrentDirectory = "";
        /// <summary>
        /// Fifteen pastel colours in three tiers (light, normal, superlight) of five hues each; the
        /// digit suffix marks the hue.
        /// </summary>
        private Color xp_palette_color_light1 = Color.FromArgb(154, 254, 102);
        private Color xp_palette_color_light2 = Color.FromArgb(192, 230, 255);
        private Color xp_palette_color_light3 = Color.FromArgb(255, 185, 168);
        private Color xp_palette_color_light4 = Color.FromArgb(254, 255, 168);
        private Color xp_palette_color_light5 = Color.FromArgb(254, 212, 255);
        private Color xp_palette_color_normal1 = Color.FromArgb(169, 254, 125);
        private Color xp_palette_color_normal2 = Color.FromArgb(181, 226, 255);
        private Color xp_palette_color_normal3 = Color.FromArgb(255, 173, 153);
        private Color xp_palette_color_normal4 = Color.FromArgb(254, 255, 153);
        private Color xp_palette_color_normal5 = Color.FromArgb(254, 204, 255);
        private Color xp_palette_color_superlight1 = Color.FromArgb(249, 255, 240);
        private Color xp_palette_color_superlight2 = Color.FromArgb(246, 252, 255);
        private Color xp_palette_color_superlight3 = Color.FromArgb(255, 243, 239);
        private Color xp_palette_color_superlight4 = Color.FromArgb(255, 255, 240);
        private Color xp_palette_color_superlight5 = Color.FromArgb(255, 248, 255);
        public bool boolincludeRejectedImages = true;
        public bool isForRegNow = true;
        public string strApplicationname = "";
        public string strPublishername = "Evlalin";
        public string strOfficialProgramVersion = "1.2";
        public int intTrialDaysTotal = 30;
        public int intTrialDaysLeft = 777;
        public bool boolIsProgramCanRun = true;
        public bool boolIsShowWatermarks = true;
        public bool IsAddSubfolders = true;
        public bool IsBaseFolderSelectedByDefault = true;
        public string strBaseFolderOther = "";
        /// <summary>
        /// Both JPEG qualities are replaced in the constructor when the BaseOfImages section of
        /// Options.ini holds a value.
        /// </summary>
        public int intOutputJPEGQuality = 95;
        public int long_Save_CashQuality = 85;
        /// <summary>
        /// The constructor raises any stored value below 150 back to 150.
        /// </summary>
        public int intMinNumberOfBaseImages = 150;
        public int radius = 100;
        public int intMinSize = 10;
        public int intNumberOfVariantImages = 40;
        private int iRadius = 5;
        private int SourceZoomFactor = 1;
        private int OutputZoomFactor = 1;
        private int indexOfOutputZoomedImage = 6;
        private int delitelOfOutputZoomedImage = 1;
        private double p3delitel = 2.5;
        private Font drawFont = new Font("Microsoft Sans Serif", 7f);
        private SolidBrush drawBrush = new SolidBrush(Color.Black);
        private GraphicsUnit units = GraphicsUnit.Pixel;
        public ArrayList QueueElementsArrayList = new ArrayList();
        public Color activeColor = Color.DarkGray;
        public Color activenotColor = Color.FromKnownColor(KnownColor.Control);
        /// <summary>
        /// A 1x1 bitmap stands in until a master image is loaded, so MainImage is never null.
        /// </summary>
        public System.Drawing.Image MainImage = new Bitmap(1, 1);
        private bool flag1 = true;
        private bool boolFirstTime = true;
        private System.Drawing.Image im = new Bitmap(1, 1);
        private string strCurrentLanguage = "English";
        public ArrayList FileList = new ArrayList();
        /// <summary>
        /// Shared working folder for getFiles. GetAllFilesFromFolder overwrites it before each
        /// listing, and the recursion in getFiles moves it into each subfolder.
        /// </summary>
        private string path = "W:\\Userfolder\\";
        private double doubleZoomFactor = 1d;
        public bool boolIsCtrlToNavigate = true;
        public ArrayList Folders = new ArrayList();
        public string strForWaiterCurrentFileNameToAdd = "";
        public string strForWaiterCurrentFolderNameToAdd = "";
        /// <summary>
        /// 300 by 200 gives the 3:2 cell shape. LoadIndexFile uses 300x200 for horizontal cells and
        /// 200x300 for vertical ones.
        /// </summary>
        private int cellImageLongSide = 300;
        private int cellImageShortSide = 200;
        public string strStatusOfCreationOfMosaic = "";
        public string strStatusOfCreationOfMosaic3 = "";
        public string FileNameToSavePhotomosaic = "";
        public bool bool_CIvariants_Originals = true;
        public bool bool_CIvariants_Mirror = true;
        public bool bool_CIvariants_R90 = true;
        public bool bool_CIvariants_L90 = true;
        public bool bool_CIvariants_R180 = true;
        /// <summary>
        /// Also the fallback value: a stored size below 15 cells is reset to 1500.
        /// </summary>
        public int intMasterImageSizeInCells = 1500;
        /// <summary>
        /// Stays -1 until the constructor sets it to 1, just before CheckTabPages runs.
        /// </summary>
        public int intSelectedTabPage = -1;
        public bool bool_ShowPreviewThumbnail = true;

        /// <summary>
        /// Sets up the form in dependency order. Instance is set before any code reads
        /// MainForm.Instance, the ini readers exist before settings are read, and ML exists before
        /// any GS call. Localized text, the local database and the last master image follow.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The tab-separated list is split and each piece is added to ShutterSpeedStrings in
            // order, with no parsing.
            ShutterSpeedStrings = new ArrayList();

            string SSStr = "High-8000	High-5807	High-4000	High-2595	High-2000	High-1633	High-1000	High-800	High-640	High-500	High-400	High-320	High-250	High-200	High-160	High-125	High-100	High-80	High-60	High-50	High-40	High-30	High-25	High-20	High-15	High-13	High-10	High-8	High-6	High-5	High-4	High-3	High-2.5	High-2	High-1.6	High-1.3	High-1	Normal-0.8	0.8-1s	0.6-2.1s	0.5-3.3s	0.4-5.2s	0.3-6.9s	0.3-8.0s	0.3-9.9s	0.2-0.8s	0.2-10.8s	0.2-13.2s	0.2-15.5s	0.2-19.6s	0.2-25s	0.1-11.8s	0.1-12.5s	0.1-15.2s	0.1-17.9s	0.1-22.7s	0.1-30s	0.1-35.4s	0.06-25.5s	0.06-29s	0.06-30s	0.06-40s	0.06-60s	0.06-71s	0.05-30s	0.04-30s	0.04-30s	0.04-30s	0.04-60s	0.04-80s	0.03-30s	0.02-20s	0.02-30s	0.02-30s	0.02-40s";
            string[] SSArray = SSStr.Split(new char[] { '\t' });

            foreach (string SS in SSArray)
                ShutterSpeedStrings.Add(SS);
            // Keeps the first tab page's original background colour for later use.
            colorBackColor = this.tabPage1.BackColor ;

            intProcessorCount = System.Environment.ProcessorCount;

            // Keys "1" to "5" link each icon to the tab page with the same number below.
            imageList1.Images.Clear();
            imageList1.Images.Add("1", global::belmedex.Resource.masterimage_22);
            imageList1.Images.Add("2", global::belmedex.Resource.database_cellImages_22);
            imageList1.Images.Add("3", global::belmedex.Resource.wizard_22);
            imageList1.Images.Add("4", global::belmedex.Resource.correct_22);
            imageList1.Images.Add("5", global::belmedex.Resource.document_save3);

            tabControl1.ImageList = imageList1;
            tabPage1.ImageKey = "1";
            tabPage2.ImageKey = "2";
            tabPage3.ImageKey = "3";
            tabPage4.ImageKey = "4";
            tabPage5.ImageKey = "5";

            // Only tabPage1 stays in the control, so the form opens on the first page.
            tabControl1.TabPages.Remove(tabPage2);
            tabControl1.TabPages.Remove(tabPage3);
            tabControl1.TabPages.Remove(tabPage4);
            tabControl1.TabPages.Remove(tabPage5);

            label4.Visible = false;
            label_FileName.Visible = false;
            progressBar1.Visible = false;

            // Set before init0 and the folder checks, because later steps read MainForm.Instance.
            Instance = this;

            stackForNewAddedFiles = new Stack();

            largeframe = new ThumbnailFrameLargeSahdow();

                        
            init0();

            testConfigurationFolders_FirstStart();

            // A named mutex shared across processes; passing false means this constructor does not
            // take ownership of it.
            mainmutex = new Mutex(false, "EvlalinPhotoMosaicWizard");


            Instance = this;



            // Binds each delegate field to one of this form's setter methods, so the fields hold
            // usable instances before anything calls them.
            ulSetRichTextBoxDelegate = new SetUlRichTextBoxDelegate(this.SetRichTextBoxText);
            ulSetToolStripStatusLabelDelegate = new SetUlToolStripStatusLabelDelegate(this.SetToolStripStatusLabelText);
            ulSetToolStripStatusLabelDelegate2 = new SetUlToolStripStatusLabelDelegate2(this.SetToolStripStatusLabelText2);
            ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate(this.SetToolStripStatusLabelWithBarText);
            ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate(this.SetToolStripStatusLabelWithBarText);
            ulSetToolStripStatusLabelImageDelegate = new SetUlToolStripStatusLabelImageDelegate(this.SetToolStripStatusLabelImageText);
            ulSetSSDelegate = new SetUlSSDelegate(this.UpdateStatusStrip_Safe);
            ulSetLabelDelegate = new SetUlLabelDelegate(this.SetLabelText);
            ulSetFormDelegate = new SetUlFormDelegate(this.SetFormText);
            ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate(this.SetToolStripEnable);
            ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate(this.SetToolStripEnable);
            ulSetPictureBoxDelegate = new SetUlPictureBoxDelegate(this.SetPictureBoxText);
            ulSetLabelWithBarDelegate = new SetUlLabelWithBarDelegate(this.SetLabelWithBarText);
            ulSetFormWindowDelegate = new SetUlFormWindowDelegate(this.SetFormWindowText);

            // Every .xml file directly in the program folder is tried as a language pack (no
            // subfolders are searched). Only packs whose IsOk returns true get a menu item.
            ArrayList allLanguageDLs = GetAllFilesFromFolder(strCurrentDirectoryOfEXELocation2, new string[] { ".xml" }, false);

            for (int i = 0; i < allLanguageDLs.Count; i++)
            {
                FileData fd1 = (FileData)(allLanguageDLs[i]);

                LanguagePack languagePackLoader = new LanguagePack(fd1.FullName);

                if (languagePackLoader.IsOk())
                {
                    System.Windows.Forms.ToolStripMenuItem mi = new ToolStripMenuItem(languagePackLoader.strLongName, languagePackLoader.imgFlag);

                    // The Tag holds the pack's short name, which menuItemSelectLanguage_Click
                    // reads and saves as the language setting.
                    mi.Tag = languagePackLoader.strName;
                    mi.Click += new EventHandler(this.menuItemSelectLanguage_Click);
                    this.languageЯзыкToolStripMenuItem.DropDownItems.Add(mi);
                }

            }


            // Options.ini and InitParams.ini come from the user data folder, and a second
            // Options.ini comes from the InitialFiles folder beside the executable.
            string strPathI = GetCurrentApplicationDataFolder_MyPictures() + "\\Options.ini";
            string strPath2 = GetCurrentApplicationDataFolder_MyPictures() + "\\InitParams.ini";
            string strPath3 = strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\Options.ini";

            // A missing file shows a message and sets isItAllOk to false. Close is then called,
            // but the constructor keeps running.
            if (!File.Exists(strPathI))
            {
                UserMessages.Message("Error! Where is file \"Options.ini\"", "Error");
                MainForm.Instance.isItAllOk = false;
                this.Close();
            }

            if (!File.Exists(strPath2))
            {
                UserMessages.Message("Error! Where is file \"InitParams.ini\"", "Error");
                isItAllOk = false;
                this.Close();
            }

            if (!File.Exists(strPath3))
            {
                UserMessages.Message("Error! Where is file \"InitParams.ini\"", "Error");
                isItAllOk = false;
                this.Close();
            }

            // The installed-folder reader supplies read-only values such as the application name.
            // The user-folder readers hold settings and the language choice.
            iniFileWorker_Options_FromInstalledFolder = new IniFileWorker(strPath3);
            iniFileWorker_InitParams = new IniFileWorker(strPath2);
            iniFileWorker_Options = new IniFileWorker(strPathI);


            // An empty value keeps the field default. A value that is not a whole number makes
            // int.Parse throw a FormatException.
            string tmpString = iniFileWorker_Options.ReadValue("BaseOfImages", "intOutputJPEGQuality");
            if (tmpString.Length > 0)
            {
                intOutputJPEGQuality = int.Parse(tmpString);
            }
            string tmpString2 = iniFileWorker_Options.ReadValue("BaseOfImages", "long_Save_CashQuality");
            if (tmpString2.Length > 0)
            {
                long_Save_CashQuality = int.Parse(tmpString2);
            }

            strApplicationname = iniFileWorker_Options_FromInstalledFolder.ReadValue("RegNowAffiliateTracking", "Name");
            // The language saved by menuItemSelectLanguage_Click is read here, so a new choice
            // takes effect only on a later start.
            strCurrentLanguage = iniFileWorker_InitParams.ReadValue("Language", "Name");

            // Trim strips stray spaces so the later File.Exists and Directory.Exists checks see
            // clean paths.
            global_strLastSelectedFolderOther = iniFileWorker_Options.ReadValue("LastOpenedFolderOther", "Value").Trim();
            global_strLastOpenedFolderWithSourceImages = iniFileWorker_Options.ReadValue("LastOpenedFolderWithSourceImages", "Value").Trim();
            global_strLastOpenedSourceImage = iniFileWorker_Options.ReadValue("LastOpenedSourceImage", "Value").Trim();
            global_LastOpenedImagesFolder = iniFileWorker_Options.ReadValue("LastOpenedImagesFolder", "Value").Trim();
            global_strLastSelectedFolder = iniFileWorker_Options.ReadValue("LastOpenedFolder", "Value").Trim();
            global_strLastSelectedFolderForExport = iniFileWorker_Options.ReadValue("LastSelectedFolderForExport", "Value").Trim();

            isForRegNow = StringToBool(MainForm.Instance.iniFileWorker_Options.ReadValue("RegNowAffiliateTracking", "Value"));

            // Only a stored count of 0 marks a first run. For example, "0" sets
            // isTheProgramRunTheFirstTime, while "3" only sets intnumberofRuns.
            string strNumberOfRun = iniFileWorker_Options.ReadValue("NumberOfRun", "Value");
            if (strNumberOfRun.Length > 0)
            {
                intnumberofRuns = int.Parse(strNumberOfRun);
                if (int.Parse(strNumberOfRun) == 0)
                {
                    isTheProgramRunTheFirstTime = true;
                }
            }

            IsBaseFolderSelectedByDefault = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "IsBaseFolderSelectedByDefault"));
            IsAddSubfolders = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "IsAddSubfolders"));
            boolincludeRejectedImages = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "includeRejectedImages"));
            strBaseFolderOther = iniFileWorker_Options.ReadValue("BaseOfImages", "strBaseFolderOther");

            // Example: a stored "2000" is kept, "10" becomes 1500, and an empty value keeps the
            // default 1500.
            string tmpString4 = iniFileWorker_Options.ReadValue("Others", "intMasterImageSizeInCells");
            if (tmpString4.Length > 0)
            {
                intMasterImageSizeInCells = int.Parse(tmpString4);
            }
            if (intMasterImageSizeInCells < 15)
            {
                intMasterImageSizeInCells = 1500;
            }

            string tmpString5 = iniFileWorker_Options.ReadValue("MinBase", "Value");
            if (tmpString5.Length > 0)
            {
                intMinNumberOfBaseImages = int.Parse(tmpString5);
            }
            // intMinNumberOfBaseImages never goes below 150, so a smaller stored value is raised to 150.
            if (intMinNumberOfBaseImages < 150)
            {
                intMinNumberOfBaseImages = 150;
            }


            testConfigurationFolders();

            // The dictionary behind GS is built here, so no localized text can be fetched before
            // this line.
            ML = new MultiLanguage(this.strCurrentLanguage);

            GetTrialInformationAboutTrialLimitations();
            

            // For an unregistered copy, the dialog appears only after at least one trial day is
            // used. For example, 30 total and 12 left gives 18 > 0, so it shows; if days left
            // equal the total, it does not.
            if (!boolIsProgramRegistered)
            {
                if (boolIsThisFirstImageLoading)
                    if ((Instance.intTrialDaysTotal - Instance.intTrialDaysLeft) > 0)
                    {
                        NagScreeen ns = new NagScreeen();
                        ns.ShowDialog();
                        if ((DialogResult.OK == ns.DialogResult) && (boolIsProgramCanRun == false))
                        {
                        }
                    }
            }
            else
            {
                boolIsProgramCanRun = true;
            }


            // The timers start only after all settings and dictionary lookups above are ready.
            this.timer2.Start();
            this.timer3.Start();
            this.timer3_progressbar.Start();

            // The checkbox shows the includeRejectedImages value read from Options.ini.
            checkBox8.Checked = boolincludeRejectedImages;

            toolStripMenuItem6.Text = GS("str_Rejectfromdatabase");
            toolStripMenuItem7.Text = GS("str_Includetodatabase");
            checkBox8.Text = GS("str_includeRejectedImages");

            SetCaptionOfMainWindow("");

            // The localized text contains the literal number 1500. It is replaced with the
            // configured minimum so the hint matches intMinNumberOfBaseImages.
            label18.Text = GS("recomendation1").Replace("1500", Instance.intMinNumberOfBaseImages.ToString() );

            linkLabel3.Text = "";
            linkLabel1.Text = this.GetPurchaseURLString();

            SetUserInterfaceToRegister();

            // The literal "Pause" is later replaced by the localized ep_Pause text.
            checkBox2.Text = "Pause";

            folderBrowserDialog1.Description = Instance.GS("dlgSelectfolderwithphotostoimport");


            menuItemClose.Text = GS("mm1File");
            viewToolStripMenuItem.Text = GS("mm1View");
            toolStripMenuItem_options.Text = GS("mm1Options");
            helpToolStripMenuItem.Text = GS("mm1Help");

            languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
            toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";
            toolStripMenuItem11.Text = GS("ep_LoadMasterImage");
            addFolderToolStripMenuItem.Text = GS("ep_AddFolderWithCellImages");

            menuItemExit.Text = GS("mmExit");
            this.languageЯзыкToolStripMenuItem.Text = GS("Language");
            this.toolStripMenuItem1.Text = GS("mm1Options");
            MenuItemHelp.Text = Instance.GS("mmContentsandIndex");
            this.viewTheTutorialVideoToolStripMenuItem.Text = Instance.GS("mmViewthetutorialvideo");
            this.toolStripMenuItem5.Text = Instance.GS("mmOrderLicense");
            // The menu text passes through GetSubStringForAffilates, which rewrites the host part
            // when isForRegNow is set.
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Text = GetSubStringForAffilates(Instance.GS("mmEvlalinHomePagewwwevlalincom"));
            MenuItemAbout.Text = Instance.GS("mmAbout") + " " + AssemblyProduct;
            this.languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
            this.toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";
            tabPage1.Text = GS("tabPage1");
            tabPage2.Text = GS("tabPage2");
            tabPage3.Text = GS("tabPage3");
            tabPage4.Text = GS("tabPage4");
            tabPage5.Text = GS("tabPage5");

            button13.Text = GS("NEXT");
            button15.Text = GS("NEXT");
            button18.Text = GS("NEXT");
            button17.Text = GS("NEXT"); //btnNext
            button14.Text = GS("PREV");
            button16.Text = GS("PREV");
            button19.Text = GS("PREV");
            button20.Text = GS("PREV");
            button21.Text = GS("PREV");

            label3.Text = GS("ep_MasterImageDestination");
            label1.Text = GS("ep_Masterimageisnotselected");
            groupBox1.Text = GS("ep_Masterimagepreview");
            button1.Text = GS("dlg_Browse");
            groupBox2.Text = GS("ep_Sourcefolderswithcellimages");
            checkBox2.Text = GS("ep_Pause");
            checkBox1.Text = GS("ep_Showpreviewslower");
            button12.Text = GS("ep_Refreshlist");
            button2.Text = GS("ep_Remove");
            button3.Text = GS("ep_Add");
            label9.Text = GS("ep_SelectFullSizeInCells");
            label10.Text = GS("ep_CellImages");
            groupBox4.Text = GS("ep_Selectcellimagesvariants");
            checkBox3.Text = GS("rot_Original");
            checkBox4.Text = GS("rot_Mirror");
            // The localized strings spell degrees as "deg". Each one is swapped for the ° sign, so
            // "Left 90deg" becomes "Left 90°".
            checkBox5.Text = GS("rot_Left90").Replace("deg", "°");
            checkBox6.Text = GS("rot_Right90").Replace("deg", "°");
            checkBox7.Text = GS("rot_180").Replace("deg", "°"); 
            label19.Text = GS("dlg_Zoom") + ":";
            label7.Text = GS("ep_BaseSizeWithVariants");
            button8.Text = GS("ep_Crteatephotomosaic");
            lZoomInfo.Text = GS("ep_imagepreview");
            InterpolationEnabled.Text = GS("ep_Interpolation");
            checkBoxShowBoxes.Text = GS("ep_Grid");
            label5.Text = GS("ep_Cellimages");
            label26.Text = GS("ep_SelectFullSizeInPixels");
            label17.Text = GS("ep_NotifyUnregistered");
            bSave.Text = GS("ep_Saveas");
            label21.Text = Instance.GS("dlg_exp_smallfile");
            label20.Text = Instance.GS("dlg_exp_largefile");
            label12.Text = GS("ep_note1");
            // Same substitution as label18: the literal 1500 in the note becomes the configured
            // minimum.
            label14.Text = GS("ep_note2").Replace("1500", Instance.intMinNumberOfBaseImages.ToString());
            label15.Text = GS("ep_note3");
            label16.Text = GS("ep_note4");
            label11.Text = GS("ep_note5");

            // Placeholder prompt text, replaced by the real path when the last master image is
            // restored below.
            strImageName = GS("str_SelectthemasterImage");

            this.linkLabel2.Text = GS("galleryLink");
            this.linkLabel2.AutoSize = false;
            linkLabel2.Visible = false;
          

            this.toolStripMenuItem2.Text = GS("str_DownloadPhotoBases"); //Download Free Photo Bases

            this.checkBox2.Checked = false;
            this.checkBox2.Image= global::belmedex.Resource._41;

            // Assigning a value outside the NumericUpDown Minimum..Maximum range throws
            // ArgumentOutOfRangeException, so the stored cell size must fit the control's limits.
            numericUpDown1.Value = intMasterImageSizeInCells;
            // The slider's current position replaces the field default of 100.
            radius = this.colorSlider_quality.Value;
            UpdateLabelWithSize();
            intSelectedTabPage = 1;
            CheckTabPages();
            // The local data model must exist before the optional wipe and before the folder list
            // is filled.
            this.dm_local = new DataModel_Local1();

            if (MainForm.Instance.clearAllDbBeforeStart)
            {
                MainForm.Instance.dm_local.CleanAllImagesFromDB();
            }


            this.FillListOfFolders();

            // RunQueueFactory runs after the folder list is filled.
            RunQueueFactory();

           // Reopens the last master image if the file still exists. strImageName is set before
           // the try, so on a load error it keeps the path while MainImage keeps its previous
           // image.
           if (File.Exists(this.global_strLastOpenedSourceImage))
            {
                {
                    strImageName = this.global_strLastOpenedSourceImage;
                    try
                    {
                        MainImage = System.Drawing.Image.FromFile(strImageName);
                        initImage();
                        label1.TextAlign = ContentAlignment.MiddleLeft;
                        label1.Text = strImageName;
                    }
                    catch
                    {
                    }

                }
            }

        

            SetCheckedCellVariants();
            GetProportionsForMasterImage();
            CheckPrevNext();
            button2.Enabled = false;
            button2.Refresh();

            // The shown total is the sum of the vertical (2x3) and horizontal (3x2) cell counts.
            labelNumberOfSourceImages.Text = GS("str_Numberofsourceimages") + " = " + String.Format("{0}", numberOfCellImages2x3 + numberOfCellImages3x2);
            sourceWasLoadedFlag = 1;
            this.panel_preview.Refresh();
            button1.Enabled = true;
            button1.Refresh();
            groupBox1.Enabled = true;
            groupBox1.Refresh();

        }//end of contructor

        /// <summary>
        /// Returns the text with one host prefix swapped for another when isForRegNow is true.
        /// Otherwise the input comes back unchanged.
        /// </summary>
        public string GetSubStringForAffilates(string instring)
        {
            if (this.isForRegNow)
            {
                return instring.Replace("www.evlalin.", "regnow.evlalin.");
            }


            return instring;

        }

        private void SendTextMessageToForm(string str, Color c)
        {

        }//

        /// <summary>
        /// Rebuilds cellImages_3x2 and cellImages_2x3 from every stored record. The original
        /// orientation picks the cached file (suffix "_h" or "_v"), and the current orientation
        /// picks the list and the cell size. Records whose cached file is missing or 10 bytes or
        /// smaller are skipped.
        /// </summary>
        private void LoadIndexFile()
        {
            ArrayList arrL = Instance.dm_local.SelectAllCARCIToArrayList();

            cellImages_3x2 = new ArrayList();
            cellImages_2x3 = new ArrayList();

            // Progress fields for the progress bar. The current value reaches Count - 1 by the
            // end, not Count.
            progressbarCreation_max = arrL.Count;

            for (int j = 0; j < arrL.Count; j++)
            {
                progressbarCreation_current = j;

                CARCIElement carciElement = (CARCIElement)arrL[j];
                // Must run before the L, A and B values are read below, since those values are
                // taken from the element right after this call.
                carciElement.ParseLabData(0);

                int w1 = 0; int h1 = 0;
                string FNameOfCashedImage = "";

                // The same id goes into the CellImage twice: once after the file name and once
                // among the trailing record fields.
                int idCARCI = carciElement.IdCARCI;

                short tl1 = carciElement.L1;
                short tl2 = carciElement.L2;
                short tl3 = carciElement.L3;
                short tl4 = carciElement.L4;
                short tl5 = carciElement.L5;
                short tl6 = carciElement.L6;



                short ta1 = carciElement.A1;
                short ta2 = carciElement.A2;
                short ta3 = carciElement.A3;
                short ta4 = carciElement.A4;
                short ta5 = carciElement.A5;
                short ta6 = carciElement.A6;


                short tb1 = carciElement.B1;
                short tb2 = carciElement.B2;
                short tb3 = carciElement.B3;
                short tb4 = carciElement.B4;
                short tb5 = carciElement.B5;
                short tb6 = carciElement.B6;



                // Example: an image stored as vertical but now marked horizontal reads its "_v"
                // cached file, yet goes into cellImages_3x2 at 300x200.
                if (carciElement.OrientationOrig == ENUM_ORIENTATION.Horizontal)
                {
                    FNameOfCashedImage = GetFullNameOfCashedFile(carciElement.MD5, "_h");
                    if (File.Exists(FNameOfCashedImage))
                    {
                        FileInfo fif = new FileInfo(FNameOfCashedImage);
                        // Files of 10 bytes or fewer are treated as unusable and left out of both
                        // lists.
                        if (fif.Length > 10)
                        {
                            if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Horizontal)
                            {
                                w1 = cellImageLongSide; h1 = cellImageShortSide;
                                cellImages_3x2.Add(new  CellImage(
                                FNameOfCashedImage, idCARCI, w1, h1,
                                    tl1, tl2, tl3, tl4, tl5, tl6,
                                    ta1, ta2, ta3, ta4, ta5, ta6,
                                    tb1, tb2, tb3, tb4, tb5, tb6,
                                    carciElement.IdCARCI,
                                    carciElement.IdFolders,
                                    carciElement.MD5,
                                    carciElement.OrientationCurrent,
                                    carciElement.OrientationOrig,
                                    carciElement.Mirror,
                                    carciElement.L90,
                                    carciElement.R90,
                                    carciElement.R180,
                                   carciElement.Excluded
                                ));

                            }//if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Horizontal)


                            if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Vertical)
                            {
                                w1 = cellImageShortSide; h1 = cellImageLongSide;
                                cellImages_2x3.Add(new CellImage(
                                  FNameOfCashedImage, idCARCI, w1, h1,
                                    tl1, tl2, tl3, tl4, tl5, tl6,
                                    ta1, ta2, ta3, ta4, ta5, ta6,
                                    tb1, tb2, tb3, tb4, tb5, tb6,
                                                        carciElement.IdCARCI,
                                    carciElement.IdFolders,
                                    carciElement.MD5,
                                     carciElement.OrientationCurrent,
                                    carciElement.OrientationOrig,
                                    carciElement.Mirror,
                                    carciElement.L90,
                                    carciElement.R90,
                                    carciElement.R180,
                                    carciElement.Excluded
                                ));

                            }//if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Vertical)
                        }//if (fif.Length > 10)



                    }//if (File.Exists(FNameOfCashedImage))

                }//if (carciElement.OrientationOrig == ENUM_ORIENTATION.Horizontal)






                // Mirrors the horizontal branch but reads the "_v" cache file; the current
                // orientation still decides the target list.
                if (carciElement.OrientationOrig == ENUM_ORIENTATION.Vertical)
                {
                    FNameOfCashedImage = GetFullNameOfCashedFile(carciElement.MD5, "_v");
                    if (File.Exists(FNameOfCashedImage))
                    {
                        FileInfo fif = new FileInfo(FNameOfCashedImage);
                        if (fif.Length > 10)
                        {
                            if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Horizontal)
                            {
                                w1 = cellImageLongSide; h1 = cellImageShortSide;
                                cellImages_3x2.Add(new CellImage(
                                  FNameOfCashedImage, idCARCI, w1, h1,
                                    tl1, tl2, tl3, tl4, tl5, tl6,
                                    ta1, ta2, ta3, ta4, ta5, ta6,
                                    tb1, tb2, tb3, tb4, tb5, tb6,
                                                        carciElement.IdCARCI,
                                    carciElement.IdFolders,
                                    carciElement.MD5,
                                     carciElement.OrientationCurrent,
                                    carciElement.OrientationOrig,
                                    carciElement.Mirror,
                                    carciElement.L90,
                                    carciElement.R90,
                                    carciElement.R180,
                                    carciElement.Excluded
                                ));

                            }//if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Horizontal)






                            if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Vertical)
                            {
                                w1 = cellImageShortSide; h1 = cellImageLongSide;
                                cellImages_2x3.Add(new CellImage(
                                  FNameOfCashedImage, idCARCI, w1, h1,
                                    tl1, tl2, tl3, tl4, tl5, tl6,
                                    ta1, ta2, ta3, ta4, ta5, ta6,
                                    tb1, tb2, tb3, tb4, tb5, tb6,
                                   carciElement.IdCARCI,
                                   carciElement.IdFolders,
                                    carciElement.MD5,
                                     carciElement.OrientationCurrent,
                                    carciElement.OrientationOrig,
                                    carciElement.Mirror,
                                    carciElement.L90,
                                    carciElement.R90,
                                    carciElement.R180,
                                    carciElement.Excluded
                                ));

                            }//if (carciElement.OrientationCurrent == ENUM_ORIENTATION.Vertical)


                        }//if (fif.Length > 10)


                    }//if (File.Exists(FNameOfCashedImage))

                }//if (carciElement.OrientationOrig == ENUM_ORIENTATION.Vertical)


            }//for



        }//

        #region MenuItem need
        /// <summary>
        /// Saves the chosen language name from the item's Tag into InitParams.ini. OK saves it and
        /// closes the form. Abort saves it and leaves the form open. Any other result saves
        /// nothing.
        /// </summary>
        private void menuItemSelectLanguage_Click(object sender, EventArgs e)
        {
            string name = (sender as ToolStripDropDownItem).Tag.ToString();

            ChangeLanguageCloseNotify notifyer = new ChangeLanguageCloseNotify();
            DialogResult dr = notifyer.ShowDialog();

            if (dr == DialogResult.OK)
            {
                iniFileWorker_InitParams.IniWriteValue("Language", "Name", name);
                Close();
            }
            else if (DialogResult.Abort == dr)
            {

                iniFileWorker_InitParams.IniWriteValue("Language", "Name", name);
            }


        }
        #endregion


        //---------------------------------------------------
        public string GS(string strDictKey)
        {
            // Looks the key up in the dictionary built at start-up, so it works only after the
            // constructor has created ML.
            return ML.dict[strDictKey];
        }




        /// <summary>
        /// Opens a fresh file dialog that starts in the last source-image folder when that folder
        /// still exists. On OK it loads the file into MainImage, calls initImage and updates the
        /// label, caption and remembered paths.
        /// </summary>
        public void LoadMasterImage()
        {

            openFileDialog1 = new OpenFileDialog();

            if (Directory.Exists(this.global_strLastOpenedFolderWithSourceImages))
            {
                try
                {
                    openFileDialog1.InitialDirectory = this.global_strLastOpenedFolderWithSourceImages;
                }
                catch
                {

                }
            }

            // The filter limits the choice to BMP, JPG, GIF, TIF and PNG, although
            // allSupportedExtensions lists many more types.
            openFileDialog1.Filter = GS("str_Imagefiles") + " (*.BMP, *.JPG, *.GIF, *.TIF, *.PNG)| *.bmp;*.jpg;*.gif; *.tif; *.png;|Bitmap " + GS("str_File") + "(*.bmp)|*.bmp|GIF " + GS("str_File") + "(*.gif)|*.gif|JPEG " + GS("str_File") + "(*.jpg)|*.jpg|TIF " + GS("str_File") + "(*.tif)|*.tif|PNG " + GS("str_File") + "(*.png)|*.png";
            openFileDialog1.ShowHelp = true;
            openFileDialog1.ShowHelp = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    strImageName = openFileDialog1.FileName;
                    // The folder is remembered before the image is read, so it is kept even if
                    // loading fails. global_strLastOpenedSourceImage is updated only on success.
                    global_strLastOpenedFolderWithSourceImages = Path.GetDirectoryName(openFileDialog1.FileName);
                    // Image.FromFile keeps the file open while the Image object is alive.
                    MainImage = System.Drawing.Image.FromFile(strImageName);
                    initImage();
                    label1.TextAlign = ContentAlignment.MiddleLeft;
                    label1.Text = strImageName;
                    SetCaptionOfMainWindow(strImageName);
                    global_strLastOpenedSourceImage = openFileDialog1.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }//

        private void button1_Click(object sender, EventArgs e)
        {
            LoadMasterImage();
        }



        #region Directory info

        /// <summary>
        /// Stores the arguments in the shared fields Recursive, Extensions and path, then lets
        /// getFiles walk from there. An empty extension array leaves Extensions empty, so no file
        /// matches. Because the fields are shared, only one listing should run at a time.
        /// </summary>
        public ArrayList GetAllFilesFromFolder(string strFolder, string[] strExtensions, bool boolRecursive)
        {
            Recursive = boolRecursive;

            Extensions = new ArrayList();
            if (strExtensions.Length > 0)
            {
                for (int i = 0; i < strExtensions.Length; i++)
                {
                    Extensions.Add(strExtensions[i]);
                }
            }
            path = strFolder;

            return getFiles();
        }//GetAllFilesFromFolder

        /// <summary>
        /// Returns true when the extension matches any entry in Extensions, ignoring case. For
        /// example, ".XML" matches ".xml". A file with no extension has "" as its extension and
        /// matches only an empty entry.
        /// </summary>
        private bool checkFile(string strExtension)
        {

            bool test = true;
            for (int i = 0; i < Extensions.Count; i++)
            {
                if (Extensions[i].ToString().ToUpper() == strExtension.ToUpper())
                {
                    test = false;
                }
            }
            if (test) return false;
            return true;

        }//end of check file

        /// <summary>
        /// Lists matching files in the folder named by path and, when Recursive is set, in its
        /// subfolders, returning them as FileData items. A missing top folder throws, while errors
        /// while listing a folder are swallowed and give fewer results.
        /// </summary>
        public ArrayList getFiles()
        {
            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo[] itemsInDir;

            DirectoryInfo[] subDirs;

            ArrayList fileList = new ArrayList();

            if (!di.Exists)
                throw (new Exception("Source directory doesn't exist: " + path));

            try
            {
                // If reading the file list fails, the catch leaves fileList as built so far, so an
                // unreadable folder adds no files.
                itemsInDir = di.GetFiles();
                foreach (FileInfo fi in itemsInDir)
                {
                    if (Extensions == null)
                    {
                        fileList.Add(new FileData(fi.FullName, fi.Name, fi.Extension, fi.Length, fi.DirectoryName));

                    }
                    else
                    {
                        if (checkFile(fi.Extension))
                        {
                            fileList.Add(new FileData(fi.FullName, fi.Name, fi.Extension, fi.Length, fi.DirectoryName));

                        }
                    }
                }

            }
            catch
            {
            }

            itemsInDir = null;

            // Whether subfolders are walked is decided by Recursive, which GetAllFilesFromFolder
            // copies from its boolRecursive argument.
            if (Recursive)
            {
                try
                {
                    subDirs = di.GetDirectories();

                    foreach (DirectoryInfo fi in subDirs)
                    {
                        // Resurive call
                        path = fi.FullName;
                        ArrayList subFolderFiles = new ArrayList();
                        subFolderFiles = getFiles();

                        for (int i = 0; i < subFolderFiles.Count; i++)
                        {
                            FileData fd1 = (FileData)subFolderFiles[i];

                            // Copies each child result into a new FileData with the same values.
                            // An exception from any subfolder ends the foreach, so later sibling
                            // folders are not listed.
                            fileList.Add(new FileData(fd1.FullName, fd1.Name, fd1.Extension, fd1.Length, fd1.Folder));

                        }

                    }
                }
                catch 
                {
                }
                subDirs = null;
            }

            di = null;
            return fileList;
        }//end of getFiles
        #endregion






    }//clas MAinn form
}//namespace
