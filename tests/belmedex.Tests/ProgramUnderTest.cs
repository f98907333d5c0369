using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace belmedex.Tests
{
    /// <summary>
    /// Starts and drives the program's main window on the tests' own HOME (test.runsettings).
    /// </summary>
    internal static class ProgramUnderTest
    {
        public static string Home
        {
            get { return Environment.GetEnvironmentVariable("HOME"); }
        }

        public static string DataFolder
        {
            get { return Path.Combine(Home, "Pictures", "Evlalin Photo Mosaic Wizard"); }
        }

        public static string OptionsIni
        {
            get { return Path.Combine(DataFolder, "params", "Options.ini"); }
        }

        /// <summary>
        /// Where the licence stand-in keeps the day the trial began.
        /// </summary>
        public static string TrialFirstUse
        {
            get { return Path.Combine(Home, ".cximageframe_first_use"); }
        }

        /// <summary>
        /// Opens the main window as Program.Main does; unless keepData, as at a first run: a fresh
        /// data folder and no trial begun.
        /// </summary>
        public static MainForm Start(bool keepData = false)
        {
            if (!keepData)
            {
                if (Directory.Exists(DataFolder))
                {
                    Directory.Delete(DataFolder, true);
                }
                File.Delete(TrialFirstUse);
            }
            MainForm form = new MainForm();
            form.Show();
            Pump(300);
            return form;
        }

        public static void Close(MainForm form)
        {
            form.Close();
            Pump(100);
        }

        /// <summary>
        /// What the Add button does once its folder dialog returns the folder.
        /// </summary>
        public static void AddFolder(MainForm form, string folder)
        {
            FolderNode fn = new FolderNode(folder, new DirectoryInfo(folder).Name, FolderNodeTypes.FOLDERNODE);
            fn.IdUpperFolders = 11;
            form.dm_local.AddNewGroupFolderNode(ref fn, 11);
            form.AddFolderWithImagesToDatabase(fn, folder);
            form.FillListOfFolders();
        }

        public static void WaitForTheQueue(MainForm form)
        {
            PumpUntil(() => form.dm_local.ReadCountOfAllRows("Queue") == 0 && form.stackForNewAddedFiles.Count == 0
                && !Field<bool>(form, "boolNewAddedFilesFactoryRunning_1") && !Field<bool>(form, "boolNewAddedFilesFactoryRunning_2"));
            Pump(500);
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void PumpUntil(Func<bool> done, int timeoutMilliseconds = 120000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > timeoutMilliseconds)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Runs action; each modal dialog that opens meanwhile is handed to answer, which closes it.
        /// </summary>
        public static void AnsweringDialogs(Action action, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f.Modal && f.Visible)
                    {
                        answer(f);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// The wizard button whose Tag is tag (NEXT1 ... PREV5).
        /// </summary>
        public static Button Tagged(MainForm form, string tag)
        {
            foreach (FieldInfo f in typeof(MainForm).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
            {
                Button b = f.GetValue(form) as Button;
                if (b != null && tag.Equals(b.Tag))
                {
                    return b;
                }
            }
            throw new ArgumentException(tag);
        }

        /// <summary>
        /// The picture of a file the program names with Windows paths.
        /// </summary>
        public static Bitmap Load(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            using (Bitmap b = new Bitmap(fs))
            {
                return new Bitmap(b);
            }
        }

        /// <summary>
        /// The mean colour of r in b, 2 pixels in from its edges.
        /// </summary>
        public static Color Mean(Bitmap b, Rectangle r)
        {
            long red = 0, green = 0, blue = 0, n = 0;
            for (int x = r.Left + 2; x < r.Right - 2; x++)
            {
                for (int y = r.Top + 2; y < r.Bottom - 2; y++)
                {
                    Color c = b.GetPixel(x, y);
                    red += c.R; green += c.G; blue += c.B; n++;
                }
            }
            return Color.FromArgb((int)(red / n), (int)(green / n), (int)(blue / n));
        }

        /// <summary>
        /// A new empty folder under the temp folder.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "belmedex-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes a w x h JPEG picture of one colour with a darker band across it.
        /// </summary>
        public static string Picture(string folder, string name, int w, int h, Color c)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap b = new Bitmap(w, h))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(c);
                g.FillRectangle(new SolidBrush(Color.FromArgb(c.R / 2, c.G / 2, c.B / 2)), 0, h / 3, w, h / 6);
                using (FileStream fs = File.Create(path))
                {
                    b.Save(fs, ImageFormat.Jpeg);
                }
            }
            return path;
        }
    }
}
