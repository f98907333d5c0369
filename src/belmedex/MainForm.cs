using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using System.Threading;

using System.Security.Cryptography;
using System.Collections;
using System.ComponentModel;
using EXIFextractor;



namespace belmedex
{
public partial class MainForm : System.Windows.Forms.Form
{
  public string FileNmaeToSavePhotomosaic = "";  

  public string global_strLastSelectedFolder = @"C:\";
  public string global_strLastSelectedFolderOther = @"C:\";
  public string global_strLastSelectedFolderForExport = @"C:\";
  public string global_strLastOpenedFolderWithSourceImages = @"C:\";
  public string global_strLastOpenedSourceImage1 = @"C:\";
  public string global_LastOpenedImagesFolder = @"C:\";
  
  //++++++++++++++++++++++++++++

  // is crop vertical and horizontal photos to square or not
  // values -- true/false
  // default = true
  public bool global_boolCropVerticalAndHorizontalImages = true;

  public string strTagOfOctiveDocument = "";

  /// <summary>
  /// Scales the picture to fit inside the box while keeping its aspect ratio, using the smaller of
  /// the two ratios. A 400x300 image in a 100x100 box gives ratios 0.25 and 0.333, so it uses 0.25
  /// and returns 100x75. It returns null when inimage is null, and the caller owns the returned
  /// bitmap.
  /// </summary>
  public Image GetResizedImage_EasyMethod(Image inimage,int intBoxedFittedSize_x,int intBoxedFittedSize_y, ENUM_SPEED_MODES modes)
  { 
    if (inimage != null)
    {
      int n_cx=0;
      int n_cy=0;
      Image outimg=new Bitmap(1,1);

      int sx = intBoxedFittedSize_x;
      int sy = intBoxedFittedSize_y;

      int w = inimage.Width;
      int h = inimage.Height;

      int cx = sx;
      int cy = sy;

      double xx = ((double)cx) / ((double)w);
      double yy = ((double)cy) / ((double)h);

      double zz = xx;
      if (xx > yy) 
        zz = yy;

      // Casting to int truncates, so a 1000x3 image in a 100x100 box scales by 0.1 to 100x0.3, and
      // the height becomes 0 before the clamp below.
      w =(int)(w * zz);
      h = (int)(h * zz);


      n_cx = w;
      n_cy = h;

      // Bitmap throws on a zero size, so each side is kept at 1 pixel or more even for very thin
      // images.
      if (n_cx < 1) n_cx = 1; 
      if (n_cy < 1) n_cy = 1;
      outimg = new Bitmap(n_cx, n_cy);
    
      System.Drawing.Graphics gOut = System.Drawing.Graphics.FromImage(outimg);

      // A mode without a case here leaves the Graphics object at its GDI+ defaults.
      switch (modes)
      {
                
        case ENUM_SPEED_MODES.BESTQUALITYANDSLOW:
        {
          gOut.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
          gOut.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
          gOut.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
          gOut.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

        }
        break;
        case ENUM_SPEED_MODES.FAST:
        {
          gOut.InterpolationMode = 
                System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;


          gOut.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
          gOut.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
          gOut.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
        }
        break;
        case ENUM_SPEED_MODES.NORMAL:
        {
          gOut.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
          gOut.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
          gOut.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
          gOut.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
        }
        break;


      }



      if (inimage != null) gOut.DrawImage(inimage, 0, 0, n_cx, n_cy); 


      gOut.Dispose();
      return outimg;
  
    }
    return null;
  }

  private void timer1_Tick(object sender, System.EventArgs e)
  {
    // Adds the timer's own interval to the counter, so the counter reads as milliseconds since the
    // last reset.
    intCounterOfTicksAfterChanges += timer1.Interval;
    // Once past 10000 the counter drops back to 5000. It stays bounded but never falls below 5000
    // again after that, until something else resets it.
    if (intCounterOfTicksAfterChanges > 10000) intCounterOfTicksAfterChanges = 5000;

    // The flag is cleared before the redraw, so a change that sets it again during the redraw is
    // picked up on a later tick. Redraws started from here always use FAST.
    if (parametersChanged_MustRedraw)
    {
      boolIsGoodRenderImageShowed = false;
      parametersChanged_MustRedraw = false;
      UpdateCurrentWorkedImage(ENUM_SPEED_MODES.FAST);
    }
  }

  /// <summary>
  /// Shows imgWorkedImage for FAST, and for BESTQUALITYANDSLOW only while lowThreadIsBisy is false.
  /// For NORMAL, or for the slow mode while that thread is busy, the board gets an empty 1x1
  /// bitmap.
  /// </summary>
  public void UpdateCurrentWorkedImage(ENUM_SPEED_MODES quality)
  {
    im = new System.Drawing.Bitmap(1, 1);

    if (quality == ENUM_SPEED_MODES.FAST)
    {
      im = imgWorkedImage;
    }
    else if ((quality == ENUM_SPEED_MODES.BESTQUALITYANDSLOW) && (lowThreadIsBisy == false))
    {
      im = imgWorkedImage;
    }

    drawingBoard1.Image = im;
    drawingBoard1.fittoscreen();
  }

  //++++++++++++++++++++++++++++
  private string[] allSuportedExtensions = new string[] { ".BMP", ".DIB", ".RLE", ".GIF", ".JPG", ".JPEG", ".JPE", ".JIF", ".JFIF", ".THM", ".PNG", ".ICO", ".CUR", ".ANI", ".TIF", ".TIFF", ".XIF", ".APD", ".TGA", ".VDA", ".ICB", ".VST", ".PCX", ".WBM", ".WBMP", ".WMF",".JP2", ".JPX", ".JPK", ".J2K", ".JPC", ".J2C", ".PGX", ".PBM", ".PGM", ".PPM", ".PNM", ".PFM", ".PAM", ".RAS", ".MNG", ".SKA",".CR2", ".CRW", ".DCR",  ".ERF", ".MRW", ".NEF", ".ORF", ".PEF",     ".032", ".MOS", ".FFF", ".CS1", ".BAY", ".SRF", ".SR2", ".RAF",  ".RAW",    ".DNG",           ".X3F",  ".KDC", ".MFW",   ".MEF", ".ARW" }; 

  public string CurrentConfiguration = "VIEW";  



  private bool m_bSaveLayout = true; 
  public bool boolIsThisFirstImageLoading = true;

  //#################################
  //colors
  Color xp_palette_color_light1 = Color.FromArgb(154, 254, 102);
  Color xp_palette_color_light2 = Color.FromArgb(192, 230, 255);
  Color xp_palette_color_light3 = Color.FromArgb(255, 185, 168);
  Color xp_palette_color_light4 = Color.FromArgb(254, 255, 168);
  Color xp_palette_color_light5 = Color.FromArgb(254, 212, 255);
  
  Color xp_palette_color_normal1 = Color.FromArgb(169, 254, 125);
  Color xp_palette_color_normal2 = Color.FromArgb(181, 226, 255);
  Color xp_palette_color_normal3 = Color.FromArgb(255, 173, 153);
  Color xp_palette_color_normal4 = Color.FromArgb(254, 255, 153);
  Color xp_palette_color_normal5 = Color.FromArgb(254, 204, 255);
  
  Color xp_palette_color_superlight1 = Color.FromArgb(249, 255, 240);
  Color xp_palette_color_superlight2 = Color.FromArgb(246, 252, 255);
  Color xp_palette_color_superlight3 = Color.FromArgb(255, 243, 239);
  Color xp_palette_color_superlight4 = Color.FromArgb(255, 255, 240);
  Color xp_palette_color_superlight5 = Color.FromArgb(255, 248, 255);
  //#################################

  //###################################
  string strCurrentFullNameOfFileOrDir = "";
  public string strCurrentDirectoryOfEXELocation2 = "";
  public string strCurrentDirectory = "";

  //###################################




  public string specialpurchasestring = "http://www.evlalin.example/special_50.php";
  
  //----------------------------------

  public bool specialversion_sos = true;  
  
  /// <summary>
  /// Read as a flag separate from global_boolCropVerticalAndHorizontalImages.
  /// </summary>
  public bool bool_donotcroplandscapeportrait = true;  

  

  public bool bool_IsSaveButtonAnableAllTheTime = true;  
  
  
  public int int_sizeOfPreviews = 70;

  public bool isDeleteDubles = true;
  
  
  //---------------------------------
  
  
  public int intAutoUpdateWeek = -2;	


  public bool boolincludeRejectedImages = true;

  public bool isForRegNow = true;
  
  
  //+++++++++++++++++++++++++++
  public string strApplicationname = "";

  public string strPublishername = "Evlalin";

  public string global_strSpecialVersion = "";


//---------------------------------
//   MY VARIABLES THAT THIS PROGRAM USES
//---------------------------------

  public string strOfficialProgramVersion = "1.2";


  public int intTrialDaysTotal = 30;//default
  public int intTrialDaysLeft = 15;//default
  public bool boolIsProgramCanRun = true;
  
  //---------------------------------

  public bool boolIsShowWatermarks = true;
  
  

  public bool IsAddSubfolders = true;  

  
  public bool IsBaseFolderSelectedByDefault = true;
  public string strBaseFolderOther = "";

  public int intOutputJPEGQuality = 95;
  public int long_Save_CashQuality = 85;


    
  /// <summary>
  /// Default of 1, also the lower bound kept after loading from the options file.
  /// </summary>
  public int max150 = 1;
  
  public int radius = 100;
  public int intMinSize = 10;  
  
  public int intNumberOfVariantImages = 1500;

  //################################
  int SourceZoomFactor = 1;
  int OutputZoomFactor = 1;
  
  
  int indexOfOutputZoomedImage = 6;
  
  int delitelOfOutputZoomedImage = 1;
  

  double p3delitel = 2.5;

  
  
  //++++++++++++++++++++++++++++++

  System.Drawing.Font drawFont = new System.Drawing.Font("Microsoft Sans Serif", 7);
  System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
  System.Drawing.GraphicsUnit units = System.Drawing.GraphicsUnit.Pixel;

  //##############################

  
  public System.Collections.ArrayList QueueElementsArrayList = new System.Collections.ArrayList(); 

  public System.Drawing.Color activeColor = System.Drawing.Color.DarkGray;
  public System.Drawing.Color activenotColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);




  /// <summary>
  /// Starts as 1x1 placeholders so the fields are never null before a master image is loaded.
  /// </summary>
  public Image MainImage_large = new System.Drawing.Bitmap(1, 1);
  public Image MainImage_small = new System.Drawing.Bitmap(1, 1);
  /// <summary>
  /// Kept at 1 or more, which leaves a positive divisor for aspect-ratio math before a master image
  /// is loaded.
  /// </summary>
  public int MainImage_small_width = 1,MainImage_small_height=1;


  private bool flag1 = true;
  private bool boolFirstTime= true;
  Image im = new System.Drawing.Bitmap(1, 1);


  string strCurrentLanguage = "English";

  public int rad1 = 4;
  
  public System.Collections.ArrayList FileList = new System.Collections.ArrayList();
  
  string path = @"W:\User\";
  
  public bool boolIsCtrlToNavigate = true;
  
  
  
  public System.Collections.ArrayList Folders = new System.Collections.ArrayList();

  
  //--------------------------------
  

  public string strForWaiterCurrentFileNameToAdd = "";
  public string strForWaiterCurrentFolderNameToAdd = "";



  int s3 = 300;
  int s2 = 200;

  
  public bool isWaitAreasInclude = true;
  
  public int intTypeOfAreasIncluded = -1;
  


  int indexOfOutputZoomedImage_old = -6;


    
  public bool bool_CIvariants_Originals=true; 
  public bool bool_CIvariants_Mirror=true; 
  public bool bool_CIvariants_R90=true; 
  public bool bool_CIvariants_L90=true;
  public bool bool_CIvariants_R180=true;

  public int intMasterImageSizeInCells = 1500;


  public int intSelectedTabPage = -1;


  public bool bool_ShowPreviewThumbnail = true;
  //-----------------
    

  double doubleZoomFactor = 1;



  public string strStatusOfCraationOfMosaic = "";
  public string strStatusOfCraationOfMosaic3 = "";
  
  bool isUpdated = true;



  public bool boolHighQualityPreview = true;


  
  public bool boolShowGridInSourcePreview = true;
   
    public int int_MemoryCashSize = 40; 
    
   public bool bool_flag_IsToUpdateLabelsColorOverlay = true;
   
   public MainForm()
   {

  //------------------- Required designer variables.
  InitializeComponent();
  
  queue = new System.Collections.Queue();
  
  colorBackColor = tabPage1.BackColor;
  
  intProcessorCount = System.Environment.ProcessorCount;
    
  //+++++++++++++++++
  imageList1.Images.Clear();
  imageList1.Images.Add("1", Resource.masterimage_22);
  imageList1.Images.Add("2", Resource.database_cellImages_22);
  imageList1.Images.Add("3", Resource.wizard_22);
  imageList1.Images.Add("4", Resource.correct_22);
  imageList1.Images.Add("5", Resource.document_save3);
  
  tabControl1.ImageList = imageList1;
  
  
  tabPage1.ImageKey = "1";
  tabPage2.ImageKey = "2";
  tabPage3.ImageKey = "3";
  tabPage4.ImageKey = "4";
  tabPage5.ImageKey = "5";
  
  //remove all not neccessarry tabs...
  tabControl1.TabPages.Remove(tabPage2);
  tabControl1.TabPages.Remove(tabPage3);
  tabControl1.TabPages.Remove(tabPage4);
  tabControl1.TabPages.Remove(tabPage5);
  
  label4.Visible = false;
  label_FileName.Visible = false;
  progressBar1.Visible = false;
  //+++++++++++++++++


  Instance = this;
  
  
  stackForNewAddedFiles = new System.Collections.Stack();



  largeframe = new ThumbnailFrameLargeSahdow();
  
  init0();
  
  
  testConfigurationFolders_FirstStart();
  
 
  //enable only 1 program instance
  mainmutex = new Mutex(false, "EvlalinPhotoMosaicWizard");

  // Instance was already assigned above, so code run by init0 and the folder tests can reach the
  // form through it.
  Instance = this;  

  ulSetRichTextBoxDelegate = new SetUlRichTextBoxDelegate (SetRichTextBoxText);
  
  ulSetToolStripStatusLabelDelegate = new SetUlToolStripStatusLabelDelegate (SetToolStripStatusLabelText);
  
  ulSetToolStripStatusLabelDelegate2 = new SetUlToolStripStatusLabelDelegate2 (SetToolStripStatusLabelText2);
  
  ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate (SetToolStripStatusLabelWithBarText);

  ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate (SetToolStripStatusLabelWithBarText);
  
  ulSetToolStripStatusLabelImageDelegate = new SetUlToolStripStatusLabelImageDelegate (SetToolStripStatusLabelImageText);

  ulSetSSDelegate = new SetUlSSDelegate (UpdateStatusStrip_Safe);


  ulSetLabelDelegate = new SetUlLabelDelegate (SetLabelText);
  
  ulSetFormDelegate = new SetUlFormDelegate (SetFormText);

  ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate (SetToolStripEnable);
  ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate (SetToolStripEnable);
  ulSetPictureBoxDelegate = new SetUlPictureBoxDelegate (SetPictureBoxText);

  ulSetLabelWithBarDelegate = new SetUlLabelWithBarDelegate (SetLabelWithBarText);


  ulSetFormWindowDelegate = new SetUlFormWindowDelegate (SetFormWindowText);

  ///adding languages
  
  System.Collections.ArrayList ar = GetAllFilesFromFolder(strCurrentDirectoryOfEXELocation2, new string[] {".xml"},false);
  // Each .xml file in the executable's folder is tried as a language pack, and only those whose
  // IsOk returns true get a menu item. The item's Tag holds strName for the click handler. The
  // display text uses strName2.
  for (int i=0;i<ar.Count;i++)
  {
  FileData fdatacurrent = (FileData)ar[i];
  LanguagePack lptest= new LanguagePack(fdatacurrent.FullName);

  if (lptest.IsOk())
  {      
  ToolStripMenuItem ItemElement1 = new ToolStripMenuItem(lptest.strName2,lptest.imgFlag);
  ItemElement1.Tag = lptest.strName;
  ItemElement1.Click += new System.EventHandler(this.menuItemSelectLanguage_Click);
  languageЯзыкToolStripMenuItem.DropDownItems.Add(ItemElement1);
  }
  }
  
  
  
  
  /// -----------------
  
  
    
  string AppDataPath = GetCurrentApplicationDataFolder_MyPictures() + @"\Options.ini";
  

  string InitPath = GetCurrentApplicationDataFolder_MyPictures() + @"\InitParams.ini";

  string AppDataPath2 = strCurrentDirectoryOfEXELocation2 + @"\InitialFiles\Options.ini";
  
    
    // Each missing file shows a message, sets isItAllOk to false and calls Close. The constructor
    // still runs to the end after that.
    if (! File.Exists(AppDataPath))
    { 
        UserMessages.Message("Error! Where is file \"Options.ini\"","Error");
        isItAllOk = false;
        Close();
    }
    
    if (! File.Exists(InitPath))
    { 
        UserMessages.Message("Error! Where is file \"InitParams.ini\"","Error");
        isItAllOk = false;
        Close();
    }
    
    if (! File.Exists(AppDataPath2))
    { 
        UserMessages.Message("Error! Where is file \"InitParams.ini\"","Error");
        isItAllOk = false;
        Close();
    }
////=============================
    
    iniFileWorker_Options_FromInstalledFolder = new IniFileWorker(AppDataPath2);
    
    
    iniFileWorker_InitParams = new IniFileWorker(InitPath);
    
    
    iniFileWorker_Options = new IniFileWorker(AppDataPath); 


    //+++++++++++++++++
    string strOutputJPEGQuality = iniFileWorker_Options.ReadValue("BaseOfImages", "intOutputJPEGQuality");
    
    // An empty value keeps the field default. Text that is not a number throws FormatException,
    // and the form is not constructed.
    if (strOutputJPEGQuality.Length > 0)
    {
        intOutputJPEGQuality = Int32.Parse(strOutputJPEGQuality);
    }
    
    
    
    string save_CQ = iniFileWorker_Options.ReadValue("BaseOfImages", "long_Save_CashQuality");
    if (save_CQ.Length > 0){
        
        long_Save_CashQuality = Int32.Parse(save_CQ);
        
    }    
    //+++++++++++++++++
    
    strApplicationname = iniFileWorker_Options_FromInstalledFolder.ReadValue("RegNowAffiliateTracking", "Name");
    
    strCurrentLanguage = iniFileWorker_InitParams.ReadValue("Language", "Name").Trim();


    global_strLastSelectedFolderOther
    = iniFileWorker_Options.ReadValue("LastOpenedFolderOther", "Value").Trim();
    
    global_strLastOpenedFolderWithSourceImages
    = iniFileWorker_Options.ReadValue("LastOpenedFolderWithSourceImages", "Value").Trim();
    global_strLastOpenedSourceImage1
    = iniFileWorker_Options.ReadValue("LastOpenedSourceImage", "Value").Trim();
    global_LastOpenedImagesFolder
    = iniFileWorker_Options.ReadValue("LastOpenedImagesFolder", "Value").Trim();
    
    global_strLastSelectedFolder 
    = iniFileWorker_Options.ReadValue("LastOpenedFolder", "Value").Trim();
    
    global_strLastSelectedFolderForExport
    = iniFileWorker_Options.ReadValue("LastSelectedFolderForExport", "Value").Trim();
    

    string strWindowLocation = iniFileWorker_Options.ReadValue( "Options","strWindowGeometry");
    if (strWindowLocation.Length != 0) {
        GeometryFromString(strWindowLocation, this);
    }                
    //--------------

    isForRegNow = StringToBool(iniFileWorker_Options.ReadValue("RegNowAffiliateTracking", "Value"));


    checkBox9.Checked   = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "isDeleteDubles"));
    checkBox_orig.Checked     = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "checkBox_orig"));
    checkBox_mirr.Checked     = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "checkBox_mirr"));
    checkBox_rotleft.Checked     = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "checkBox_rotleft"));
    checkBox_rotright.Checked     = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "checkBox_rotright"));
    checkBox_rot180.Checked     = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "checkBox_rot180"));      
    // Replaces the field's default of true with whatever the options file holds.
    global_boolCropVerticalAndHorizontalImages         = StringToBool(iniFileWorker_Options.ReadValue("Options", "global_boolCropVerticalAndHorizontalImages"));
    
    string special1 = iniFileWorker_Options.ReadValue("NumberOfRun", "SSpec");
    // Only the exact value "JP" turns on the special version. Any other value, including an empty
    // one, leaves the flag as it was.
    if (special1 == "JP"){
        bool_is_it_special_JP_version = true;
    }


    string numberOfVariantsImages 
        = iniFileWorker_Options.ReadValue("Options", "intNumberOfVariantImages");
    
    if (numberOfVariantsImages.Length > 0)
    {
        intNumberOfVariantImages = Int32.Parse(numberOfVariantsImages);
    }
    
    
    // Follows the checkbox that was just loaded from the same key, so the field and the checkbox
    // start equal.
    isDeleteDubles = checkBox9.Checked;

    string strRadius = iniFileWorker_Options.ReadValue("BaseOfImages", "radius1");
    if (strRadius.Length > 0)
      rad1 = Int32.Parse(strRadius);


    // The radius control is usable only while duplicate removal is on.
    numericUpDown2.Enabled = checkBox9.Checked;


    string nfruns = iniFileWorker_Options.ReadValue("NumberOfRun", "Value");
    if (nfruns.Length > 0)
    {
      intnumberofRuns = Int32.Parse(nfruns);

      // A stored run count of exactly 0 marks this as the first run.
      if (Int32.Parse(nfruns) == 0)
      {
        isTheProgramRunTheFirstTime = true;
      }


    }

    
    string smastr 
        = iniFileWorker_Options.ReadValue("NumberOfRun", "AutoUpdateWeek");
    
    if (smastr.Length > 0)
    {
        intAutoUpdateWeek = Int32.Parse(smastr);
    }	
    
    
    string atoUpdateValue 
        = iniFileWorker_Options.ReadValue("Options", "intTypeOfColorization");
    
    if (atoUpdateValue.Length > 0)
    {
        intTypeOfColorization = Int32.Parse(atoUpdateValue);
    }	
    
    
    string strintLevelOfColorization 
        = iniFileWorker_Options.ReadValue("Options", "intLevelOfColorization");
    
    if (strintLevelOfColorization.Length > 0)
    {
        intLevelOfColorization = Int32.Parse(strintLevelOfColorization);
    }	
    
    // Marked as changed while the overlay controls are filled in, then set back to false near the
    // end of the constructor. Startup values therefore do not stay marked as a pending change.
    boolIsOverlayParametersChanged = true;
    // Held false while the radio buttons and slider are set from stored values, and set back to
    // true before the labels are refreshed.
    bool_flag_IsToUpdateLabelsColorOverlay = false;
    // Only 0, 1 and 2 are handled. Any other stored type leaves the radio buttons as the designer
    // set them.
    if (intTypeOfColorization == 0) {radioButton_none.Checked=true; radioButton_classic.Checked=false; radioButton_advanced.Checked = false;}
    if (intTypeOfColorization == 1) {radioButton_none.Checked=false; radioButton_classic.Checked=true; radioButton_advanced.Checked = false;}

    if (intTypeOfColorization == 2) {radioButton_none.Checked=false; radioButton_classic.Checked=false; radioButton_advanced.Checked = true;}
    
    // Converts the 0..255 overlay level to a percentage, truncated. 128 gives 50 and 255 gives
    // 100.
    int strCalc3 = (int)((((double)(intLevelOfColorization))/255)*100);   
    
    
    label_overlayPercent.Text = strCalc3 + "%";
    colorSlider1.Value = intLevelOfColorization;  
    bool_flag_IsToUpdateLabelsColorOverlay = true;
    UpdateOverlayTypeLabels();
    
    global_isAutoUpdate
      = StringToBool(iniFileWorker_Options.ReadValue("Options", "AutoUpdate"));
    

    
    IsBaseFolderSelectedByDefault   = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "IsBaseFolderSelectedByDefault"));    
    IsAddSubfolders       = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "IsAddSubfolders"));    
    boolincludeRejectedImages = StringToBool(iniFileWorker_Options.ReadValue("BaseOfImages", "includeRejectedImages"));    
    
    strBaseFolderOther     = iniFileWorker_Options.ReadValue("BaseOfImages", "strBaseFolderOther");
    
    
    //---------------------------------------------------------

    string sintMasterImageSizeInCells 
        = iniFileWorker_Options.ReadValue("Others", "intMasterImageSizeInCells");

    if (sintMasterImageSizeInCells.Length > 0)
    {
        intMasterImageSizeInCells = Int32.Parse(sintMasterImageSizeInCells);
    }
    
    // Sizes below 15 cells, including a stored 0 or a negative value, fall back to 1500.
    if (intMasterImageSizeInCells < 15)intMasterImageSizeInCells = 1500;
    
    
    string sstrNumberOfFilesToCreateInParallelFolder
      = iniFileWorker_Options.ReadValue("MinBase", "Value");
    
    
    if (sstrNumberOfFilesToCreateInParallelFolder.Length > 0)
    {
        // Bad text here is ignored and max150 keeps its value, unlike the other numeric options,
        // where Int32.Parse throws out of the constructor.
        try{     max150     = Int32.Parse(sstrNumberOfFilesToCreateInParallelFolder);}catch{}
        
    }
    // Keeps max150 at 1 or more, both after a bad stored value and after a stored 0 or negative.
    if (max150 < 1) max150 = 1; //default

    
    global_strSpecialVersion
      = iniFileWorker_Options.ReadValue("NumberOfRun", "SVer");
    

    testConfigurationFolders();


    ML = new MultiLanguage(strCurrentLanguage);
    
  GetTrialInformationAboutTrialLimitations();
  


  if (boolIsProgramRegistered == false)
  {

    if (boolIsThisFirstImageLoading == true)
    {
      // The nag dialog needs at least one trial day used. Normally the run count must also be
      // above 3; for special versions rrr is -1, so any run count of 0 or more shows it.
      if (Instance.intTrialDaysTotal - Instance.intTrialDaysLeft > 0)
      {
      
      int rrr=3;//not use at least 3 time
      // Either special flag alone is enough to lower the threshold.
      if (specialversion||specialversion_sos) rrr=-1;
      if (intnumberofRuns > rrr)
      {
        NagScreeen newfrm = new NagScreeen();

          newfrm.ShowDialog();
        }
        
      }
    }
  }
  else
  {
    boolIsProgramCanRun = true;
  }
  

  timer2.Start();
  timer3.Start();
  timer3_progressbar.Start();
  timer4_progressbar.Start();
  timer5_progressbar.Start();
  timer6_progressbar.Start();
  
  checkBox_includeRejectedImages.Checked = boolincludeRejectedImages;
  
  toolStripMenuItem6.Text = GS("str_Rejectfromdatabase");
  
  toolStripMenuItem7.Text = GS("str_Includetodatabase");
  
  
  checkBox_includeRejectedImages.Text = GS("str_includeRejectedImages");
  
  
  SetCaptionOfMainWindow("");
  // The localized text contains the literal number 1500, which is replaced with the configured
  // max150. label14 below does the same.
  label18.Text = GS("recomendation1").Replace("1500",max150.ToString());
  
  linkLabel3.Text = "";
  linkLabel1.Text = GetPurchaseURLString_withoutinfo();
  
  
  SetUserInterfaseToRegister();
  
  checkBox2.Text = "Pause";
  
  folderBrowserDialog1.Description = Instance.GS("dlgSelectfolderwithphotostoimport");
  
    menuItemClose.Text = GS("mm1File");
    viewToolStripMenuItem.Text = GS("mm1View");
    toolStripMenuItem_options.Text = GS("mm1Options");
    helpToolStripMenuItem.Text = GS("mm1Help");

    languageЯзыкToolStripMenuItem.Text = Instance.GS("Language"); 
    toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";
    

    toolStripMenuItem11.Text= GS("ep_LoadMasterImage");



    addFolderToolStripMenuItem.Text = GS("ep_AddFolderWithCellImages"); 
    

    
    menuItemExit.Text = GS("mmExit");
    
    languageЯзыкToolStripMenuItem.Text = GS("Language");


    toolStripMenuItem1.Text = GS("mm1Options");
    
    MenuItemHelp.Text = Instance.GS("mmContentsandIndex");

    viewTheTutorialVideoToolStripMenuItem.Text = Instance.GS("mmViewthetutorialvideo");

    toolStripMenuItem5.Text = Instance.GS("mmOrderLicense");
    
    evlalinHomePagewwwevlalincomToolStripMenuItem.Text = GetSubStringForAffilates(Instance.GS("mmEvlalinHomePagewwwevlalincom"));
    
    MenuItemAbout.Text = Instance.GS("mmAbout") + " " + AssemblyProduct;
    
  languageЯзыкToolStripMenuItem.Text = Instance.GS("Language");
  
  toolStripMenuItem10.Text = Instance.GS("label_Enterregistrationkey") + "...";

  tabPage1.Text = GS("tabPage1");
  tabPage2.Text = GS("tabPage2");
  tabPage3.Text = GS("tabPage3");
  tabPage4.Text = GS("tabPage4");
  tabPage5.Text = GS("tabPage5");

  //********** update language

  button13.Text = GS("NEXT");
  button15.Text = GS("NEXT");
  button18.Text = GS("NEXT");
  button17.Text = GS("NEXT");

  button14.Text = GS("PREV");
  button16.Text = GS("PREV");
  button19.Text = GS("PREV");
  button20.Text = GS("PREV");
  button21.Text = GS("PREV");
  //--------------------------------------

  
  label3.Text = GS("ep_MasterImageDestination");

  label1.Text = GS("ep_Masterimageisnotselected");
  
  
  
  groupBox1.Text = GS("ep_Masterimagepreview");
  
  button1.Text = GS("dlg_Browse");


  groupBox2.Text = GS("ep_Sourcefolderswithcellimages");
  checkBox2.Text = GS("ep_Pause");
  

  button12.Text = GS("ep_Refreshlist");
  button_RemoveCurrentFolder.Text = GS("ep_Remove");
  button3.Text = GS("ep_Add");

  label9.Text = GS("ep_SelectFullSizeInCells");

  label10.Text = GS("ep_CellImages");

  groupBox4.Text = GS("ep_Selectcellimagesvariants");
  

  checkBox_orig.Text = GS("rot_Original");
  checkBox_mirr.Text = GS("rot_Mirror");
  // Localized rotation strings use "deg" as a placeholder for the degree sign.
  checkBox_rotleft.Text = GS("rot_Left90").Replace("deg","°");
  checkBox_rotright.Text = GS("rot_Right90").Replace("deg","°");
  checkBox_rot180.Text = GS("rot_180").Replace("deg","°");

  label19.Text = GS("dlg_Zoom") + ":";
  label7.Text = GS("dlg_Zoom");
  linkLabel4.Visible = false;
  button8.Text = GS("ep_Crteatephotomosaic");
  lZoomInfo.Text = GS("ep_imagepreview");

  InterpolationEnabled.Text = GS("ep_Interpolation");
  chackBoxShowBoxes.Text = GS("ep_Grid");
  
  label5.Text = GS("ep_Cellimages");
  label26.Text = GS("ep_SelectFullSizeInPixels");


label17.Text = GS("ep_NotifyUnregistered");

// This text overrides the localized note and the purchase link set above when the JP special flag
// is set.
if (bool_is_it_special_JP_version){
	
    label17.Text = "フォトモザイク Light版をご利用いただきありがとうございます。本バージョンでは、最終フォトモザイク画像を1280x1024ピクセルにて保存することができます。ポスター印刷など超高解像度 ( 10000*10000 ピクセル)での生成は、完全版をこちらから";
    linkLabel1.Text = "http://www.shareware-jp.example/modules/shareware/view_shareware.php?lid=20110117-001";
    label_jp_3.Text ="案内しています。尚、 完全版をインストールする場合、まず本バージョンをアンインストールしてください。";

	}


bSave.Text = GS("ep_Saveas");

label21.Text = Instance.GS("dlg_exp_smallfile");
label20.Text = Instance.GS("dlg_exp_largefile");

  
  label12.Text = GS("ep_note1");
  label14.Text = GS("ep_note2").Replace("1500",max150.ToString());
  label15.Text = GS("ep_note3");
  label16.Text = GS("ep_note4");
  label11.Text = GS("ep_note5");
  
  strImageName1 = GS("str_SelectthemasterImage");
  
  linkLabel2.Text = GS("galleryLink");
  linkLabel4.Text = GS("galleryLink");
  
  toolStripMenuItem2.Text = GS("str_DownloadPhotoBases");
  
  toolStripMenuItem8.Text = GS("Dlg_Update2");

button_applyOverlay.Text = GS("ep_Apply");
groupBox_OverlayType.Text = GS("str_groupBox_OverlayType");

radioButton_none.Text = GS("str_radioButton_none");
radioButton_classic.Text = GS("str_radioButton_classic");
radioButton_advanced.Text = GS("str_radioButton_advanced");

  linkLabel6.Text = GS("how_to_choose_master_image");
  
  groupBox_duplicateOptions.Text = GS("belmedex_addopt_tabPage1");
  label_radius.Text = GS("belmedex_addopt_label1") + " (" + GS("str_Recommend") + " 4)";
  checkBox9.Text = GS("belmedex_addopt_checkBox8") + " (" + GS("str_Recommend") + ")";
  toolTip1.SetToolTip(this.checkBox9, Instance.GS("belmedex_addopt_label11"));
  
  ///skip links for japanese:
  if (ML.strShortName.ToUpper() == "JP")
  {
   	toolStripMenuItem8.Visible = false;
	linkLabel6.Visible = false;
  }else{
  	toolStripMenuItem8.Visible = true;
	linkLabel6.Visible = true;
  	
  	}
  
  
  if (Instance.specialversion){
      pictureBox8.Visible = true;
  }
  else{
    pictureBox8.Visible = false;
  }
  /////
  if (Instance.boolincludeRejectedImages){
      checkBox_includeRejectedImages.Checked = true;
  }else{
      checkBox_includeRejectedImages.Checked = false;
  }
  
  // NumericUpDown throws if rad1 from the options file is outside its Minimum..Maximum. The same
  // applies to intMasterImageSizeInCells below.
  numericUpDown2.Value = Instance.rad1;
  
  checkBox2.Checked = false;
  checkBox2.Image = Resource._41;
  numericUpDown1.Value = intMasterImageSizeInCells;
  
  // The radius comes from the slider's designer value, not from the options file.
  radius = colorSlider_quality.Value;
  
  
  UpdateLabelWithSize();
  
  
  intSelectedTabPage = 1;
 UpdateSelectedTabPage();
 UpdateOverlayTypeLabels();
  
  // Resets the flag set before the overlay controls were filled in.
  boolIsOverlayParametersChanged = false;
  
  UpdateBSelectdZoomFont();


  dm_local = new DataModel_Local1(); 
  // Clears the image database before the folder list is filled, so the list is built against an
  // empty store.
  if (clearAllDbBeforeStart) Instance.dm_local.CleanAllImagesFromDB();
    
FillListOfFolders();


      // Starts queue processing only after the database object exists and the folders are listed.
      RunQueueFactory();

    // Runs only when the stored run count was 0. "welcome.jpg" is resolved against the process's
    // current directory, not the executable's folder.
    if ((isTheProgramRunTheFirstTime == true) && (System.IO.File.Exists("welcome.jpg")))
    {
      strImageName1 = System.IO.Path.GetFullPath("welcome.jpg");
      global_strLastOpenedSourceImage1 = strImageName1;      
    }
    
    SetChackedCellVariants();
    
    
    GetProrortionsForMasterImage();
    
    ChackPrevNext();
    
    button_RemoveCurrentFolder.Refresh();
    
    // The total counts both orientations of cell images, the 2x3 and the 3x2 ones.
    labelNumberOfSourceImages.Text = GS("str_Numberofsourceimages") + " = " + (string.Format("{0}", numberOfCellImages2x3+numberOfCellImages3x2));

    
    // Set only at the end of the constructor, after every control above is filled in.
    suorceWasLoadflag = 1;

    
    panel_preview.Refresh();
    button1.Enabled = true;
    button1.Refresh();
    
    groupBox1.Enabled = true;
    groupBox1.Refresh();
}
}
}
