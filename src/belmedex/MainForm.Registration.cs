using Microsoft.Win32;

namespace belmedex
{
    public partial class MainForm
    {
        /// <summary>
        /// The affiliate buy URL that the installer leaves in the registry: value BuyURL of
        /// HKLM\SOFTWARE\Digital River\SoftwarePassport\publisher\app\ver; "" when absent.
        /// </summary>
        public static string regGetBuyURL(string publisher, string app, string ver)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(
                "SOFTWARE\\Digital River\\SoftwarePassport\\" + publisher + "\\" + app + "\\" + ver))
            {
                object url = key == null ? null : key.GetValue("BuyURL");
                return url == null ? "" : url.ToString();
            }
        }
    }
}
