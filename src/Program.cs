using System;
using System.Windows.Forms;

namespace DorleRel
{
    static class Program
    {
        // The main window sets this in its constructor, before it makes any page: the pages
        // write their command text into it.
        public static mainForm mainform;

        /// <summary>The device password that every command carries.</summary>
        public static string password = "000000";
        public static int baudrate = 115200;
        public static string DEVICE_NAME = "Tracker";

        public static string software_version = "N/A";
        public static string hardware_version = "N/A";
        public static string protocol_version = "N/A";
        public static string imei = "N/A";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm());
        }
    }
}
