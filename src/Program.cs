/*
 * Builds the data, log, config and update paths under the user's application data folder and
 * creates the data and log folders. It may start a copy of the application in the data folder and
 * exit. Otherwise it reads the config, calls Tools.GetHWKey and runs the main MDI form.
 */
using System;
using System.Windows.Forms;
using Client;

namespace Client
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            System.Environment.SpecialFolder rootSpecialFolder = Environment.SpecialFolder.ApplicationData;
            string dataPath = Environment.GetFolderPath(rootSpecialFolder);
            Global.DataFolderPath = dataPath + @"\" + Global.AppName;
            Global.LogFolderPath = Global.DataFolderPath + @"\Logs";
            Global.ConfigFilePath = Global.DataFolderPath + @"\setup.ini";
            Global.UpdateFolderPath = Global.DataFolderPath + @"\Update";

            // CreateDirectory has no effect if the folder already exists; the update folder path
            // is set above but is not created here.
            System.IO.Directory.CreateDirectory(Global.DataFolderPath);
            System.IO.Directory.CreateDirectory(Global.LogFolderPath);

            UpdateApp update = new UpdateApp();
            // StartNewVersionInDataFolder is called only when the running executable's path does
            // not contain the data folder path, compared case-insensitively. If it returns true,
            // this process exits before reading the config.
            if (!Application.StartupPath.ToLower().Contains(Global.DataFolderPath.ToLower()) && update.StartNewVersionInDataFolder())
            {
                return;
            }

            Tools.ReadConfig(Global.ConfigFilePath);

            Tools.GetHWKey();

            Application.Run(new MDIMain());
        }
    }
}
