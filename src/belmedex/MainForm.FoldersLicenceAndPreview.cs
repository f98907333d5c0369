using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace belmedex
{
	//==============================================================================
	//															ф	о	р	м	а	
	//==============================================================================
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Главная Функция, которая создает начальную конфигурацию
		/// </summary>
		/// 
		public void testConfigurationFolders_FirstStart()
		{
			try 
			{
				// Folders are created before the copies below because File.Copy does not create
				// missing directories. Failures here are swallowed, and the copy then throws
				// instead.
				if (!Directory.Exists(GetCurrentMyPicturesFolder_MyPictures() + "\\database"))
				{
					Directory.CreateDirectory(GetCurrentMyPicturesFolder_MyPictures() + "\\database");
				}
			}
			catch (Exception)
			{
			}
			//create folder in My Pictures (in order to create this we use the code below)
			try 
			{
				if (!Directory.Exists(GetCurrentApplicationDataFolder_MyPictures()))
				{
					Directory.CreateDirectory(GetCurrentApplicationDataFolder_MyPictures());
				}
			}
			catch (Exception)
			{
			}
			//second, we must copy files to the directory

			// Файл maindb.db - копируем файл maindb0.db из папки программы
			if (!File.Exists(GetCurrentMyPicturesFolder_MyPictures() + "\\database\\maindb.db"))
			{
				// Copies are unguarded, so a missing source in the program folder throws to the
				// caller. Existing user files are never overwritten.
				File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\maindb0.db", GetCurrentMyPicturesFolder_MyPictures() + "\\database\\maindb.db");

			}
			// Файл Options.ini - копируем файл Options.ini из папки программы
			if (!File.Exists(GetCurrentApplicationDataFolder_MyPictures() + "\\Options.ini"))
			{
				File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\Options.ini", GetCurrentApplicationDataFolder_MyPictures() + "\\Options.ini");
			}
			// Файл InitParams.ini - копируем файл InitParams.ini из папки программы
			if (!File.Exists(GetCurrentApplicationDataFolder_MyPictures() + "\\InitParams.ini"))
			{
				File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitParams.ini", GetCurrentApplicationDataFolder_MyPictures() + "\\InitParams.ini");
			}
		}
		/// <summary>
		/// тестирует конфигурационные фолдеры
		/// </summary>
		public void testConfigurationFolders()
		{
			//create folder in My Pictures (in order to create this we use the code below
			try 
			{
				// The database folder follows the selected base folder, while the ini files below
				// always go to the My Pictures params folder.
				if (!Directory.Exists(GetCurrentMyPicturesFolder() + "\\database"))
				{
					Directory.CreateDirectory(GetCurrentMyPicturesFolder() + "\\database");
				}
			}
			catch (Exception)
			{
			}
			//create folder in My Pictures or another place (in order to create this we use the code below
			try 
			{
				if (!Directory.Exists(GetCurrentApplicationDataFolder()))
				{
					Directory.CreateDirectory(GetCurrentApplicationDataFolder());
				}
			}
			catch (Exception)
			{
			}
			//second, we must copy files to the directory

			// Файл maindb.db - копируем файл maindb0.db из папки программы
			if (!File.Exists(GetCurrentMyPicturesFolder() + "\\database\\maindb.db"))
			{
				File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\maindb0.db", GetCurrentMyPicturesFolder() + "\\database\\maindb.db");

			}
			// Файл Options.ini - копируем файл Options.ini из папки программы
			if (!File.Exists(GetCurrentApplicationDataFolder_MyPictures() + "\\Options.ini"))
			{
				File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\Options.ini", GetCurrentApplicationDataFolder_MyPictures() + "\\Options.ini");
			}
			// Файл InitParams.ini - копируем файл InitParams.ini из папки программы
			if (!File.Exists(GetCurrentApplicationDataFolder_MyPictures() + "\\InitParams.ini"))
			{
				File.Copy(strCurrentDirectoryOfEXELocation2 + "\\InitParams.ini", GetCurrentApplicationDataFolder_MyPictures() + "\\InitParams.ini");
			}
		}

		/// <summary>
		/// In order to show registration in another form
		/// </summary>
		public void SetUserInterfaceToRegister()
		{
			// The notice and the purchase link are shown only when unregistered, and saving is
			// enabled only when registered.
			label17.Visible = !Instance.boolIsProgramRegistered;
			linkLabel1.Visible = !Instance.boolIsProgramRegistered;
			bSave.Enabled = Instance.boolIsProgramRegistered;
			
			SetCaptionOfMainWindow("");
		}
		/// <summary>
		/// Changes text at the caption of main window
		/// </summary>
		/// <param name="additionalString"></param>
		public void SetCaptionOfMainWindow(string additionalString)
		{
			System.Reflection.Assembly assem = this.GetType().Assembly;

			// Copyright
			object[] objCopyrightName = assem.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
			// Indexing [0] throws if the assembly has no AssemblyCompany attribute. The same
			// applies to AssemblyProduct below.
			string strCopyright = ((System.Reflection.AssemblyCompanyAttribute)objCopyrightName[0]).Company;
			// Собственно название программы
			object[] programName = assem.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
			string strVersionName = ((System.Reflection.AssemblyProductAttribute)programName[0]).Product;
			// Выводим в название окна
			if (boolIsProgramRegistered == false)
			{//if program is not registered one yet
				// With an empty additionalString the caption starts with a space.
				SetFormText(this, additionalString + " " + strVersionName + "  " + GS("mdUnregisteredversion"));

			}
			else
			{
				SetFormText(this, additionalString + " " + strVersionName);
			}
		}

		/// <summary>
		/// trial days info
		/// </summary>
		public void GetTrialInformationAboutTrialLimitations()
		{
			_fpreset();
			
			regprogforgiveawayoftheday();
			
			// Trial days are read before the registration check and whatever its outcome.
			GetTrialDaysFunction_(ref intTrialDaysTotal, ref intTrialDaysLeft);
			//Количество оставшихся дней использования программы (для trial и Ad версий)
			//1) boolIsProgramRegistered - переменная: зарегистрирована ли программа

			int resultNMustWBereg =  Instance.IsRegisteredFunction_();
			// Only a result of exactly 1 counts as registered. Any other value, including error
			// codes, is treated as unregistered.
			if (resultNMustWBereg == 1)
			{
				boolIsProgramRegistered = true;
			}
			else 
			{ 
				boolIsProgramRegistered = false;
			}
		}

		/// <summary>
		/// Folders - This folder contains all user-information, which is not shared; additionally user can't see it by myself
		/// this is a separate folder for this user
		/// </summary>
		public string GetCurrentApplicationDataFolder_MyPictures()
		{
			return System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Evlalin Photo Mosaic Wizard\\params";
		}


		public string GetCurrentMyPicturesFolder_MyPictures()
		{
			return System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Evlalin Photo Mosaic Wizard";
		}

		/// <summary>
		/// Gets current app data folder
		/// </summary>
		/// <returns></returns>
		public string GetCurrentApplicationDataFolder()
		{
			if (IsBaseFolderSelectedByDefault)
			{
				return System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Evlalin Photo Mosaic Wizard\\params";
			}
			else
			{
				// strBaseFolderOther is used as given, with no check that it exists.
				return strBaseFolderOther + "\\params";
			}
		}

		/// <summary>
		/// Gets current My Pictures folder
		/// </summary>
		/// <returns></returns>
		public string GetCurrentMyPicturesFolder()
		{
			if (IsBaseFolderSelectedByDefault)
			{
				return System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "\\Evlalin Photo Mosaic Wizard";
			}
			else
			{
				return strBaseFolderOther;
			}
		}

		public string GetCurrentRegisteredUser()
		{
			string RegistrationName = "", RegistrationKEY = "";
			// When unregistered, the registration store is not queried and an empty string is
			// returned.
			if (boolIsProgramRegistered == true)
			{
				GetRegistrationInformationFunction_(ref RegistrationKEY, ref RegistrationName);
				
			}
			return RegistrationName;
		}

		public string GetCurrentRegisteredKey()
		{
			string RegistrationName = "", RegistrationKEY = "";
			// When unregistered, the registration store is not queried and an empty string is
			// returned.
			if (boolIsProgramRegistered == true)
			{
				GetRegistrationInformationFunction_(ref RegistrationKEY, ref RegistrationName);
				
			}
			return RegistrationKEY;

		}

		/// <summary>
		/// Путь к странице партнерского сайта для покупки
		/// </summary>
		/// <returns></returns>
		public string GetPurchaseURLString()
		{
			if (isForRegNow == true)
			{//means we must use affilate links
				string strRegNewAffilateURL = GetRegNewAffilateURL();
				
				// An empty affiliate result falls back to the default purchase page passed through
				// GetSubStringForAffilates.
				if (strRegNewAffilateURL == null ||
					strRegNewAffilateURL == "")
				{
					return GetSubStringForAffilates("http://www.evlalin." + GS("com") + "/EvlalinPhotoMosaicWizard/purchase.php");
				}
				else
				{
					return strRegNewAffilateURL;
				}

			}
			else
			{
				return "http://www.evlalin." + GS("com") + "/EvlalinPhotoMosaicWizard/purchase.php";
			}
		}

		/// <summary>
		/// Запускает систему покупки
		/// </summary>
		public void Purchase()
		{
			try
			{
				// If no handler can open the address, the exception is swallowed and the user sees
				// nothing.
				System.Diagnostics.Process.Start(GetPurchaseURLString());
			}
			catch
			{}
		}
		/// <summary>
		/// Возвращает партнерский адрес для покупки
		/// </summary>
		/// <returns></returns>
		public string GetRegNewAffilateURL()
		{
			string strResultNewURL = regGetBuyURL(this.strPublishername, this.strApplicationname, "0");
			
			// Null is normalised to an empty string so callers can compare against "".
			if (strResultNewURL == null)
			{
				strResultNewURL = "";
			}
			

			return strResultNewURL;
		}
		
		public void Activate()
		{
		}
		
		public void initImage()
		{
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0,0, MainImage.Width, MainImage.Height);

			//resize to original size (just for a work reason)
			im = ((Bitmap)MainImage).Clone(rect, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

			// imgWorkedImage must be set before UpdateCurrentWorkedImage, which only displays it.
			imgWorkedImage = Instance.GetResizedImage_EasyMethod(im,drawingBoard1.Width, drawingBoard1.Height, ENUM_SPEED_MODES.BESTQUALITYANDSLOW);
			
			UpdateCurrentWorkedImage(ENUM_SPEED_MODES.FAST);
			// The flags are set only after the image is in place, so CheckPrevNext sees the master
			// as loaded and no mosaic yet.
			boolFirstTime = false;
			timer1.Enabled = true;
			timer1.Start();
			is1MasterImageLoaded = true;
			is3MosaicCreated = false;
			CheckPrevNext();
			GetProportionsForMasterImage();
		}

		/// <summary>
		/// Returns resized image what we need to fit some dimensions
		/// </summary>
		/// <param name="inimage"></param>
		/// <param name="intBoxedFittedSize_x"></param>
		/// <param name="intBoxedFittedSize_y"></param>
		/// <returns></returns>
		public System.Drawing.Image GetResizedImage_EasyMethod(System.Drawing.Image inimage, int intBoxedFittedSize_x, int intBoxedFittedSize_y, ENUM_SPEED_MODES modes)
		{
			#region check

			// A null image returns null rather than a blank bitmap, so callers must handle null.
			if (inimage != null)
			{
				#endregion
				int intDesiredImageWidth = 0;				// requested width of the image
				int intDesiredImageHeight = 0;				// you got it
				System.Drawing.Image imgReturnImage = new System.Drawing.Bitmap(1, 1);	// return image
				int intFittedSize_x = intBoxedFittedSize_x;					// size of the fitted box x
				int intFittedSize_y = intBoxedFittedSize_y;					// you got it
				int intCurrentImageWidth = inimage.Width;				// image width (original)
				int intCurrentImageHeight = inimage.Height;				// image height (original).
				int intBoxSizeX = intFittedSize_x;
				int intBoxSizeY = intFittedSize_y;
				double zoom1 = (double)intBoxSizeX / (double)intCurrentImageWidth;
				double zoom2 = (double)intBoxSizeY / (double)intCurrentImageHeight;
				// Taking the smaller ratio keeps the aspect ratio and fits both sides in the box.
				// For example, 1000x500 into 400x400 gives 0.4 and 0.8, so it uses 0.4 and yields
				// 400x200. Images smaller than the box are scaled up.
				double zoomToFitIntoBoxSize = zoom1 <= zoom2 ? zoom1 : zoom2;
				intCurrentImageWidth = (int)(intCurrentImageWidth * zoomToFitIntoBoxSize);
				intCurrentImageHeight = (int)(intCurrentImageHeight * zoomToFitIntoBoxSize);
				intDesiredImageWidth = intCurrentImageWidth;
				intDesiredImageHeight = intCurrentImageHeight;
				// Truncation or a zero-sized box can produce 0, and a Bitmap cannot have zero
				// width or height, so both sides are clamped to at least 1.
				if (intDesiredImageWidth < 1) intDesiredImageWidth = 1;
				if (intDesiredImageHeight < 1) intDesiredImageHeight = 1;
				imgReturnImage = new System.Drawing.Bitmap(intDesiredImageWidth, intDesiredImageHeight);
				// The Graphics object is disposed before returning. The returned bitmap belongs to
				// the caller.
				Graphics gReturnGraphic = Graphics.FromImage(imgReturnImage);
				//mode
				switch (modes)
				{
					// An unlisted mode keeps the default Graphics settings.
					case ENUM_SPEED_MODES.BESTQUALITYANDSLOW:
						gReturnGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						gReturnGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						gReturnGraphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
						gReturnGraphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
						break;
					
					case ENUM_SPEED_MODES.FAST:
						gReturnGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
						gReturnGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
						gReturnGraphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
						gReturnGraphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
						break;
					
					case ENUM_SPEED_MODES.NORMAL:
					gReturnGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
						gReturnGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
						gReturnGraphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
						gReturnGraphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
						break;

				}
				if (inimage != null)
				{
					gReturnGraphic.DrawImage(inimage, 0, 0, intDesiredImageWidth, intDesiredImageHeight);
					
				}
				
				gReturnGraphic.Dispose();

				return imgReturnImage;
			}
			return null;
		}



		//for swith to another screen
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			//determine 
			intCounterOfTicksAfterChanges += timer1.Interval;
			if (intCounterOfTicksAfterChanges > 10000)
			{//must be changed, but because we dont use intCounterOfTicksAfterChanges for a something important, we will leave this part
				// Resetting to 5000 instead of 0 keeps the counter between 5000 and 10000 after
				// the first cap, so it cannot overflow.
				intCounterOfTicksAfterChanges = 5000;
			}
			
			if (parametersChanged_MustRedraw == true)
			{
				boolIsGoodRenderImageShowed = false;
				// The flag is cleared before redrawing, so a change raised during the update is
				// picked up on the next tick.
				parametersChanged_MustRedraw = false;

				UpdateCurrentWorkedImage(ENUM_SPEED_MODES.FAST);
				
			}
		}

		/// <summary>
		/// Current image reset (without this image was not repainted properly)
		/// </summary>
		public void UpdateCurrentWorkedImage(ENUM_SPEED_MODES quality)
		{
			//resize but not the best quality
			if (im != imgWorkedImage) im.Dispose();
			im = new Bitmap(1, 1);
			//fast
			if (quality == ENUM_SPEED_MODES.FAST)
			{
				// FAST and the slow mode both show the same cached scaled image. NORMAL, and the
				// slow mode while lowThreadIsBusy is true, leave the 1x1 placeholder on the board.
				im = imgWorkedImage;//small (quality)
			}
			else if (quality == ENUM_SPEED_MODES.BESTQUALITYANDSLOW)
			{
				//в случае, если не сейчас идет рисование, можно делать максимальное качество
				if (lowThreadIsBusy == false)
				{
					im = imgWorkedImage;//big (quality)
				}
			}

			//show this
			drawingBoard1.Image = im;
			drawingBoard1.fittoscreen();
		}



	}
}
