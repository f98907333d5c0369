using System.IO;
using belmedex;
using Xunit;

namespace belmedex.Tests
{
    public class IniFileWorkerTests
    {
        [Fact]
        public void WrittenValueReadsBackAndOtherKeysStay()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            File.WriteAllText(path, "[BaseOfImages]\r\nintOutputJPEGQuality=95\r\n[Language]\r\nName=English\r\n");
            IniFileWorker ini = new IniFileWorker(path);

            ini.IniWriteValue("BaseOfImages", "long_Save_CashQuality", "70");
            ini.IniWriteValue("Language", "Name", "Deutsch");

            Assert.Equal("70", ini.ReadValue("BaseOfImages", "long_Save_CashQuality"));
            Assert.Equal("70", ini.IniReadValue("BaseOfImages", "long_Save_CashQuality"));
            Assert.Equal("95", ini.ReadValue("BaseOfImages", "intOutputJPEGQuality"));
            Assert.Equal("Deutsch", ini.IniReadValue("Language", "Name"));
            Assert.Equal("", ini.ReadValue("BaseOfImages", "IsAddSubfolders"));
            Assert.Equal("", ini.IniReadValue("Others", "intMasterImageSizeInCells"));
            File.Delete(path);
        }
    }
}
