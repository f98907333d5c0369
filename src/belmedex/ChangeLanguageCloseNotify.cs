/*
 * A small dialog that asks how to apply a newly chosen language. When shown with ShowDialog, each
 * of its three buttons closes it with its own DialogResult, and that result is the only answer it
 * gives.
 */
namespace belmedex
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks how to apply a newly chosen language, which is used from the next start: OK = save it
    /// and close the program, Abort = save it only, Cancel = keep the current language.
    /// </summary>
    public class ChangeLanguageCloseNotify : Form
    {
        private Label labelMessage;
        private Button buttonSaveAndClose;
        private Button buttonSaveOnly;
        private Button buttonCancel;

        public ChangeLanguageCloseNotify()
        {
            // The title comes from MainForm.Instance, so the main form must exist before this
            // dialog is built; the other texts stay in English.
            this.Text = MainForm.Instance.GS("Language");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // Layout uses fixed positions: the buttons start at x 12, 172 and 312 with widths 150,
            // 130 and 96, so each gap is 10 and the last ends at 408, the same right edge as the
            // label.
            this.ClientSize = new Size(420, 120);

            labelMessage = new Label();
            labelMessage.Location = new Point(12, 12);
            labelMessage.Size = new Size(396, 52);
            labelMessage.Text = "The new language is used after the program is restarted.\n" +
                "Close the program now?";

            buttonSaveAndClose = new Button();
            buttonSaveAndClose.Location = new Point(12, 78);
            buttonSaveAndClose.Size = new Size(150, 30);
            buttonSaveAndClose.Text = "Save and close";
            buttonSaveAndClose.DialogResult = DialogResult.OK;

            buttonSaveOnly = new Button();
            buttonSaveOnly.Location = new Point(172, 78);
            buttonSaveOnly.Size = new Size(130, 30);
            buttonSaveOnly.Text = "Save only";
            // Abort stands for "save only".
            buttonSaveOnly.DialogResult = DialogResult.Abort;

            buttonCancel = new Button();
            buttonCancel.Location = new Point(312, 78);
            buttonCancel.Size = new Size(96, 30);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(labelMessage);
            this.Controls.Add(buttonSaveAndClose);
            this.Controls.Add(buttonSaveOnly);
            this.Controls.Add(buttonCancel);
            // Enter gives OK and Esc gives Cancel.
            this.AcceptButton = buttonSaveAndClose;
            this.CancelButton = buttonCancel;
        }
    }
}
