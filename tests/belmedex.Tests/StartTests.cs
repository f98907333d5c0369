/*
 * Starts from an empty data folder and checks what the first run creates: the database, both ini
 * files and an empty folder table. It also checks the window opens unregistered on its only tab,
 * and that closing it raises NumberOfRun from 0 to 1.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static belmedex.Tests.ProgramUnderTest;

namespace belmedex.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensOnPageOneUnregisteredAndCountsTheRunWhenClosed()
        {
            MainForm form = Start();

            Assert.True(File.Exists(Path.Combine(DataFolder, "database", "maindb.db")));
            Assert.True(File.Exists(OptionsIni));
            Assert.True(File.Exists(Path.Combine(DataFolder, "params", "InitParams.ini")));
            Assert.NotNull(form.dm_local);
            Assert.Equal(0, form.dm_local.ReadCountOfAllRows("Folders"));
            // The title ends with the program's unregistered-version text.
            Assert.EndsWith(form.GS("mdUnregisteredversion"), form.Text);
            Assert.Contains(form.AssemblyProduct, form.Text);
            TabControl tabs = Field<TabControl>(form, "tabControl1");
            Assert.Single(tabs.TabPages);
            Assert.Same(Field<TabPage>(form, "tabPage1"), tabs.SelectedTab);
            Assert.False(Field<Button>(form, "bSave").Enabled);
            Assert.Equal("0", new IniFileWorker(OptionsIni).ReadValue("NumberOfRun", "Value"));

            Close(form);

            // Closing the window writes the run count, so it reads 1 only after Close.
            Assert.Equal("1", new IniFileWorker(OptionsIni).ReadValue("NumberOfRun", "Value"));
        }
    }
}
