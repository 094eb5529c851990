/*
 * Builds the AppSettings from settings.json in the base directory, or uses a new AppSettings when
 * that file is absent. It wraps the settings in an AppSession and runs the settings dialog
 * modally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    static class Program
    {
        /// <summary>
        /// Opens the settings dialog on settings.json beside the exe and writes it back on OK.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");
            AppSettings cfg = File.Exists(path) ? JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(path)) : new AppSettings();
            AppSession session = new AppSession("DalneVex", "DalneVex", cfg);

            // Visual styles and the text rendering default must be set before the first control is
            // created, so these calls come before the dialog.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (FrmDalneVexSetting frm = new FrmDalneVexSetting(session))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Saves session.Cfg, whatever the session holds once the dialog closes.
                    // Cancel, or closing the window, skips the write.
                    File.WriteAllText(path, JsonConvert.SerializeObject(session.Cfg, Formatting.Indented));
                }
            }
        }
    }
}
