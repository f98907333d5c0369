/*
 * Declares part of MainForm that holds the form's settings and shared state as fields with initial
 * values; it has no methods, so each value here is only a starting point that other parts of the
 * partial class may read or change.
 */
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



namespace belmedex
{
public partial class MainForm : System.Windows.Forms.Form
{

  /// <summary>
  /// Verbatim string, so the backslash is kept literally and the starting value is the root of
  /// drive C.
  /// </summary>
  public string global_strLastOpenedSourceImage1 = @"C:\";
  
  //++++++++++++++++++++++++++++

  // is crop vertical and horizontal photos to square or not
  // values -- true/false
  // default = true
  public bool global_boolCropVerticalAndHorizontalImages = true;







  
  
  //#################################


  //###################################




  public string specialpurchasestring = "http://www.evlalin.example/special_50.php";
  
  //----------------------------------

  public bool specialversion_sos = true;  
  
  public bool bool_donotcroplandscapeportrait = true;  

  

  public bool bool_IsSaveButtonAnableAllTheTime = true;  
  
  
  public int int_sizeOfPreviews = 70;

  public bool isDeleteDubles = true;
  
  
  //---------------------------------
  
  
  public int intAutoUpdateWeek = -2;	



  
  


  public string global_strSpecialVersion = "";


//---------------------------------
//   MY VARIABLES THAT THIS PROGRAM USES
//---------------------------------



  
  //---------------------------------

  
  


  



    
  
  

  
  
  
  


  
  
  //++++++++++++++++++++++++++++++


  //##############################

  





  public Image MainImage_large = new System.Drawing.Bitmap(1, 1);
  /// <summary>
  /// Like MainImage_large above, this starts as a 1x1 bitmap rather than null, so code that reads
  /// it before a real image is assigned still gets a valid Image.
  /// </summary>
  public Image MainImage_small = new System.Drawing.Bitmap(1, 1);
  /// <summary>
  /// Both start at 1 to match the 1x1 placeholder bitmap; as plain int fields they do not change on
  /// their own when MainImage_small is replaced.
  /// </summary>
  public int MainImage_small_width = 1,MainImage_small_height=1;





  public int rad1 = 4;
  
  
  
  
  
  

  
  //--------------------------------
  





  
  public bool isWaitAreasInclude = true;
  
  public int intTypeOfAreasIncluded = -1;
  


  /// <summary>
  /// Has no access modifier, so it is private to MainForm, unlike most fields here.
  /// </summary>
  int indexOfOutputZoomedImage_old = -6;


    





  //-----------------
    




  
  bool isUpdated = true;



  public bool boolHighQualityPreview = true;


  
  public bool boolShowGridInSourcePreview = true;
   
    public int int_MemoryCashSize = 40; 
    
   public bool bool_flag_IsToUpdateLabelsColorOverlay = true;
   
}
}
