/*
 * Exposes a COM-visible class whose GetCard reads a card through UnitReadCardClass and returns its
 * text result. Before each read, init fills the mode, ickj and port values with defaults, then
 * overrides them from FendaTec.INI in the application's startup folder. Exceptions are not passed
 * to the COM caller; they come back as a string starting with "error:".
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ReadCard;

namespace FendaTec
{
    [ProgId("FendaTec.Main")]
    [Guid("12C01F0E-675D-48fe-ADAE-0DCF88DDD579")]
    [ComVisible(true)]
    public class Main
    {
        /// <summary>
        /// Reads one key of an INI section into retVal, or copies the given default when the key is
        /// absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        public string GetCard(string ComPort)
        {
            string res = "";
            try
            {
                string mode = "";
                string ickj = "";
                sbyte com = 100;
                // The port handed to ReadCard comes from init, so it is either the INI value or
                // 100.
                init(ref mode, ref ickj, ref com);
                UnitReadCardClass unit = new UnitReadCardClass();
                res = unit.ReadCard(mode, ickj, com);
            }
            catch (Exception ex)
            {
                // Callers must check for the "error:" prefix, since failures arrive as ordinary
                // return strings.
                return "error:" + ex.Message;
            }
            return res;
        }
        public string GetIdc(string ComPort)
        {
            string res = "";
            try
            {
            }
            catch (Exception ex)
            {
                return "error:" + ex.Message;
            }
            return res;
        }
        public string GetPatientInfo(string ComPort)
        {
            return "error";
        }
        private void init(ref string mode, ref string ickj, ref sbyte com)
        {
            mode = "1";
            ickj = "YKT-III";
            com = 100;

            string iniFile = Application.StartupPath + @"\FendaTec.INI";
            if (File.Exists(iniFile))
            {
                // The empty default leaves the buffer empty for a missing key, so the checks below
                // keep the current value.
                StringBuilder retVal = new StringBuilder(500);
                GetPrivateProfileString("配置信息", "mode", "", retVal, 500, iniFile);
                if (!string.IsNullOrEmpty(retVal.ToString()))
                {
                    mode = retVal.ToString();
                }
                GetPrivateProfileString("配置信息", "ickj", "", retVal, 500, iniFile);
                if (!string.IsNullOrEmpty(retVal.ToString()))
                {
                    ickj = retVal.ToString();
                }
                GetPrivateProfileString("配置信息", "com", "", retVal, 500, iniFile);
                if (!string.IsNullOrEmpty(retVal.ToString()))
                {
                    byte port;
                    // Only 0 to 127 fits in sbyte: "200" parses as a byte but is rejected, and
                    // "-1" or "abc" fails TryParse, so com keeps its value.
                    if (byte.TryParse(retVal.ToString(), out port) && port <= sbyte.MaxValue)
                    {
                        com = Convert.ToSByte(retVal.ToString());
                    }
                }

            }


        }
        /// <summary>
        /// Returns a fixed string and has no other effect.
        /// </summary>
        public string test()
        {
            return "加载成功";
        }

    }



}
