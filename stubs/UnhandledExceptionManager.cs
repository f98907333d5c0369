// Stand-in for classa.UnhandledExceptionManager: shows the unhandled exceptions of the UI thread and of
// worker threads in a message box.
using System;
using System.Threading;
using System.Windows.Forms;

namespace classa
{
    public static class UnhandledExceptionManager
    {
        private static bool consoleApp;

        /// <summary>
        /// Catches the exceptions left unhandled on the UI thread (Application.ThreadException) and on
        /// other threads (AppDomain.UnhandledException) and shows them; a console program (true) writes
        /// them to the error stream instead.
        /// </summary>
        public static void AddHandler(bool blnConsoleApp)
        {
            consoleApp = blnConsoleApp;
            Application.ThreadException -= OnThreadException;
            Application.ThreadException += OnThreadException;
            AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Show(e.Exception);
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Show(e.ExceptionObject as Exception);
        }

        private static void Show(Exception ex)
        {
            string text = "An unhandled exception occurred:" + Environment.NewLine + Environment.NewLine +
                (ex == null ? "(unknown)" : ex.ToString());
            if (consoleApp)
                Console.Error.WriteLine(text);
            else
                MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
