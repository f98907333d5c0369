/*
 * Builds the trial dialog entirely in code, at a fixed 400x140 client size. The constructor reads
 * the trial day counts, the product name and the localized strings from the shared
 * MainForm.Instance. The purchase button hands off to MainForm.Purchase, while OK closes the
 * dialog with DialogResult.OK.
 */
namespace belmedex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The trial dialog shown at start while the program is unregistered: the trial days left, a
    /// button that opens the purchase page, and OK to go on.
    /// </summary>
    public class NagScreeen : Form
    {
        private Label labelInfo;
        private Label labelDaysLeft;
        private Button buttonPurchase;
        private Button buttonOK;

        public NagScreeen()
        {
            // MainForm.Instance must already be set when this dialog is constructed, or the reads
            // below throw NullReferenceException.
            MainForm main = MainForm.Instance;
            int total = main.intTrialDaysTotal;
            int left = main.intTrialDaysLeft;

            this.Text = main.AssemblyProduct + " " + main.GS("mdUnregisteredversion");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 140);

            labelInfo = new Label();
            labelInfo.Location = new Point(12, 12);
            labelInfo.Size = new Size(376, 36);
            labelInfo.Text = "This is a trial version of " + main.AssemblyProduct + ".";

            labelDaysLeft = new Label();
            labelDaysLeft.Location = new Point(12, 52);
            labelDaysLeft.Size = new Size(376, 20);
            labelDaysLeft.Font = new Font(this.Font, FontStyle.Bold);
            // For example, 12 days left of a 30-day trial shows "Trial days left: 12 of 30".
            labelDaysLeft.Text = "Trial days left: " + left.ToString() + " of " + total.ToString();

            buttonPurchase = new Button();
            buttonPurchase.Location = new Point(12, 96);
            buttonPurchase.Size = new Size(150, 30);
            buttonPurchase.Text = main.GS("mmOrderLicense");
            buttonPurchase.Click += new EventHandler(this.buttonPurchase_Click);

            buttonOK = new Button();
            buttonOK.Location = new Point(298, 96);
            buttonOK.Size = new Size(90, 30);
            buttonOK.Text = "OK";
            // With ShowDialog, this closes the dialog and returns OK; AcceptButton lets Enter do
            // the same.
            buttonOK.DialogResult = DialogResult.OK;

            this.Controls.Add(labelInfo);
            this.Controls.Add(labelDaysLeft);
            this.Controls.Add(buttonPurchase);
            this.Controls.Add(buttonOK);
            this.AcceptButton = buttonOK;
        }

        private void buttonPurchase_Click(object sender, EventArgs e)
        {
            // This button sets no DialogResult, so the dialog stays open after Purchase returns.
            MainForm.Instance.Purchase();
        }
    }
}
