/*
 * Builds the zoom tables that map a zoom factor to a ratio label or a step index, and runs the
 * indexing of image folders the user picks. A picked folder becomes a folder node, its supported
 * files go into a database queue, and that queue is loaded into stackForNewAddedFiles. On each
 * timer2 tick, up to four low-priority background threads are started; each pops one file, hashes
 * it, writes two cropped and scaled JPEG cells ("_h" and "_v") into a cache folder tree, and
 * inserts the original plus eight orientation variants of each cell into the database. The workers
 * and the UI thread share the stack, four per-slot running flags and bool_Is4ThreadsFinishFlag.
 * The last worker to finish raises that flag so the next tick refreshes the folder checklist,
 * whose checked items drive the count of selected originals and the id list of selected folders.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using System.Web;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Data;
using System.Linq;
using Microsoft.Win32;


namespace belmedex
{
////////////////////////////////////////////////////////////////////////////
public partial class MainForm : System.Windows.Forms.Form
{

//#################################################################
#region CONSTRUCTORS      

#region strukture for zoom

private void InitZoomValueStrings() 
{
  // ZoomValueStrings is filled in ascending order from 1:20 up to 15:1, and GetStringOfZoom
  // searches it for the nearest entry.
  ZoomValueStrings = new ArrayList();
  ZoomValueItem zvi = new ZoomValueItem();
 
  // Each value equals the ratio in its label: "1:20" is 0.05, "1:4" is 0.25 and "3:1" is 3.0.
  zvi.value = 0.0500;         zvi.name = "1:20"; ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/15;   zvi.name = "1:15"; ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/14;   zvi.name = "1:14"; ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/13;   zvi.name = "1:13"; ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/12;   zvi.name = "1:12"; ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/11;   zvi.name = "1:11"; ZoomValueStrings.Add(zvi);
  zvi.value = 0.10;           zvi.name = "1:10"; ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/9;    zvi.name = "1:9";  ZoomValueStrings.Add(zvi);
  zvi.value = 0.125;          zvi.name = "1:8";  ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/7;    zvi.name = "1:7";  ZoomValueStrings.Add(zvi);
  zvi.value = (double)1/6;    zvi.name = "1:6";  ZoomValueStrings.Add(zvi);
  zvi.value = 0.20;           zvi.name = "1:5";  ZoomValueStrings.Add(zvi);
  zvi.value = 0.25;           zvi.name = "1:4";  ZoomValueStrings.Add(zvi);
  zvi.value = 1.00/3;         zvi.name = "1:3";  ZoomValueStrings.Add(zvi);
  zvi.value = 0.50;           zvi.name = "1:2";  ZoomValueStrings.Add(zvi);
  zvi.value = 1.00;           zvi.name = "1:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 2.00;           zvi.name = "2:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 3.00;           zvi.name = "3:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 4.00;           zvi.name = "4:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 5.00;           zvi.name = "5:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 6.00;           zvi.name = "6:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 7.00;           zvi.name = "7:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 8.00;           zvi.name = "8:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 9.00;           zvi.name = "9:1";  ZoomValueStrings.Add(zvi);
  zvi.value = 10.00;          zvi.name = "10:1"; ZoomValueStrings.Add(zvi);
  zvi.value = 15.00;          zvi.name = "15:1"; ZoomValueStrings.Add(zvi);
}

/// <summary>
/// Linear nearest-match search over ZoomValueStrings. For 0.3 the distances to 0.25 and 1/3 are
/// 0.05 and 0.0333, so "1:3" is returned. Only a strictly smaller distance replaces the match, so a
/// tie keeps the earlier, smaller ratio. Because the start distance is 999, a value more than 999
/// away from every entry leaves index 0 and returns "1:20". The list must already be filled: with
/// an empty list, the final indexing at 0 throws.
/// </summary>
public string GetStringOfZoom(double currentvalue) 
{
  double less = 999.00;
  int finded_indx = 0;
  for (int i = 0; i < ZoomValueStrings.Count; i++) 
  {
    ZoomValueItem zm = new ZoomValueItem();
    zm = (ZoomValueItem)ZoomValueStrings[i];
    if (Math.Abs(zm.value - currentvalue) < less) 
    {
      less = Math.Abs(zm.value - currentvalue);
      finded_indx = i;
    }
  }
  return ((ZoomValueItem)ZoomValueStrings[finded_indx]).name;
}

/// <summary>
/// Builds a geometric series that starts at 0.05 and is multiplied by 1.1 each step while the value
/// is at most 16. That gives 61 values, 0.05, 0.055, 0.0605 and so on, with the last about 15.22
/// (0.05 × 1.1^60), so each zoom step is a 10% change.
/// </summary>
private void InitZoomValuesArray() 
{
  ZoomValuesArray = new ArrayList();
  double v = 0.05;
  double step = 1.1;
  int i = 0;
  while (v <= 16) 
  {
    ZoomValuesArray.Add(v);
    v *= step;
    i++;
  }
}

/// <summary>
/// Returns the index of the nearest step in ZoomValuesArray. For 1.0 the neighbours are about 0.960
/// (index 31) and 1.056 (index 32), so 31 is returned. Ties keep the lower index. A value more than
/// 99 away from every step, or an empty array, leaves the result at 0.
/// </summary>
public int GetIndexOfCurrentValueFROMZoomValuesArray(double currentvalue) 
{
  double less = 99.00;
  int finded_indx = 0;
  double value = 0;
  for (int i = 0; i < ZoomValuesArray.Count; i++) 
  {
    value = (double)ZoomValuesArray[i];
    if (Math.Abs(value - currentvalue) < less) 
    {
      less = Math.Abs(value - currentvalue);
      finded_indx = i;
    }
  }
  return finded_indx;
}

public ENUM_ZOOM_MODES GetCurrentZoomType() 
{
  return CurrentZoomType;
}

public void SetCurrentZoomType(ENUM_ZOOM_MODES zt) 
{
  CurrentZoomType = zt;
}

/// <summary>
/// Only stores the factor; nothing here redraws the image.
/// </summary>
public void SetZoomFactor(double zf) 
{
  doubleZoomFactor = zf;
}

public void ZoomImageToZoomFactor() 
{
}

public double GetZoomFactor() 
{
  return doubleZoomFactor;
}

/// <summary>
/// This handler and the next one set the two flags as a mutually exclusive pair, so after either
/// click exactly one of them is true.
/// </summary>
private void toolStripMenuItem_holdCtrltoNavigate_Click(object sender, EventArgs e) 
{
  boolIsCtrlToNavigate    = true;
  boolIsCtrlToZoom        = false;
}

private void toolStripMenuItem_holdCtrltozoom_Click(object sender, EventArgs e) 
{
  boolIsCtrlToNavigate    = false;
  boolIsCtrlToZoom        = true;
}
#endregion



#endregion
//#################################################################
#region COMMON OPERATIONS            

#region open index button

public void AddFolderWithCellImagesToIndex()
/*
The function is called if:
 #button3_Click
*/
{
  string folder = "";
  
  // The dialog opens at the last used images folder only while that folder still exists; any
  // exception from setting SelectedPath is ignored and the dialog opens at its default.
  if(Directory.Exists(global_LastOpenedImagesFolder))    
  try{ folderBrowserDialog1.SelectedPath = global_LastOpenedImagesFolder; }catch{}
    
  // Any dialog result other than OK leaves the folder list, the database and both remembered paths
  // unchanged.
  DialogResult dr = folderBrowserDialog1.ShowDialog();
  if (dr == DialogResult.OK) 
  {
   folder = folderBrowserDialog1.SelectedPath;    
    if(Directory.Exists(folder))
    try
    {
     // Both remembered paths take the new folder; the try covers only these two assignments.
     global_strLastSelectedFolder  = folder;              
     global_LastOpenedImagesFolder = folder;             
    }catch(Exception ex){MessageBox.Show("Error: Could not read file from disk. Original error2: " + ex.Message);}
  
    if(Directory.Exists(folder))
    {              
      // DirectoryInfo.Name gives the last path segment, so "D:\pics\set1" produces a node named
      // "set1".
      FolderNode fn = new FolderNode(folder, new DirectoryInfo(folder).Name??"", FolderNodeTypes.FOLDERNODE);
      
      // The parent id is fixed at 11 for every folder added here; it is stored on the node and
      // also passed to the data layer.
      int IdUpperFolders = 0;
        IdUpperFolders = 11;
      fn.IdUpperFolders = IdUpperFolders;
      // The node is passed by ref, and whatever node the data layer leaves in fn is the one whose
      // IdFolders tags the queued files in the next call. The node therefore has to be stored
      // before its files are queued.
      Instance.dm_local.AddNewGroupFolderNode(ref fn, IdUpperFolders);
      
      AddFolderWithImagesToDatabase(fn, folder);
      // Reloads the checklist so the newly stored folder shows up with its count.
      FillListOfFolders();
    }else  UserMessages.Message("The file is exist", "Wrong input parameter 2");
  }
    
}

private void button3_Click(object sender, EventArgs e)
{ AddFolderWithCellImagesToIndex(); }

/// <summary>
/// Rebuilds checkedListBox1 from the root folder nodes, giving each item the check state saved in
/// its node's isChecked. It returns without touching any control when Instance or dm_local is null.
/// If ReadRootFolderNodes returns null, the old items stay but button2 is still disabled.
/// </summary>
public void FillListOfFolders()
{
  if(((Instance == null)||(Instance.dm_local==null))) return;
  this.Folders =  Instance.dm_local.ReadRootFolderNodes();
  if(this.Folders!=null)
  {
    // The items are cleared first so that repeated refreshes do not duplicate folders.
    checkedListBox1.Items.Clear();
    for(int i= 0; i<this.Folders.Count; i++)
    {
      FolderNode f = (FolderNode)this.Folders[i];
      checkedListBox1.Items.Add(f, f.isChecked);
    }
    // The count and the navigation state are recomputed only after every item is back, because
    // ShowNumberOfSelectedOriginals reads the items of the list.
    this.ShowNumberOfSelectedOriginals();
    this.CheckPrevNext();
  }
  button2.Enabled = false; 
}
#endregion

private void checkedListBox1_Click(object sender, EventArgs e)
{
}

#region Processing New Files From Added Folders

//=============================================================================================================
public void RunQueueFactory()
/*
The function is called if:
 #AddFolderWithImagesToDatabase
*/
{
  // The queue is read back from the database rather than taken from the files just inserted, so
  // the stack receives every element the queue table returns at this moment.
  QueueElementsArrayList = Instance.dm_local.GetQueueElementsArrayList();
  // This replaces the whole stack. Elements already popped by running workers are not affected.
  PutArrayListWithNewFilesToStackFactory(QueueElementsArrayList);
  if(QueueElementsArrayList.Count > 0) 
  {
    // Status marker for pending work; each worker later overwrites it with the number of elements
    // still on the stack.
    this.int_forstatus_N_stackForNewAddedFiles = 1;
    this.CheckPrevNext();    
  }
  // Clearing the list after the push is harmless because the stack holds its own references to the
  // elements.
  QueueElementsArrayList.Clear();
}

//===================================================================================================================== 
public void AddFolderWithImagesToDatabase(FolderNode fn, string folderName)
/*
The function is called if:
 #AddFolderWithCellImagesToIndex
*/
{   
  ArrayList arrl = new ArrayList(); 
  arrl = GetAllFilesFromFolder(folderName, allSupportedExtensions, IsAddSubfolders);
  // Every supported file in the folder, and in its subfolders when IsAddSubfolders is set, goes
  // into the queue table under the folder's id before processing starts.
  Instance.dm_local.InsertIdFoldersAndFilesToQueue(arrl, fn.IdFolders);
  // Starts the processing chain right after queueing; the timer then picks the elements off the
  // stack.
  RunQueueFactory();
  arrl.Clear();
}

//==================================================================================================
public void ShowNumberOfSelectedOriginals ()
/*
The function is called if:
 #FillListOfFolders
 #checkedListBox1_ItemCheck_1
*/
{
  // The sum is rebuilt from all items on every call. With folders of 100, 40 and 25 images and the
  // first and third checked, the result is 125.
  intnumberOfSelectedOriginals=0;
  for(int i= 0; i < checkedListBox1.Items.Count; i++) 
  {
    FolderNode f = (FolderNode)checkedListBox1.Items[i];
    if(f.isChecked)
    {
      intnumberOfSelectedOriginals += f.NumberOfImages ;
    }
  }
  
  // The same text is copied to the status bar so both places always match.
  label_numberOfOriginals.Text      = GS("str_Numberofselectedcellimageoriginals") + ": " + intnumberOfSelectedOriginals.ToString();
  this.toolStripStatusLabel3.Text   = label_numberOfOriginals.Text;
  
  is2IsBaseMoreThen150Photos = false;
  // The limit is inclusive: exactly intMinNumberOfBaseImages selected originals already hides the note.
  if(intnumberOfSelectedOriginals >= intMinNumberOfBaseImages)
  {
    is2IsBaseMoreThen150Photos = true;
    label18.Visible = false;
    linkLabel3.Text = "";
  }
  else
  {
    label18.Visible = true;
    linkLabel3.Text = GS("str_Note_AboutDownloadingArchiveswithPhotos");
  }
  // Runs after the note label and link text are settled.
  updateinfo();
}

/// <summary>
/// Returns the checked folder ids as a parenthesised, comma-separated list between the fixed
/// sentinels -7 and -8. Checked ids 12 and 15 give "(-7, 12, 15, -8)", and with nothing checked the
/// result is "(-7, -8)", so the list is never empty.
/// </summary>
public string  GetIdsOfSelectedFolders()
{
  string ids = "(-7";
  for (int i=0; i<checkedListBox1.Items.Count; i++) 
  {
    FolderNode f = (FolderNode)checkedListBox1.Items[i];
    if (f.isChecked) 
    {
      ids += ", " + f.IdFolders.ToString();
    }
  }
  ids += ", -8" + ")";
  return ids;
}

//======================================================================================================
private void checkedListBox1_ItemCheck_1(object sender, ItemCheckEventArgs e)
{
  // ItemCheck fires before the item's check state changes, so the new state has to be taken from
  // e.NewValue and not from the list.
  FolderNode f = (FolderNode)checkedListBox1.Items[e.Index];
  // Any state other than Checked, Indeterminate included, is stored as unchecked.
  f.isChecked = false;
  if(e.NewValue == CheckState.Checked)
  {
    f.isChecked = true;
  }
  // The state is saved to the database before recounting so a later FillListOfFolders restores the
  // same checks.
  Instance.dm_local.UpdateFolderNodes_Checked(f); 
  ShowNumberOfSelectedOriginals();
  CheckPrevNext();
}

//=======================================================START=========================================================
#region TIMERS STUFF
//=============================================================================
public void PutArrayListWithNewFilesToStackFactory(ArrayList arraylistwithnewFiles)
{
  // The stack is replaced, not appended to. Elements are pushed in list order, so the last queued
  // file is the first one popped.
  stackForNewAddedFiles.Clear();
  
  for(int i=0; i < arraylistwithnewFiles.Count; i++)
  {
    stackForNewAddedFiles.Push((QueueElement)arraylistwithnewFiles[i]);
  }
  // Records the size at load time only; popping by the timer does not change this field.
  intCountOfStackForNewAddedFiles = stackForNewAddedFiles.Count;
}

//-------------------------------------------- START Timer2_NEW ----------------------------------------
//-------------------------------------------- START Timer2_NEW ----------------------------------------
//-------------------------------------------- START Timer2_NEW ----------------------------------------
//-------------------------------------------- START Timer2_NEW ----------------------------------------
//-------------------------------------------- START Timer2_NEW ----------------------------------------
private void timer2_Tick(object sender, EventArgs e)
{ 
  // checkBox2 is shown only while files are waiting on the stack and hidden once the stack is
  // empty; its visibility changes only on that transition.
  if(checkBox2.Visible)
  {
    if(stackForNewAddedFiles.Count == 0)
      { checkBox2.Visible = false; }
  }
  else{if(stackForNewAddedFiles.Count != 0) checkBox2.Visible = true;}

  // While checkBox2 is checked no new workers start, but workers already running finish their
  // current file.
  if(!checkBox2.Checked)
  {
    // Each slot starts at most one thread per tick, and each thread handles exactly one file, so
    // one tick starts at most four files. A slot becomes free again only when its worker clears
    // its running flag. Slide-show mode blocks all new starts.
    if((stackForNewAddedFiles.Count > 0)&&(!Instance.boolIsSlideShowMode)&&(!this.boolNewAddedFilesFactoryRunning_1))
    {
      int_forstatus_N_stackForNewAddedFiles = 1;
      // The flag is set on the UI thread before the thread starts, so the next tick cannot start a
      // second worker in the same slot.
      boolNewAddedFilesFactoryRunning_1 = true;
      this.thread_1 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_1));
      thread_1.IsBackground = true;
      // Background threads do not keep the process alive at exit, and the lowest priority leaves
      // the interface responsive while images are decoded.
      thread_1.Priority = ThreadPriority.Lowest;
      // The element is popped on the UI thread and handed to the worker as its start argument.
      thread_1.Start(stackForNewAddedFiles.Pop());
    }
    
    // The second slot needs at least two processors, and the third and fourth need at least four.
    // A three-core machine therefore runs two workers at a time.
    if((this.intProcessorCount>=2)&&(stackForNewAddedFiles.Count > 0)&&(!Instance.boolIsSlideShowMode)&&(!this.boolNewAddedFilesFactoryRunning_2))
    {
      int_forstatus_N_stackForNewAddedFiles = 1;
      boolNewAddedFilesFactoryRunning_2 = true;
      this.thread_2 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_2));
      thread_2.IsBackground = true;
      thread_2.Priority = ThreadPriority.Lowest;
      thread_2.Start(stackForNewAddedFiles.Pop());
    }
    
    if(this.intProcessorCount>=4)
    {
      if((stackForNewAddedFiles.Count > 0)&&(!Instance.boolIsSlideShowMode)&&(!this.boolNewAddedFilesFactoryRunning_3))
      {
        int_forstatus_N_stackForNewAddedFiles = 1;
        boolNewAddedFilesFactoryRunning_3 = true;
        this.thread_3 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_3));
        thread_3.IsBackground = true;
        thread_3.Priority = ThreadPriority.Lowest;
        thread_3.Start(stackForNewAddedFiles.Pop()); 
      }
      
      if((stackForNewAddedFiles.Count > 0)&&(!Instance.boolIsSlideShowMode)&&(!this.boolNewAddedFilesFactoryRunning_4))
      {
        int_forstatus_N_stackForNewAddedFiles = 1;
        boolNewAddedFilesFactoryRunning_4 = true;
        this.thread_4 = new Thread(new ParameterizedThreadStart(methodNewAddedFilesFactory_4));
        thread_4.IsBackground = true;
        thread_4.Priority = ThreadPriority.Lowest;
        thread_4.Start(stackForNewAddedFiles.Pop()); 
      }
    }
  }

  // Whichever worker found the stack empty with all four flags clear raised this flag. It is
  // cleared first, so the refresh runs once on the UI thread.
  if(this.bool_Is4ThreadsFinishFlag) 
  { 
    this.bool_Is4ThreadsFinishFlag = false;
    this.CheckPrevNext();
    // Reloading the folders refreshes the image counts that the finished workers changed in the
    // database.
    this.FillListOfFolders();
  }
}
//-------------------------------------------- END  Timer2_NEW ------------------------------------------
//-------------------------------------------- END  Timer2_NEW ------------------------------------------
//-------------------------------------------- END  Timer2_NEW ------------------------------------------
//-------------------------------------------- END  Timer2_NEW ------------------------------------------
//-------------------------------------------- END  Timer2_NEW ------------------------------------------
#endregion

public bool isThisMD5InOriginalsExistInDB(string strMD5)
{
  // The result is true only when the Originals table has a row with this MD5 and both the "_v" and
  // "_h" cache files exist with at least 10 bytes. A row with an 8-byte "_h" file, for example,
  // returns false, so the worker rebuilds the cache for that file.
  bool boolIsThisMD5InOriginalsExistInDB = false;
  // ReadCountOfRows counts the Originals rows whose MD5 column equals strMD5.
  if(Instance.dm_local.ReadCountOfRows("Originals","MD5",DbType.String, strMD5) > 0) boolIsThisMD5InOriginalsExistInDB = true;
  
  //checking for cash is corrupt
  if(System.IO.File.Exists(GetFullNameOfCashedFile(strMD5, "_v")))
  {
    System.IO.FileInfo fi = new System.IO.FileInfo(GetFullNameOfCashedFile(strMD5, "_v"));
    //Recognize MD5 in DB but img file is null
    if(fi.Length<10) boolIsThisMD5InOriginalsExistInDB = false;
  }
  else { boolIsThisMD5InOriginalsExistInDB = false; }
  
  // The "_h" check can only turn the result to false, never back to true.
  if(System.IO.File.Exists(GetFullNameOfCashedFile(strMD5, "_h")))
  {
    System.IO.FileInfo fi = new System.IO.FileInfo(GetFullNameOfCashedFile(strMD5, "_h"));
    //Recognize MD5 in DB but img file is null
    if(fi.Length<10) boolIsThisMD5InOriginalsExistInDB = false;
  }
  else { boolIsThisMD5InOriginalsExistInDB = false; }
  
return boolIsThisMD5InOriginalsExistInDB;
}

//===========================================================================
#region methodNewAddedFilesFactory_1
public void methodNewAddedFilesFactory_1(object objNewFileToAdd)
{
  // Handles one queue element on a worker thread: hash the file, build its cache cells unless it
  // is already indexed, insert the database rows, remove the element from the queue, then free
  // slot 1.
  QueueElement tempQE = (QueueElement)objNewFileToAdd;
  // This field is shared by all four workers, so it shows whichever file was started last.
  strForWaiterCurrentFileNameToAdd = tempQE.FullName;
  // A file that no longer exists is removed from the queue without any processing.
  if(File.Exists(tempQE.FullName))
  {
    string strCurMD5 = Instance.GetMD5FromFileName(tempQE.FullName);
    
    // When the hash comes back empty, the element is neither processed nor deleted, so it stays in
    // the database queue and is loaded again on the next RunQueueFactory.
    if(strCurMD5 != "")
    {
      // A file already indexed with both cache files intact goes straight to deletion from the
      // queue.
      if(!isThisMD5InOriginalsExistInDB(strCurMD5))
      {
        // This holds the negated result of AddFilesToCashedDirectory, so false means the cache
        // cells were written. The inserts run only in that case, and the value passed to
        // InsertNewFileToOriginals there is false.
        bool boolIsFilesScaled = (!AddFilesToCashedDirectory(tempQE, strCurMD5));
        if(!boolIsFilesScaled)
        {
          Instance.dm_local.InsertNewFileToOriginals(tempQE, strCurMD5, boolIsFilesScaled);
          // AddClonesToDbCARCI reads the cached "_h" and "_v" files back from disk, so it has to
          // run after the caching step.
          AddClonesToDbCARCI(tempQE, strCurMD5);
        }
      }
      //DELETE FROM Queue
      Instance.dm_local.DeleteFromQueue(tempQE);
    }
  }
  else
  {
    //DELETE FROM Queue
    Instance.dm_local.DeleteFromQueue(tempQE);
  }
  
  
  // The slot's flag is cleared before the completion test, so this worker's own flag does not
  // block the finish signal.
  boolNewAddedFilesFactoryRunning_1 = false;
  
  // The status shows the number of elements still waiting on the stack.
  int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
  // The finish flag is raised only when the stack is empty and none of the four slots is running;
  // timer2_Tick acts on it later.
  if((stackForNewAddedFiles.Count==0)&&(!boolNewAddedFilesFactoryRunning_1)&(!boolNewAddedFilesFactoryRunning_2)&(!boolNewAddedFilesFactoryRunning_3)&(!boolNewAddedFilesFactoryRunning_4))
  {
    this.bool_Is4ThreadsFinishFlag = true;
  }
    
}

#endregion      
//===========================================================================
#region methodNewAddedFilesFactory_2
public void methodNewAddedFilesFactory_2(object objNewFileToAdd)
{
  // Same steps as methodNewAddedFilesFactory_1; only slot 2's running flag is cleared at the end.
  QueueElement tempQE = (QueueElement)objNewFileToAdd;
  strForWaiterCurrentFileNameToAdd = tempQE.FullName;
  if(File.Exists(tempQE.FullName))
  {
    string strCurMD5 = Instance.GetMD5FromFileName(tempQE.FullName);
    
    if(strCurMD5 != "")
    {
      if(!isThisMD5InOriginalsExistInDB(strCurMD5))
      {
        bool boolIsFilesScaled = (!AddFilesToCashedDirectory(tempQE, strCurMD5));
        if(!boolIsFilesScaled)
        {
          Instance.dm_local.InsertNewFileToOriginals(tempQE, strCurMD5, boolIsFilesScaled);
          AddClonesToDbCARCI(tempQE, strCurMD5);
        }
      }
      //DELETE FROM Queue
      Instance.dm_local.DeleteFromQueue(tempQE);
    }
  }
  else
  {
    //DELETE FROM Queue
    Instance.dm_local.DeleteFromQueue(tempQE);
  }
  
  
  // Frees slot 2 so the next tick can start another worker there.
  boolNewAddedFilesFactoryRunning_2 = false;
  
  int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
  if((stackForNewAddedFiles.Count==0)&&(!boolNewAddedFilesFactoryRunning_1)&(!boolNewAddedFilesFactoryRunning_2)&(!boolNewAddedFilesFactoryRunning_3)&(!boolNewAddedFilesFactoryRunning_4))
  {
    this.bool_Is4ThreadsFinishFlag = true;
  }
    
}

#endregion   
//===========================================================================
#region methodNewAddedFilesFactory_3
public void methodNewAddedFilesFactory_3(object objNewFileToAdd)
{
  // Same steps as methodNewAddedFilesFactory_1; only slot 3's running flag is cleared at the end.
  QueueElement tempQE = (QueueElement)objNewFileToAdd;
  strForWaiterCurrentFileNameToAdd = tempQE.FullName;
  if(File.Exists(tempQE.FullName))
  {
    string strCurMD5 = Instance.GetMD5FromFileName(tempQE.FullName);
    
    if(strCurMD5 != "")
    {
      if(!isThisMD5InOriginalsExistInDB(strCurMD5))
      {
        bool boolIsFilesScaled = (!AddFilesToCashedDirectory(tempQE, strCurMD5));
        if(!boolIsFilesScaled)
        {
          Instance.dm_local.InsertNewFileToOriginals(tempQE, strCurMD5, boolIsFilesScaled);
          AddClonesToDbCARCI(tempQE, strCurMD5);
        }
      }
      //DELETE FROM Queue
      Instance.dm_local.DeleteFromQueue(tempQE);
    }
  }
  else
  {
    //DELETE FROM Queue
    Instance.dm_local.DeleteFromQueue(tempQE);
  }
  
  
  // Frees slot 3 so the next tick can start another worker there.
  boolNewAddedFilesFactoryRunning_3 = false;
  
  int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
  if((stackForNewAddedFiles.Count==0)&&(!boolNewAddedFilesFactoryRunning_1)&(!boolNewAddedFilesFactoryRunning_2)&(!boolNewAddedFilesFactoryRunning_3)&(!boolNewAddedFilesFactoryRunning_4))
  {
    this.bool_Is4ThreadsFinishFlag = true;
  }
    
}

#endregion      
//===========================================================================
#region methodNewAddedFilesFactory_4
public void methodNewAddedFilesFactory_4(object objNewFileToAdd)
{
  // Same steps as methodNewAddedFilesFactory_1; only slot 4's running flag is cleared at the end.
  QueueElement tempQE = (QueueElement)objNewFileToAdd;
  strForWaiterCurrentFileNameToAdd = tempQE.FullName;
  if(File.Exists(tempQE.FullName))
  {
    string strCurMD5 = Instance.GetMD5FromFileName(tempQE.FullName);
    
    if(strCurMD5 != "")
    {
      if(!isThisMD5InOriginalsExistInDB(strCurMD5))
      {
        bool boolIsFilesScaled = (!AddFilesToCashedDirectory(tempQE, strCurMD5));
        if(!boolIsFilesScaled)
        {
          Instance.dm_local.InsertNewFileToOriginals(tempQE, strCurMD5, boolIsFilesScaled);
          AddClonesToDbCARCI(tempQE, strCurMD5);
        }
      }
      //DELETE FROM Queue
      Instance.dm_local.DeleteFromQueue(tempQE);
    }
  }
  else
  {
    //DELETE FROM Queue
    Instance.dm_local.DeleteFromQueue(tempQE);
  }
  
  
  // Frees slot 4 so the next tick can start another worker there.
  boolNewAddedFilesFactoryRunning_4 = false;
  
  int_forstatus_N_stackForNewAddedFiles = stackForNewAddedFiles.Count;
  if((stackForNewAddedFiles.Count==0)&&(!boolNewAddedFilesFactoryRunning_1)&(!boolNewAddedFilesFactoryRunning_2)&(!boolNewAddedFilesFactoryRunning_3)&(!boolNewAddedFilesFactoryRunning_4))
  {
    this.bool_Is4ThreadsFinishFlag = true;
  }
    
}

#endregion      
//==================================================================================
public ArrayList AddToArrayListAllVariants(ArrayList arrayOfNewCarci, CARCIElement carci_)
{
  // Appends eight clones of carci_ in this order: unchanged, left, right, 180°, mirrored, mirrored
  // plus right, mirrored plus left, mirrored plus 180°. It adds to the list it is given and
  // returns that same list, so calling it for both "_h" and "_v" builds up to 16 elements in one
  // list. Each variant starts from its own fresh clone.
  CARCIElement curCarcio;
  
  curCarcio = carci_.CloneCARCIElement();
  arrayOfNewCarci.Add(curCarcio);
  
  curCarcio = carci_.CloneCARCIElement();
  curCarcio.Left();
  arrayOfNewCarci.Add(curCarcio);
      
  curCarcio = carci_.CloneCARCIElement();
  curCarcio.Reset();
  curCarcio.Right();
  arrayOfNewCarci.Add(curCarcio);
      
  curCarcio = carci_.CloneCARCIElement();
  curCarcio.Reset();
  curCarcio.Rotate180();
  arrayOfNewCarci.Add(curCarcio);
      
  curCarcio = carci_.CloneCARCIElement();
  curCarcio.Reset();
  curCarcio.Mirrorr();
  arrayOfNewCarci.Add(curCarcio);
      
  curCarcio = carci_.CloneCARCIElement();
  curCarcio.Reset();
  curCarcio.Mirrorr();
  curCarcio.Right();
  arrayOfNewCarci.Add(curCarcio);
      
  curCarcio = carci_.CloneCARCIElement();
  curCarcio.Reset();
  curCarcio.Mirrorr();
  curCarcio.Left();
  arrayOfNewCarci.Add(curCarcio);
      
  curCarcio = carci_.CloneCARCIElement();
  curCarcio.Reset();
  curCarcio.Mirrorr();
  curCarcio.Rotate180();
  arrayOfNewCarci.Add(curCarcio);
  
  return arrayOfNewCarci;
}

public void AddClonesToDbCARCI(QueueElement tempQE, string strCurMD5)
{
  // Builds the orientation variants of the cached "_h" and "_v" cells and inserts them with a
  // single database call. If neither cache file exists, the list stays empty and the insert is
  // still called with it.
  CARCIElement tempCarci;
  tempCarci = new CARCIElement();
  ArrayList newArray = new ArrayList();
  newArray.Clear();
  Bitmap bitmap = new Bitmap(1,1);
  bool boolIsExceptionInArray = false;
    
//-----------------------------------------------------------------------------
  if(System.IO.File.Exists(GetFullNameOfCashedFile(strCurMD5,"_h")))
  {
    try
    {
      // Copying the stream-loaded bitmap into a new Bitmap lets both using blocks close the file,
      // because a GDI+ bitmap created from a stream needs that stream for its whole lifetime.
      using(FileStream fs = File.OpenRead(GetFullNameOfCashedFile(strCurMD5,"_h")))
      using(Bitmap fromStream = new Bitmap(fs))
        bitmap = new Bitmap(fromStream);
      //CREATE and place tempCarce to DB
      tempCarci = new CARCIElement(bitmap, tempQE, strCurMD5);
      // The bitmap is disposed right after the CARCIElement is built, so the constructor has to
      // take everything it needs from it before this point.
      bitmap.Dispose();
      // The orientation is set on the base element before AddToArrayListAllVariants clones it.
      tempCarci.OrientationOrig = ENUM_ORIENTATION.Horizontal;
      newArray = AddToArrayListAllVariants(newArray, tempCarci);
    }
    catch
    {
      boolIsExceptionInArray = true;
    }
  }
  //_v
  if(System.IO.File.Exists(GetFullNameOfCashedFile(strCurMD5,"_v")))
  {
    try
    {
      using(FileStream fs = File.OpenRead(GetFullNameOfCashedFile(strCurMD5,"_v")))
      using(Bitmap fromStream = new Bitmap(fs))
        bitmap = new Bitmap(fromStream);
      //CREATE and place tempCarce to DB
      tempCarci = new CARCIElement(bitmap, tempQE, strCurMD5);
      bitmap.Dispose();
      tempCarci.OrientationOrig = ENUM_ORIENTATION.Vertical;
      newArray = AddToArrayListAllVariants(newArray, tempCarci);
    }
    catch
    {
      boolIsExceptionInArray = true;
    }
  }
  // An exception while loading either cell cancels the whole insert, so none of that file's
  // variants reach the database.
  if(!boolIsExceptionInArray) 
  {
    Instance.dm_local.InsertNewCARCIToDB(newArray);
  }
      
}

  /// <summary>
  /// Writes the two cropped cache cells for one source image and returns true when it reaches the
  /// end. It returns false when the file is missing or cannot be decoded, or when its short side is
  /// below intMinSize. On the wide-image path it also returns false when a saved cell is missing or
  /// smaller than 10 bytes; the tall-image path returns true after saving both cells.
  /// </summary>
  public bool AddFilesToCashedDirectory(QueueElement tempQE, string strCurMD5)
  {
    if(System.IO.File.Exists(tempQE.FullName))
    {
      string s, ext, dir;
      s   = Path.GetFileNameWithoutExtension(tempQE.FullName)    ?? "";
      ext = Path.GetExtension(tempQE.FullName)??"";
      dir = Path.GetDirectoryName(tempQE.FullName)?? ""; 
      
      Image clone=null;
      Image decodedImage = GetImageFromFileName2(tempQE.FullName, ext);
      // clone is the same object as decodedImage, so the Dispose at the end releases the decoded
      // source.
      clone=decodedImage;
      // A null decode returns before anything is drawn, so no cache file is written.
      if(decodedImage == null) return(false);
      // If intMinSize were 300, a 1000x250 image would be rejected because its short side is 250.
      if(Math.Min(decodedImage.Width,decodedImage.Height) < intMinSize) { decodedImage.Dispose(); return false; }
      // The preview is optional and reads the same decoded image before any cropping.
      if(bool_ShowPreviewThumbnail)
      {
        SetPictureBoxText(pictureBox1, GetResizedImage_EasyMethod(decodedImage,pictureBox1.Width, pictureBox1.Height, ENUM_SPEED_MODES.BESTQUALITYANDSLOW));
      }
          
      
      RectangleF UseRect;
      
      int X_Pos_Left   = 0;
      int X_Pos_Right  = 0;
      
      int Y_Pos_Top      = 0;
      int Y_Pos_Bottom   = 0;

      // proportion is the short-to-long ratio of a cell and proportionRev its inverse; for 4:3
      // cells they are 0.75 and about 1.333.
      double proportion = ((double)cellImageShortSide/cellImageLongSide);
      double proportionRev = ((double)cellImageLongSide/cellImageShortSide);
      Bitmap currentNewCashedBitmap;
//======================================
      int localWidthOrig2  = decodedImage.Width;
      int localHeightOrig2 = decodedImage.Height;
      
      // Two centred crops are taken from each source. One has the landscape ratio cellImageLongSide:cellImageShortSide and is
      // saved as "_h", the other has the portrait ratio cellImageShortSide:cellImageLongSide and is saved as "_v". Wide or square
      // images do "_h" first; tall images do "_v" first.
      if(localWidthOrig2>=localHeightOrig2)         
      {
        //============ cellImageLongSide =========================
        double dtemp = (double)localHeightOrig2/localWidthOrig2;
        // Example with cellImageLongSide:cellImageShortSide = 4:3, so proportion = 0.75, and a 1000x500 image. dtemp is 0.5,
        // which is below 0.75, so the full height is kept and the width becomes 500*4/3 ≈ 667. X
        // runs from (int)(500-333.3)=166 to 833. The integer division of the width drops half a
        // pixel on odd widths.
        if(dtemp < proportion)
        {
          Y_Pos_Top      = 0;
          Y_Pos_Bottom   = localHeightOrig2;

          X_Pos_Left   = (int)(localWidthOrig2/2  - (localHeightOrig2*proportionRev)/2);
          X_Pos_Right  = (int)(localWidthOrig2/2  + (localHeightOrig2*proportionRev)/2);
        }else{
          // When the image is less elongated than the cell, the full width is kept and the height
          // is cut. For a 1000x800 image, dtemp 0.8 is not below 0.75, so the height becomes 750
          // and Y runs from 25 to 775.
          X_Pos_Left     = 0;
          X_Pos_Right    = localWidthOrig2;

          Y_Pos_Top      = (int)(localHeightOrig2/2  - (localWidthOrig2*proportion)/2);
          Y_Pos_Bottom   = (int)(localHeightOrig2/2  + (localWidthOrig2*proportion)/2);
        }
        // UseRect is the crop in source coordinates, and the new bitmap has exactly the crop's
        // size.
        UseRect=new RectangleF(X_Pos_Left, Y_Pos_Top, (X_Pos_Right- X_Pos_Left), (Y_Pos_Bottom - Y_Pos_Top));        
        currentNewCashedBitmap = new Bitmap((int)UseRect.Width, (int)UseRect.Height);
        Graphics g = Graphics.FromImage(currentNewCashedBitmap);
        RectangleF localUseRect=new RectangleF(0,0,UseRect.Width, UseRect.Height);
        if(clone != null)
        {
          // Copies the UseRect region of the source onto the whole new bitmap at one-to-one scale,
          // with coordinates in the unit held by units.
          g.DrawImage(clone, localUseRect, UseRect, units);			
        }
        // "_h" is resized with (cellImageLongSide, cellImageShortSide), and "_v" further down with (cellImageShortSide, cellImageLongSide).
        currentNewCashedBitmap = (Bitmap) GetResizedImageFromEnotherImage(currentNewCashedBitmap, cellImageLongSide, cellImageShortSide, ZoomMethods.BestSlow) ;
        // SavePik writes nothing if the cache file already exists, so an existing cell is kept.
        SavePik(currentNewCashedBitmap, strCurMD5, "_h");
                
        currentNewCashedBitmap.Dispose();
        g.Dispose();
				
        // The cell is checked on disk because SavePik hides its own failures; a missing or tiny
        // file fails the whole image.
        if(System.IO.File.Exists(GetFullNameOfCashedFile(strCurMD5,"_h")))
        {
          FileInfo f =new FileInfo(GetFullNameOfCashedFile(strCurMD5,"_h"));
          if(f.Length<10)
          {
            clone.Dispose();
            return false;
          }
        }else { clone.Dispose(); return false; }
				
        // For a wide image dtemp is at most 1, which is below proportionRev whenever cells are
        // longer than they are short, so the portrait crop keeps the full height. For 1000x500
        // with 4:3 cells the width becomes 375 and X runs from 312 to 687.
        if(cellImageShortSide>=cellImageLongSide)
        {
          if(dtemp < proportionRev)
          {
            Y_Pos_Top      = 0;
            Y_Pos_Bottom   = localHeightOrig2;

            X_Pos_Left     = (int)(localWidthOrig2/2  - (localHeightOrig2*proportion)/2);
            X_Pos_Right    = (int)(localWidthOrig2/2  + (localHeightOrig2*proportion)/2);
          }else{
            X_Pos_Left     = 0;
            X_Pos_Right    = localWidthOrig2;

            Y_Pos_Top      = (int)(localHeightOrig2/2  - (localWidthOrig2*proportionRev)/2);
            Y_Pos_Bottom   = (int)(localHeightOrig2/2  + (localWidthOrig2*proportionRev)/2);
          }				
        }else{
          if(dtemp < proportionRev)
          {
            Y_Pos_Top      = 0;
            Y_Pos_Bottom   = localHeightOrig2;

            X_Pos_Left     = (int)(localWidthOrig2/2  - (localHeightOrig2*proportion)/2);
            X_Pos_Right    = (int)(localWidthOrig2/2  + (localHeightOrig2*proportion)/2);
          }else{
            X_Pos_Left     = 0;
            X_Pos_Right    = localWidthOrig2;

            Y_Pos_Top      = (int)(localHeightOrig2/2  - (localWidthOrig2*proportionRev)/2);
            Y_Pos_Bottom   = (int)(localHeightOrig2/2  + (localWidthOrig2*proportionRev)/2);
          }
        }
        
//------------------------------------------------------------------------------
        UseRect=new RectangleF(X_Pos_Left, Y_Pos_Top, (X_Pos_Right- X_Pos_Left), (Y_Pos_Bottom - Y_Pos_Top));        
        // The second crop reuses the same decoded source; only the rectangle and the target size
        // differ.
        currentNewCashedBitmap = new Bitmap((int)UseRect.Width, (int)UseRect.Height);
        Graphics g2 = Graphics.FromImage(currentNewCashedBitmap);
        localUseRect=new RectangleF(0,0,UseRect.Width, UseRect.Height);
        if(clone != null)
        {
          g2.DrawImage(clone, localUseRect, UseRect, units);			
        }
        // The portrait crop is scaled to cellImageShortSide wide by cellImageLongSide high.
        currentNewCashedBitmap = (Bitmap) GetResizedImageFromEnotherImage(currentNewCashedBitmap, cellImageShortSide, cellImageLongSide, ZoomMethods.BestSlow) ;
        SavePik(currentNewCashedBitmap, strCurMD5, "_v");
        
        currentNewCashedBitmap.Dispose();
        g2.Dispose();
        
        // The same 10-byte rule as for "_h" applies, matching the test in
        // isThisMD5InOriginalsExistInDB.
        if(System.IO.File.Exists(GetFullNameOfCashedFile(strCurMD5,"_v")))
        {
          FileInfo f =new FileInfo(GetFullNameOfCashedFile(strCurMD5,"_v"));
          if(f.Length<10)
          {
            clone.Dispose();
            return false;
          }
        }else { clone.Dispose(); return false; }				
          
      }else{
//========================= 2 ==============================
      double dtemp = (double)localHeightOrig2/localWidthOrig2;
      // Tall image example with cellImageLongSide:cellImageShortSide = 4:3 and a 500x1000 image. dtemp 2.0 is above 1.333, so the
      // full width is kept and the height becomes 500*4/3 ≈ 667. Y runs from 166 to 833.
      if(dtemp > proportionRev)
      {
        X_Pos_Left     = 0;
        X_Pos_Right    = localWidthOrig2;

        Y_Pos_Top      = (int)(localHeightOrig2/2 - (localWidthOrig2*proportionRev)/2);
        Y_Pos_Bottom   = (int)(localHeightOrig2/2  + (localWidthOrig2*proportionRev)/2);          
      }else{
        Y_Pos_Top      = 0;
        Y_Pos_Bottom   = localHeightOrig2;

        X_Pos_Left     = (int)(localWidthOrig2/2  - (localHeightOrig2*proportion)/2);
        X_Pos_Right    = (int)(localWidthOrig2/2  + (localHeightOrig2*proportion)/2);
      }      
      
      UseRect=new RectangleF(X_Pos_Left, Y_Pos_Top, (X_Pos_Right- X_Pos_Left), (Y_Pos_Bottom - Y_Pos_Top));        
      currentNewCashedBitmap = new Bitmap((int)UseRect.Width, (int)UseRect.Height);
      Graphics g = Graphics.FromImage(currentNewCashedBitmap);
      RectangleF localUseRect=new RectangleF(0,0,UseRect.Width, UseRect.Height);
      if(clone != null)
      {
        g.DrawImage(clone, localUseRect, UseRect, units);			
      }
      currentNewCashedBitmap = (Bitmap) GetResizedImageFromEnotherImage(currentNewCashedBitmap, cellImageShortSide, cellImageLongSide, ZoomMethods.BestSlow) ;      
      // On this path "_v" is saved first and "_h" second; the saved files are not checked here.
      SavePik(currentNewCashedBitmap, strCurMD5, "_v");
                
      currentNewCashedBitmap.Dispose();
      g.Dispose();

      // With cellImageShortSide <= cellImageLongSide the landscape crop keeps the full width. For the 500x1000 example the height
      // becomes 500*0.75 = 375, and Y runs from 312 to 687.
      if(cellImageShortSide<= cellImageLongSide)
      {
        if(dtemp < proportionRev)
        {
          X_Pos_Left     = 0;
          X_Pos_Right    = localWidthOrig2;

          Y_Pos_Top      = (int)(localHeightOrig2/2  - (localWidthOrig2*proportion)/2);
          Y_Pos_Bottom   = (int)(localHeightOrig2/2  + (localWidthOrig2*proportion)/2);
        }else{
          X_Pos_Left     = 0;
          X_Pos_Right    = localWidthOrig2;
          
          Y_Pos_Top      = (int)(localHeightOrig2/2  - (localWidthOrig2*proportion)/2);
          Y_Pos_Bottom   = (int)(localHeightOrig2/2  + (localWidthOrig2*proportion)/2);
        }
      }else{
        if(dtemp < proportionRev)
        {
          X_Pos_Left     = 0;
          X_Pos_Right    = localWidthOrig2;

          Y_Pos_Top      = (int)(localHeightOrig2/2  - (localWidthOrig2*proportion)/2);
          Y_Pos_Bottom   = (int)(localHeightOrig2/2  + (localWidthOrig2*proportion)/2);
        }else{
          Y_Pos_Top      = 0;
          Y_Pos_Bottom   = localHeightOrig2;
          
          X_Pos_Left     = (int)(localWidthOrig2/2  - (localHeightOrig2*proportionRev)/2);
          X_Pos_Right    = (int)(localWidthOrig2/2  + (localHeightOrig2*proportionRev)/2);
        }
      }
//------------------------------------------------------------------------------
           
      UseRect=new RectangleF(X_Pos_Left, Y_Pos_Top, (X_Pos_Right- X_Pos_Left), (Y_Pos_Bottom - Y_Pos_Top));        
      currentNewCashedBitmap = new Bitmap((int)UseRect.Width, (int)UseRect.Height);
      Graphics g2 = Graphics.FromImage(currentNewCashedBitmap);
      localUseRect=new RectangleF(0,0,UseRect.Width, UseRect.Height);
      if(clone != null)
      {
        g2.DrawImage(clone, localUseRect, UseRect, units);			
      }
      currentNewCashedBitmap = (Bitmap) GetResizedImageFromEnotherImage(currentNewCashedBitmap, cellImageLongSide, cellImageShortSide, ZoomMethods.BestSlow) ;
      SavePik(currentNewCashedBitmap, strCurMD5, "_h");
                
      currentNewCashedBitmap.Dispose();
      g2.Dispose();
      }
//=================================      
      
      clone.Dispose();
//==========
      return true;
    }
    // Reached only when the source file is missing.
    return false;
  }

//=============================================================================
public void SavePik(Image img, string strMD5, string postfix)
{
  // A null image writes nothing. Otherwise the image is cloned and the clone is saved as a JPEG at
  // long_Save_CashQuality to a "_temp" file, which is then renamed to the final name. The final
  // name therefore appears only after the write has finished, which is what the 10-byte checks
  // look for. An existing file is never overwritten, and every exception is swallowed, so callers
  // must check the file afterwards.
  if(img != null)
  {
    ImageCodecInfo imgNfo;
    System.Drawing.Imaging.Encoder enc = System.Drawing.Imaging.Encoder.Quality;
    // One encoder parameter is enough because only the JPEG quality is set.
    EncoderParameters parms = new EncoderParameters(1);

//===================================================================================
    string path = "";
    path = GetFullNameOfCashedFile(strMD5, postfix);
    try
    {
      if(!System.IO.File.Exists(path))
      {
        imgNfo = GetEncoder(System.Drawing.Imaging.ImageFormat.Jpeg);
        long quality = Instance.long_Save_CashQuality;
        parms.Param[0]=new EncoderParameter(enc, quality);
        
  Image imageCopy = (Image)img.Clone();
  
  try
  {
    using (FileStream fs = File.Create(path+"_temp"))
    {
      imageCopy.Save(fs, imgNfo, parms);
    }
    File.Move(path+"_temp", path);
  }
  catch{}
  imageCopy.Dispose();
      }
}catch{}
    }  
}

//-----------------------------------------------------------------------------
public ImageCodecInfo GetEncoder(System.Drawing.Imaging.ImageFormat format)
{
  // Searches the installed decoder list for a codec whose FormatID equals the format's Guid. It
  // returns null when none matches, and a null codec then makes the save in SavePik throw into its
  // catch.
  foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
  {
    if (codec.FormatID == format.Guid)
    {
      return codec;
    }
  }
  return null;
}

public string GetFullNameOfCashedFile(string strMD5, string postfix) 
{
  // The first two characters of the hash name the subfolder, so hash "3fa9…" with postfix "_h"
  // maps to <pictures>\index\3f\3fa9…_h.jp_. A hash shorter than two characters makes Substring
  // throw.
  string st_temp_two    = strMD5.Substring(0,2);
  string strDirToStoreCASH = GetCurrentMyPicturesFolder() + "\\index\\" + st_temp_two;
  try
  {
    // The subfolder is created as a side effect of every call, existence checks included, and
    // errors from creating it are ignored.
    if(!Directory.Exists(strDirToStoreCASH))
      Directory.CreateDirectory(strDirToStoreCASH);
  }catch(Exception){}
  
  return GetCurrentMyPicturesFolder() + "\\index\\" + st_temp_two + "\\" + strMD5 + postfix + ".jp_";

}

//====================================================================

#endregion

#endregion

}
}
