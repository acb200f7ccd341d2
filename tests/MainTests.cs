/*
 * Exercises GetCard on the late-bound FendaTec.Main object through one helper. The helper can
 * write an INI file in the startup folder and creates the card text file the reader stub reads. It
 * calls GetCard with COM1, then deletes both files.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Xunit;

namespace FendaTec.Tests
{
    public class MainTests
    {
        private readonly object main = Interaction.CreateObject("FendaTec.Main");

        private string GetCard(string card, string ini)
        {
            string iniFile = Path.Combine(Application.StartupPath, "FendaTec.INI");
            if (ini != null)
            {
                File.WriteAllText(iniFile, "[配置信息]\r\n" + ini);
            }
            File.WriteAllText(card, "card " + card);
            try
            {
                return (string)Interaction.CallByName(main, "GetCard", CallType.Method, "COM1");
            }
            finally
            {
                // File.Delete ignores a missing file, so this is harmless when no INI was written.
                File.Delete(iniFile);
                File.Delete(card);
            }
        }

        [Fact]
        public void TestAnswersItsLoadString()
        {
            Assert.Equal("加载成功", Interaction.CallByName(main, "test", CallType.Method));
        }

        [Fact]
        public void GetCardReadsTheCardOnTheDefaultReader()
        {
            Assert.Equal("card YKT-III-COM100.txt", GetCard("YKT-III-COM100.txt", null));
        }

        [Fact]
        public void GetCardWithNoCardAnswersError()
        {
            // Only X-COM7.txt exists, so the default reader's file is missing and the stub's read
            // failure comes back as text.
            Assert.StartsWith("error:Could not find file", GetCard("X-COM7.txt", null));
        }

        [Fact]
        public void IniPicksAnotherReader()
        {
            Assert.Equal("card X-COM7.txt", GetCard("X-COM7.txt", "ICKJ = X\r\ncom=7\r\n"));
        }

        [Fact]
        public void IniBlankKeyAndUnusableComKeepDefaults()
        {
            Assert.Equal("card YKT-III-COM100.txt", GetCard("YKT-III-COM100.txt", "ickj=\r\ncom=x7\r\n"));
            // The stub takes an sbyte port, whose maximum is 127, so 200 cannot fit and the
            // default is expected.
            Assert.Equal("card YKT-III-COM100.txt", GetCard("YKT-III-COM100.txt", "com=200\r\n"));
        }
    }
}
