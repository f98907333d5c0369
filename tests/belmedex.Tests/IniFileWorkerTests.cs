/*
 * Both tests write to random files in the temp folder and read them back, through
 * belmedex.IniFileWorker and through Reestr.IniFileWorker. They check that a new key lands in an
 * existing section, that an old key is overwritten and that other keys are kept. A missing key or
 * section reads as "". A missing file is created, a value containing "=" is read whole, and a line
 * without "=" is skipped.
 */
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

            // This adds a key that is not yet in an existing section, while the next line
            // overwrites a key that is.
            ini.IniWriteValue("BaseOfImages", "long_Save_CashQuality", "70");
            ini.IniWriteValue("Language", "Name", "Deutsch");

            Assert.Equal("70", ini.ReadValue("BaseOfImages", "long_Save_CashQuality"));
            // ReadValue and IniReadValue must agree on the same key.
            Assert.Equal("70", ini.IniReadValue("BaseOfImages", "long_Save_CashQuality"));
            Assert.Equal("95", ini.ReadValue("BaseOfImages", "intOutputJPEGQuality"));
            Assert.Equal("Deutsch", ini.IniReadValue("Language", "Name"));
            // A missing key and a missing section both give an empty string, not null.
            Assert.Equal("", ini.ReadValue("BaseOfImages", "IsAddSubfolders"));
            Assert.Equal("", ini.IniReadValue("Others", "intMasterImageSizeInCells"));
            File.Delete(path);
        }

        [Fact]
        public void MissingFileIsWrittenAndValuesAreReadWhole()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            string path2 = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            // Neither file exists yet, so this write creates it together with the [Others]
            // section.
            new IniFileWorker(path).IniWriteValue("Others", "strBaseFolderOther", "a=b");
            new Reestr.IniFileWorker(path2).IniWriteValue("Others", "strBaseFolderOther", "a=b");
            // The appended lines fall under [Others]. "Value" has no "=" and must not be taken as
            // the key, while "Value=1" must be.
            File.AppendAllText(path, "Value\r\nValue=1\r\n");
            File.AppendAllText(path2, "Value\r\nValue=1\r\n");

            // "a=b" comes back whole, so only the first "=" separates the key from the value.
            Assert.Equal("a=b", new IniFileWorker(path).ReadValue("Others", "strBaseFolderOther"));
            Assert.Equal("1", new IniFileWorker(path).ReadValue("Others", "Value"));
            Assert.Equal("a=b", new Reestr.IniFileWorker(path2).ReadValue("Others", "strBaseFolderOther"));
            Assert.Equal("1", new Reestr.IniFileWorker(path2).ReadValue("Others", "Value"));
            File.Delete(path);
            File.Delete(path2);
        }
    }
}
