/*
 * Starts the Windows Forms application from its own folder and stops a second copy from running.
 * Main resolves relative paths against the executable's folder. It kills itself when PrevInstance
 * finds another process with the same name, then installs the exception handler and runs MainForm.
 */
namespace belmedex
{
    using System;
  using System.Windows.Forms;
  using System.Diagnostics;
    using System.Security.Permissions;
	using System.IO;
    using classa;

    static class Program
    {


        // The main entry point for the application.
        [STAThread]
        static void Main()
        {
      Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));
      if (PrevInstance())
      {
          System.Diagnostics.Process.GetCurrentProcess().Kill();
      }
      UnhandledExceptionManager.AddHandler(false);
      Application.Run(new MainForm());
        }



/// <summary>
/// Determines whether another process with the same name is running.
/// </summary>
/// <returns></returns>

public static bool PrevInstance()
{
     Process curr = Process.GetCurrentProcess();
      foreach (Process p in Process.GetProcesses())
      {
          if (
             (curr.ProcessName == p.ProcessName)
             && p.Id != curr.Id)
              {
              return true;
              }
      }
      return false;
}
/// <summary>
/// Uses the same name match as PrevInstance but returns the first other process's Id, or -1 when
/// there is none.
/// </summary>
public static int PrevInstanceId()
{
    Process curr = Process.GetCurrentProcess();
      foreach (Process p in Process.GetProcesses())
      {
          if (
             (curr.ProcessName == p.ProcessName)
             && p.Id != curr.Id)
              {
              return p.Id;
              }
      }
      return -1;
}



    }
}
