/*
 * Tests the state that lasts from one run to the next: a language pack next to the program,
 * options written on exit, the file holding the first trial day, and a registry value for the buy
 * link. Each test writes its inputs and removes them in a finally block. Start() wipes the data
 * folder and the trial file, while Start(true) keeps them so a second start reads what the first
 * one wrote.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static belmedex.Tests.ProgramUnderTest;

namespace belmedex.Tests
{
    public class SettingsLanguageLicenceTests
    {
        private static string ProgramFolder
        {
            // The test places its language pack here, beside English.xml.
            get { return Path.GetDirectoryName(typeof(MainForm).Assembly.Location); }
        }

        [Fact]
        public void ChosenLanguagePackIsListedSavedAndShownAtTheNextStart()
        {
            string pack = Path.Combine(ProgramFolder, "Deutsch.xml");
            // The pack copies English.xml with a new name, and the "Deutsch: " prefix on tabPage1
            // proves that a later start shows text from this pack.
            File.WriteAllText(pack, File.ReadAllText(Path.Combine(ProgramFolder, "English.xml"))
                .Replace("name=\"English\" LongName=\"English\" ShortName=\"EN\"", "name=\"Deutsch\" LongName=\"Deutsch\" ShortName=\"DE\"")
                .Replace("<tabPage1>", "<tabPage1>Deutsch: "));
            try
            {
                MainForm form = Start();
                ToolStripItem item = null;
                foreach (ToolStripItem i in Field<ToolStripMenuItem>(form, "languageЯзыкToolStripMenuItem").DropDownItems)
                {
                    if ("Deutsch".Equals(i.Tag)) item = i;
                }
                Assert.NotNull(item);
                Assert.NotNull(item.Image);

                // Cancel on the confirmation keeps the window open. OK closes it, and the pump
                // lets the close finish.
                AnsweringDialogs(() => item.PerformClick(), d => d.DialogResult = DialogResult.Cancel);
                Assert.False(form.IsDisposed);
                AnsweringDialogs(() => item.PerformClick(), d => d.DialogResult = DialogResult.OK);
                Pump(200);
                Assert.True(form.IsDisposed);

                // Start(true) keeps Options.ini, where the chosen language was saved.
                form = Start(true);
                Assert.StartsWith("Deutsch: ", Field<TabPage>(form, "tabPage1").Text);
                Close(form);
            }
            finally
            {
                File.Delete(pack);
            }
        }

        [Fact]
        public void SettingsWrittenOnExitComeBackAtTheNextStart()
        {
            string picture = Picture(NewFolder(), "last.jpg", 300, 200, System.Drawing.Color.Orange);
            MainForm form = Start();
            form.global_strLastOpenedSourceImage = picture;
            Field<NumericUpDown>(form, "numericUpDown1").Value = 2000;
            Field<CheckBox>(form, "checkBox8").Checked = false;
            // Leaving through the Exit menu item is what writes the changed settings to the data
            // folder.
            Field<ToolStripMenuItem>(form, "menuItemExit").PerformClick();
            Pump(200);
            Assert.True(form.IsDisposed);

            form = Start(true);

            // At the next start the last source image is loaded again from its saved path.
            Assert.True(form.is1MasterImageLoaded);
            Assert.Equal(picture, Field<Label>(form, "label1").Text);
            Assert.Equal(2000, Field<NumericUpDown>(form, "numericUpDown1").Value);
            Assert.False(Field<CheckBox>(form, "checkBox8").Checked);
            Close(form);
            // NumberOfRun is 0 at the first start, and each close adds 1, so two closes leave "2".
            Assert.Equal("2", new IniFileWorker(OptionsIni).ReadValue("NumberOfRun", "Value"));
        }

        [Fact]
        public void TrialNagAppearsOnceTrialDaysAreUsed()
        {
            // The trial file lives under Home, which may not exist before the first start.
            Directory.CreateDirectory(Home);
            // A first use 3 days ago leaves 30 - 3 = 27 days, which the nag text and
            // intTrialDaysLeft must both show.
            File.WriteAllText(TrialFirstUse, DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd") + "\n");
            try
            {
                string nag = null;
                MainForm form = null;
                // The nag opens modally during start. The answer gathers the text of its top-level
                // controls, joined with "|", and closes every dialog with OK.
                AnsweringDialogs(() => form = Start(true), d =>
                {
                    if (d is NagScreeen)
                    {
                        foreach (Control c in d.Controls) nag += c.Text + "|";
                    }
                    d.DialogResult = DialogResult.OK;
                });

                Assert.Contains("27 of 30", nag);
                Assert.Equal(27, form.intTrialDaysLeft);
                Assert.False(form.boolIsProgramRegistered);
                form.intSelectedTabPage = 5;
                // CheckTabPages updates the fifth page for an unregistered run, showing linkLabel1
                // and keeping bSave disabled.
                form.CheckTabPages();
                Assert.True(Field<LinkLabel>(form, "linkLabel1").Visible);
                Assert.False(Field<Button>(form, "bSave").Enabled);
                Close(form);
            }
            finally
            {
                File.Delete(TrialFirstUse);
            }
        }

        [Fact]
        public void BuyUrlComesFromTheInstallersRegistryKey()
        {
            string key = "SOFTWARE\\Digital River\\SoftwarePassport\\Evlalin\\TestApp\\0";
            // While the key is missing, the lookup gives an empty string.
            Assert.Equal("", MainForm.regGetBuyURL("Evlalin", "TestApp", "0"));
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                k.SetValue("BuyURL", "http://localhost/buy");
            }
            try
            {
                Assert.Equal("http://localhost/buy", MainForm.regGetBuyURL("Evlalin", "TestApp", "0"));
            }
            finally
            {
                // The key is deleted again so that the empty-string check holds on every run.
                Registry.LocalMachine.DeleteSubKeyTree(key);
            }
        }
    }
}
