/*
 * Drives a self-update through state: 1 while the version file downloads, 2 while the update
 * package downloads, 3 once it has arrived, 0 after the user declines. CheckNewVersionOnServer
 * starts the first download; DownloadFileCallback reads the version, asks the user, starts the
 * second download, then enables a timer whose handler exits the app and launches updater.exe.
 * StartNewVersionInDataFolder separately launches a newer copy of the executable found in the data
 * folder.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;

using System.IO;
using System.Timers;

namespace Client
{
    public class UpdateApp
    {
        int state = 0;
        System.Timers.Timer timer1;
        string _localFile = "";
        bool showNotify;
        int DelayExitApp;

        public UpdateApp()
        {
            state = 0;
            // 100 ms interval; each tick advances DelayExitApp, so 20 ticks make the exit delay.
            timer1 = new System.Timers.Timer(100);
            timer1.Elapsed += new ElapsedEventHandler(OnTimedEvent1);
        }

        public void CheckNewVersionOnServer()
        {
            CheckNewVersionOnServer(false);
        }
        public void CheckNewVersionOnServer(bool showNotify)
        {
            this.showNotify = showNotify;
            state = 1;

            if (!Directory.Exists(Global.UpdateFolderPath))
            {
                Directory.CreateDirectory(Global.UpdateFolderPath);
            }

            // Trailing slashes are stripped and stored back so the joined URL has exactly one
            // slash before the file name.
            Global.UpdateURL = Global.UpdateURL.TrimEnd(new char[] {'/'});

            Download(Global.UpdateURL + "/" + Global.UpdateVersion, Global.UpdateFolderPath + "\\" + Global.UpdateVersion);
        }

        /// <summary>
        /// Ищем в папке Data текущего исполняемого файла более новую версию
        /// </summary>
        public bool StartNewVersionInDataFolder()
        {
            string execFile = Path.GetFileName(Application.ExecutablePath);
            string newVersion = Global.DataFolderPath + "\\" + execFile;

            if (File.Exists(newVersion))
            {
                // When this copy's FileVersion is newer than the running ProductVersion, it is
                // started, exit is requested and true returned.
                string newVer = FileVersionInfo.GetVersionInfo(newVersion).FileVersion; //тек попавшаяся версия

                if (IsNewVersion(newVer))
                {   
                    Process.Start(newVersion);
                    Application.Exit();
                    return true;
                }
            }
            return false;
           
        }

        void Download(string remoteFile, string localFile)
        {
            WebClient client = new WebClient();
            // The target path lives in a field because the completion callback reads it; each new
            // Download overwrites it.
            _localFile = localFile;

            Uri uri = new Uri(remoteFile);
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadFileCallback);
            client.DownloadFileAsync(uri, localFile);

           
        }

        void DownloadFileCallback(object sender, AsyncCompletedEventArgs e)
        {
            // Cancelled or failed downloads do nothing and leave state unchanged.
            if (!e.Cancelled  &&  e.Error == null)
            {
                if (state == 1  &&  File.Exists(_localFile))
                {
                    StreamReader sr = new StreamReader(_localFile);
                    // The first line of the downloaded version file is the version string.
                    string newVer = sr.ReadLine();
                    sr.Close();


                    if (IsNewVersion(newVer))
                    {
                        if (MessageBox.Show(Localizable.Messages.UpdatesFound1[Localizable.lang] + newVer + Localizable.Messages.UpdatesFound2[Localizable.lang], Localizable.Messages.UpdatesTitle[Localizable.lang], MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Clearing the update folder before the package download also removes
                            // the version file just read.
                            Directory.Delete(Global.UpdateFolderPath, true); 
                            Directory.CreateDirectory(Global.UpdateFolderPath);                           
                            
                            state = 2;
                            Download(Global.UpdateURL + "/" + Global.UpdateFile, Global.UpdateFolderPath + "\\" + Global.UpdateFile);
                            return;
                        }
                        else
                        {
                            state = 0;
                        }
                    }
                    else
                    {
                        // The no-update message appears only for a check started with showNotify
                        // true; state stays 1.
                        if (showNotify)
                            MessageBox.Show(Localizable.Messages.UpdatesNotFound[Localizable.lang], Localizable.Messages.UpdatesTitle[Localizable.lang]);
                    }
                }


                if (state == 2  &&  File.Exists(_localFile))
                {
                    state = 3;
                    timer1.Enabled = true;
                }

            }

        }

        bool IsNewVersion(string version)
        {
            // Compares dot-separated numeric parts from the left and the first differing part
            // decides, e.g. "1.2.10" against "1.2.9" gives true at the third part. A non-numeric
            // part, or one past the current version's length, throws inside the try and is
            // skipped; if all tie, the result is false.
            string[] array = version.Split('.');
            string[] arrayCurVer = Application.ProductVersion.Split('.');

            for (int i = 0; i < array.Length; i++)
                
            {
                try
                {
                    int newPart = Convert.ToInt32(array[i]);
                    int curPart = Convert.ToInt32(arrayCurVer[i]);
                    if (newPart > curPart)
                    {
                        return true;
                    }
                    if (newPart < curPart)
                    {
                        return false;
                    }
                }
                
                catch
                {
                    continue;
                }


            }
           
            return false;
        }

        private void OnTimedEvent1(object source, ElapsedEventArgs e)
        {
            DelayExitApp++;
            if (DelayExitApp >= 20) //2 секунды
            {
                timer1.Stop();

                DelayExitApp = 0;

                //Запуск updater
                Application.Exit();
                // The data folder path is quoted so a path with spaces reaches updater.exe as one
                // argument; Application.Exit returns after asking forms to close, so this line
                // still runs.
                Process.Start("updater.exe", "\"" + Global.DataFolderPath + "\"");
            }


        }
    }

}
