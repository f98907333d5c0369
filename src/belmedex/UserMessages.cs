/*
 * Static helpers that show modal Windows Forms message boxes. Message shows a caller-given caption
 * on the default desktop, and the three mes helpers use fixed captions with warning, information
 * and error icons. processException formats an exception's message, source, stack trace and
 * failing method into an error box.
 */
using System.Windows.Forms;

namespace belmedex
{
    public class UserMessages
    {
        public static void Message(string mes, string cap)
        {
            string message = mes;
            string caption = cap;
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Asterisk;
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            // DefaultDesktopOnly makes the box appear on the active desktop, without an owner
            // window.
            MessageBoxOptions options = MessageBoxOptions.DefaultDesktopOnly;
            // Displays the MessageBox
            MessageBox.Show(message, caption, buttons, icon, defaultButton, options);

        }

        public static void mesExclaim(string mes)
        {
            MessageBox.Show(null, mes, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void mesInfo(string mes)
        {
            MessageBox.Show(null, mes, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void mesError(string mes)
        {
            MessageBox.Show(null, mes, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void processException(System.Exception ex)
        {
            // A null TargetSite or Source concatenates as empty text rather than throwing.
            mesError(ex.Message
                 + "\n\nSource: "
                 + ex.Source
                 + "\n-------\nStackTrace: "
                 + ex.StackTrace
                 + "\n-------\nTargetSite: "
                 + ex.TargetSite);
        }

    }
}
