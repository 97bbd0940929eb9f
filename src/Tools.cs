/*
 * Holds the client's static helpers, most of which read or write shared state in Global.
 * ReadConfig and WriteConfig keep Global.Options and Localizable.lang in step with a key=value
 * settings file, and GetHWKey builds a hardware fingerprint from WMI into Global.HWKey. Errors
 * from GetHWKey and ExceptionHandler go through WriteLog into a daily log file. ReadSprav loads
 * the reference dictionaries into Global, two of them on a background thread; ThematicsToShow and
 * GetInvalidSpravCount then read those dictionaries and their version numbers. The other functions
 * convert strings with fallback values instead of exceptions, compare search queries with null and
 * empty treated alike, and sort dates and strings with blanks first. The nested Keywords class
 * parses search text into AND, exact-phrase and OR word lists and renders them back as query text,
 * display text or coloured label pieces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using Client.AS;
using System.Security.Cryptography;

using System.Management;
using System.Diagnostics;
using System.Threading;
using System.Web;
using IOEx;
using System.Security;

namespace Client
{
    public static class Tools
    {
        /// <summary>
        /// Loads settings from filename into Global.Options and Localizable.lang, creating the file
        /// from the current in-memory values first if it does not exist. Each line is split at its
        /// last '=' into a case-insensitive key and a trimmed value, and unknown keys are ignored.
        /// If any value fails to parse, the file is deleted, a warning is shown and the method
        /// returns at once, so the settings read before the failing line stay applied. If the file
        /// has no "Config" key, the addresses are reset to the defaults and the file is rewritten
        /// in the current format.
        /// </summary>
        public static void ReadConfig(string filename)
        {
            if (!File.Exists(filename))
            {
                WriteConfig(filename);
            }
            StreamReader stream;
            // Set by a "Config" line; "Address" lines are accepted only after it, so addresses
            // that appear before it are skipped.
            bool VersionFound=false;
            stream = new StreamReader(filename);
            // The address list is rebuilt from the file, so existing entries are dropped before
            // reading.
            Global.Options.Address.Clear();
            try
            {
                while (stream.Peek() >= 0)
                {
                    int Index = 0;
                    string s = stream.ReadLine();
                    if (s.Length > 0)
                    {
                        // The last '=' is used, so a line such as "Address=srv" gives key
                        // "Address" and value "srv".
                        Index = s.LastIndexOf('=');
                        if (Index != -1)
                        {
                            switch (s.Substring(0, Index).Trim().ToLower())
                            {
                                case "config":
                                    VersionFound=true;
                                    break;
                                case "address":
                                    if(!VersionFound) break;
                                    string adr=s.Substring(Index + 1).Trim();
                                    if( adr.Length>=4 && adr.Substring(0,4)=="http") 
                                        Global.Options.Address.Add( adr);
                                    else if (adr != "")
                                        Global.Options.Address.Add("http://" + adr);
                                    break;
                                case "words_ver":
                                    // Keys without a suffix fill slot 0 of each version array, and
                                    // the keys ending in "2" below fill slot 1, which matches the
                                    // two passes in WriteConfig.
                                    Global.Options._words_Ver[0] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "orgs_ver":
                                    Global.Options._orgs_Ver[0] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "press_ver":
                                    Global.Options._press_Ver[0] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "status_ver":
                                    Global.Options._status_Ver[0] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "part_ver":
                                    Global.Options._part_Ver[0] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "doctype_ver":
                                    Global.Options._docType_Ver[0] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "orgsreg_ver":
                                    Global.Options._orgsReg_Ver[0] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "words_ver2":
                                    Global.Options._words_Ver[1] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "orgs_ver2":
                                    Global.Options._orgs_Ver[1] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "press_ver2":
                                    Global.Options._press_Ver[1] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "status_ver2":
                                    Global.Options._status_Ver[1] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "part_ver2":
                                    Global.Options._part_Ver[1] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "doctype_ver2":
                                    Global.Options._docType_Ver[1] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "orgsreg_ver2":
                                    Global.Options._orgsReg_Ver[1] = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "proxy":
                                    Global.Options.Proxy = s.Substring(Index + 1).Trim();
                                    break;
                                case "proxyusername":
                                    Global.Options.ProxyUserName = s.Substring(Index + 1).Trim();
                                    break;
                                case "proxypassword":
                                    Global.Options.ProxyPassword = s.Substring(Index + 1).Trim();
                                    break;
                                case "maxresultnumber":
                                    Global.Options.MaxResultNumber = Convert.ToInt32(s.Substring(Index + 1).Trim());
                                    break;
                                case "lang":
                                    // Sets the language index that every Localizable array lookup
                                    // in this file uses, including the message boxes shown below.
                                    Localizable.lang = Convert.ToInt32(s.Substring(Index + 1).Trim());
                              break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any parse failure, such as Convert.ToInt32 on a non-numeric value, ends here;
                // deleting the file means the next call recreates it through WriteConfig.
                stream.Close();
                File.Delete(filename);
                MessageBox.Show(Localizable.NetMessage.MsgSetupFileFailure[Localizable.lang], Localizable.Messages.Warning[Localizable.lang]);
                return;
            }
            stream.Close();
            if (!VersionFound) //предыдущая версия файла конфигурации, т.е. адреса зашиты в программе
            {
                // Copies DefAddress into a new list so later edits to Address do not change the
                // defaults.
                Global.Options.Address = new List<string>(Global.Options.DefAddress);
                WriteConfig(filename);
            }
        }

        /// <summary>
        /// Rewrites filename from scratch (FileMode.Create truncates it) with the current
        /// Global.Options values. "Config=v2" is written first so that ReadConfig accepts the
        /// Address lines that follow it.
        /// </summary>
        public static void WriteConfig(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Create);
            StreamWriter ss = new StreamWriter(fs);
            ss.WriteLine("Config=v2");
            foreach(string Addr in Global.Options.Address)
                ss.WriteLine("Address=" + Addr);
            // Writes the two version slots. Pass 0 uses "=" and pass 1 uses "2=", so slot 1 is
            // written as, for example, "Words_Ver2=5", which is the key ReadConfig maps back to
            // index 1.
            for (int i = 0; i < 2; i++)
            {
                string s;
                if (i == 0) s = "="; else s = (i + 1).ToString() + "=";
                ss.WriteLine("Words_Ver" + s + Global.Options._words_Ver[i]);
                ss.WriteLine("Orgs_Ver" + s + Global.Options._orgs_Ver[i]);
                ss.WriteLine("Press_Ver" + s + Global.Options._press_Ver[i]);
                ss.WriteLine("Status_Ver" + s + Global.Options._status_Ver[i]);
                ss.WriteLine("Part_Ver" + s + Global.Options._part_Ver[i]);
                ss.WriteLine("DocType_Ver" + s + Global.Options._docType_Ver[i]);
                ss.WriteLine("OrgsReg_Ver" + s + Global.Options._orgsReg_Ver[i]);
            }
            ss.WriteLine("Proxy=" + Global.Options.Proxy);
            ss.WriteLine("ProxyUserName=" + Global.Options.ProxyUserName);
            ss.WriteLine("ProxyPassword=" + Global.Options.ProxyPassword);
            ss.WriteLine("MaxResultNumber=" + Global.Options.MaxResultNumber);
            ss.WriteLine("Lang=" + Localizable.lang);
            ss.Close();
        }

        #region HW
        /// <summary>
        /// Builds a lowercase hardware fingerprint and stores it in Global.HWKey. The fingerprint
        /// is made of processor, BIOS and disk-serial parts, each ending in '|' except the disk
        /// part, for example "cpu:maker-id|bios:name-ver|hdd:sn". Each WMI query sits in its own
        /// try block, so a failing query only logs an error and leaves its part out.
        /// </summary>
        public static void GetHWKey()
        {
            string hwKey = "";

            try
            {
                ManagementClass mgtClass = new ManagementClass("Win32_Processor");
                ManagementObjectCollection procInfoColl = mgtClass.GetInstances();
                foreach (ManagementObject procInfo in procInfoColl)
                {
                    // One entry is added per processor instance that WMI returns, so machines with
                    // several sockets get several "cpu:" parts.
                    hwKey += "cpu:" + procInfo["Manufacturer"] + "-" + procInfo["ProcessorId"] + "|";
                }
            }
            catch (Exception exc)
            {
                WriteLog("Error", exc.GetType() + "\tWin32_Processor: не найдено свойство процессора - Manufacturer или ProcessorId");
            }

            try
            {
                ManagementClass mgtClass = new ManagementClass("Win32_BIOS");
                ManagementObjectCollection procInfoColl = mgtClass.GetInstances();
                foreach (ManagementObject procInfo in procInfoColl)
                {
                    hwKey += "bios:" + procInfo["Name"] + "-" + procInfo["Version"] + "|";
                }
            }
            catch (Exception exc)
            {
                WriteLog("Error", exc.GetType() + "\tWin32_BIOS: не найдено свойство BIOS - Name или Version");
            }

            {
                // nn counts the physical-media associations seen so far, so that the first one can
                // be accepted whatever its media type.
                string PhysDisk = ""; int nn = 0;
                try
                {
                    ManagementClass mgtClass = new ManagementClass("Win32_DiskDrivePhysicalMedia");
                    ManagementObjectCollection procInfoColl = mgtClass.GetInstances();

                    foreach (ManagementObject procInfo in procInfoColl)
                    {
                        nn++;

                        // Antecedent and Dependent hold WMI object paths; opening them gives the
                        // media object that has the serial number and the drive object that has
                        // MediaType.
                        ManagementObject antecedent = new ManagementObject(procInfo["Antecedent"].ToString());
                        ManagementObject dependent = new ManagementObject(procInfo["Dependent"].ToString());  

                        // Starts as true, so a drive that reports no MediaType is treated as fixed
                        // and its serial is included.
                        bool fixedDisk = true; //this is some workaround to be sure we take the hdd sn
			            if (dependent["MediaType"] != null)
  			            {
      			            string value = (string)dependent["MediaType"];
      			            value = value.ToLower();
      			            fixedDisk = value.Contains("fixed");
  			            }
                        if(nn == 1 || fixedDisk)  //only the 1st or fixed disk is used
                        {
      			            if(antecedent["SerialNumber"] != null)
      			            {
         			            string sn = RemoveEscape(antecedent["SerialNumber"].ToString());
         			            // Serial parts are appended with no separator, so two qualifying
         			            // disks give "hdd:snAhdd:snB".
         			            if(sn.Length > 0) PhysDisk += "hdd:" + sn;
      			            }
  			            }
                    }
                }
                catch (Exception exc)
                {
                    WriteLog("Error", exc.GetType() + "\tWin32_PhysicalMedia: не найдено свойство HDD - SerialNumber");
                }
                try
                {
                    hwKey += PhysDisk;
                    // Spaces and control characters are removed and the case is lowered, so the
                    // same hardware always gives the same text whatever padding WMI returns.
                    hwKey = hwKey.Replace(" ", "");
                    hwKey = hwKey.ToLower();
                    hwKey = RemoveEscape(hwKey);
                }
                catch
                { }
            
                // If no query added anything, a fixed literal is stored so that HWKey is never
                // empty.
                if (hwKey == "") hwKey = "wmi_wmi_wmi";
                Global.HWKey=hwKey;
            }
        }

        /// <summary>
        /// Collects "hdd:" plus the serial for every drive that DriveListEx loads. Any exception
        /// ends the scan quietly and returns what was gathered up to that point, which may be "".
        /// </summary>
        private static string GetHDDSerial2()
        {
            string res = "";
            try
            {
                DriveListEx drives = new DriveListEx();
                drives.Load();
                foreach (DriveInfoEx drive in drives)
                {
                    res+= "hdd:" + drive.SerialNumber;
                }
            }
            catch
            { }
            return res;
        }
        #endregion

        public enum Platform
        {
            X86,
            X64,
            Unknown
        }

        /// <summary>
        /// Tells a 32-bit process from a 64-bit one by pointer size: 4 bytes gives 32 and X86, 8
        /// bytes gives 64 and X64.
        /// </summary>
        public static Platform GetApplicationPlatform()  
        {  
        switch (IntPtr.Size * 8)
            {  
            case 32: return Platform.X86;  
            case 64: return Platform.X64;  
            default: return Platform.Unknown;  
            }  
        }

        /// <summary>
        /// Appends txt as one line, creating the file if it does not exist.
        /// </summary>
        public static void WriteTxt(string filename, string txt)
        {
            FileStream fs = new FileStream(filename, FileMode.Append);
            StreamWriter ss = new StreamWriter(fs);
            ss.WriteLine(txt);
            ss.Close();
        }

        /// <summary>
        /// Appends one line of the form "time&lt;TAB&gt;type&lt;TAB&gt;text" to a log file in
        /// Global.LogFolderPath. The file is named from today's date as yyMMdd plus ".txt", so each
        /// day gets its own file. The folder must already exist, or the FileStream constructor
        /// throws.
        /// </summary>
        public static void WriteLog(string type, string txt)
        {
            string str = type + "\t" + txt;
            string filename = Global.LogFolderPath + "\\" + DateTime.Today.ToString("yyMMdd") + ".txt";
            FileStream fs = new FileStream(filename, FileMode.Append);
            StreamWriter ss = new StreamWriter(fs);
            ss.WriteLine(DateTime.Now.ToLongTimeString() + "\t" + str);
            ss.Close();
            fs.Close();
        }

        /// <summary>
        /// Swaps entry i with entry 0 so that address i is tried first next time; i = 0 changes
        /// nothing, and an index out of range throws.
        /// </summary>
        public static void SortAddress(int i)
        {
            string s = Global.Options.Address[0];
            Global.Options.Address[0] = Global.Options.Address[i];
            Global.Options.Address[i] = s;
        }

        /// <summary>
        /// Compares the server's dictionary versions in st with the local ones and adds one for
        /// each of the seven dictionaries that is newer on the server or has no local file. The
        /// count starts at 3, so the result is always between 3 and 10.
        /// </summary>
        public static int GetInvalidSpravCount(OnLogin st)
        {
            int Number = 3;
            if (st.DocType_Ver > Global.Options.DocType_Ver || !File.Exists(Global.SpravDocTypePath)) Number++;
            if (st.Part_Ver > Global.Options.Part_Ver || !File.Exists(Global.SpravPartsPath)) Number++;
            if (st.Status_Ver > Global.Options.Status_Ver || !File.Exists(Global.SpravStatusPath)) Number++;
            if (st.Orgs_Ver > Global.Options.Orgs_Ver || !File.Exists(Global.SpravOrgsPath)) Number++;
            if (st.OrgsReg_Ver > Global.Options.OrgsReg_Ver || !File.Exists(Global.SpravOrgsRegPath)) Number++;
            if (st.Press_Ver > Global.Options.Press_Ver || !File.Exists(Global.SpravPressPath)) Number++;
            if (st.Words_Ver > Global.Options.Words_Ver || !File.Exists(Global.SpravWordsPath)) Number++;
            return Number;
        }

        /// <summary>
        /// Loads eight dictionaries synchronously and then starts a thread for SpravWords and
        /// SpravRazdel. Because of that thread, those two may still be loading when this method
        /// returns, so code that reads them right after the call has to allow for that.
        /// </summary>
        public static void ReadSprav()
        {
            Global.SpravDocTypes.Load(Global.SpravDocTypePath);
            Global.SpravParts.Load(Global.SpravPartsPath);
            Global.SpravStatus.Load(Global.SpravStatusPath);
            Global.SpravOrgs.Load(Global.SpravOrgsPath);
            Global.SpravOrgsReg.Load(Global.SpravOrgsRegPath);
            Global.SpravPress.Load(Global.SpravPressPath);
            Global.SpravLangs.Load(Global.SpravLangsPath);
            Global.SpravLinkType.Load(Global.SpravLinkTypePath);
            //the biggest!
            Thread thread1 = new Thread(LoadSpravInThread);
            thread1.Start();
        }

        static void LoadSpravInThread()
        {
            Global.SpravWords.Load(Global.SpravWordsPath);
            Global.SpravRazdel.Load(Global.SpravRazdelPath);
        }

        /// <summary>
        /// Returns str with every character for which Char.IsControl is true removed, such as tab,
        /// CR and LF; null gives "".
        /// </summary>
        public static string RemoveEscape(string str)
        {
            if (str == null)
                return "";
            StringBuilder ret = new StringBuilder(str.Length);
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsControl(str[i]))
                {
                    ret.Append(str[i]);
                }
            }
            return ret.ToString();
        }

        /// <summary>
        /// Same scan as RemoveEscape, but each control character is replaced by replace instead of
        /// dropped, so "a\tb" with " " gives "a b"; null gives "".
        /// </summary>
        public static string ReplaceEscape(string str ,string replace)
        {
            if (str == null)
                return "";
            StringBuilder ret = new StringBuilder(str.Length);
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsControl(str[i]))
                {
                    ret.Append(str[i]);
                }
                else ret.Append(replace);
            }
            return ret.ToString();
        }

        /// <summary>
        /// Returns 0 for any text Convert.ToInt32 rejects, so callers cannot tell a failure from a
        /// real 0.
        /// </summary>
        public static int ConvertStringToInt(string s)
        {
            int tmp = 0;
            try
            {
                tmp = Convert.ToInt32(s);
            }
            catch
            {
            }
            return tmp;
        }

        /// <summary>
        /// Accepts "True" or "False" in any case, since Convert.ToBoolean does; any other text
        /// gives false.
        /// </summary>
        public static bool ConvertStringToBoolean(string s)
        {
            bool tmp = false;
            try
            {
                tmp = Convert.ToBoolean(s);
            }
            catch
            {
            }
            return tmp;
        }
        /// <summary>
        /// Reads s as pairs of hex digits: "0AFF" gives {0x0A, 0xFF}. An odd last character is
        /// ignored because n = Length / 2. At the first bad pair the loop stops and the remaining
        /// bytes stay 0, so "0AZZ" gives {0x0A, 0x00}. Null or "" gives null rather than an empty
        /// array.
        /// </summary>
        public static byte[] ConvertStringToByteArr(string s)
        {
            byte[] b=null;
            if (s == null || s == "")
            {
                return null;
            }
            int n = s.Length/2;
            b = new byte[n];
            try
            {
                for (int i = 0; i < n; i++)
                {
                    b[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
                }
            }
            catch
            {
            }
            return b;
        }

        /// <summary>
        /// Returns DateTime.MinValue when parsing fails; this file uses MinValue to mean "no date"
        /// (see IsSearchQueryEmpty and CompareDates).
        /// </summary>
        public static DateTime ConvertStringToDate(string s)
        {
            DateTime tmp = DateTime.MinValue;
            try
            {
                tmp = Convert.ToDateTime(s);
            }
            catch
            {
            }
            return tmp;
        }

        /// <summary>
        /// Stops at the first differing field. Strings use IsEqualString and int arrays use
        /// IsEqualArray, so null and empty count as equal for those fields, while the other fields
        /// are compared with the plain != operator.
        /// </summary>
        public static bool IsSearchQueryEqual(SearchQuery query1, SearchQuery query2)
        { //проверка равенства параметров поиска. если одно равно null, то второе д. быть = null или иметь нулевую длину.

            if (query1.Id != query2.Id) return false;

            if (query1.DateAccept1 != query2.DateAccept1) return false;

            if (query1.DateAccept2 != query2.DateAccept2) return false;

            if (query1.DateEntry1 != query2.DateEntry1) return false;

            if (query1.DateEntry2 != query2.DateEntry2) return false;

            if (query1.DocNumber != query2.DocNumber) return false;

            if (!IsEqualString(query1.Name, query2.Name)) return false;

            if (!IsEqualString(query1.OName, query2.OName)) return false;

            if (!IsEqualString(query1.OTxt, query2.OTxt)) return false;
            
            if (!IsEqualString(query1.Txt, query2.Txt)) return false;

            if (query1.Organization != query2.Organization) return false;

            if (query1.OrgRegulator != query2.OrgRegulator) return false;

            if (query1.Press != query2.Press) return false;

            if (!IsEqualArray(query1.DocType, query2.DocType)) return false;

            if (!IsEqualArray(query1.Lang, query2.Lang)) return false;
        
            if (!IsEqualArray(query1.Part, query2.Part)) return false;

            if (!IsEqualArray(query1.Status, query2.Status)) return false;

            if (!IsEqualArray(query1.Types, query2.Types)) return false;

            if (query1.Visible != query2.Visible) return false;

            //DateCreate//не учитывается
            //Revision//не учитывается
            //UserGroupId//не учитывается
            return true;
        }

        /// <summary>
        /// Returns true for two equal strings, for two nulls, or for a null and an empty string; a
        /// null and "x" give false.
        /// </summary>
        public static bool IsEqualString(string s1, string s2)
        {//считаем, что пустые строки и null строки равны
            if (s1 != null && s2 != null)
            {
                if (s1 == s2) return true; else return false;
            }
            else if (s1 == null && s2 == null)
            {
                return true;
            }
            else if (s1 == null)
            {
                if (s2 == "") return true; else return false;
            }
            else
            {
                if (s1 == "") return true; else return false;
            }
        }

        /// <summary>
        /// Compares element by element in order, so {1,2} and {2,1} are not equal. A null array
        /// equals another null or an array of length 0.
        /// </summary>
        private static bool IsEqualArray(int[] arr1, int[] arr2)
        {//null массивы д. быть или з-х длину
            if (arr1 != null && arr2 != null)
            {
                if (arr1.Length != arr2.Length) return false;
                for (int i = 0; i < arr1.Length; i++)
                {
                    if (arr1[i] != arr2[i]) return false;
                }
                return true;
            }
            else if (arr1 == null && arr2 == null)
            {
                return true;
            }
            else if (arr1 == null)
            {
                if (arr2.Length == 0) return true; else return false;
            }
            else
            {
                if (arr1.Length == 0) return true; else return false;
            }
        }

        /// <summary>
        /// Writes one "Error" log line for ex and for every inner exception. The line contains the
        /// exception type, the calling class and method, and the chained messages, each inner one
        /// marked " | InnerEx: ", followed by the outer stack trace. SOAP faults are logged as they
        /// are. For a WebException the line also gets the HTTP status code when Status is
        /// ProtocolError, and otherwise the WebException status itself.
        /// </summary>
        public static void ExceptionHandler(Exception ex)
        {
            string message = ex.Message;
            Exception ex2 = ex;
            while (ex2.InnerException != null)
            {
                ex2 = ex2.InnerException;
                message += " | InnerEx: " + ex2.Message;
            }

            StackTrace st = new StackTrace(1); //we want info about the caller
            // Frame 0 of a trace that skips one frame is the method that called ExceptionHandler,
            // so the log names the caller, not this helper.
            string methodName = st.GetFrame(0).GetMethod().Name; // Get the method that called ExceptionHandler
            string className = st.GetFrame(0).GetMethod().DeclaringType.ToString(); // then we get the name of the class where this is occurring.

            message = ex.GetType()+"\t"+className+"."+methodName + "\t Message: " + message;
            message += "\tStackTrace: " + ex.StackTrace;
            if (ex is System.Web.Services.Protocols.SoapException)
            {
                WriteLog("Error", message);
                return;
            }
            else if (ex is WebException) //если нет доступа к серверу
            {
                WebException webException = (System.Net.WebException)ex;
                if (webException.Status == WebExceptionStatus.ProtocolError)
                {
                    // For ProtocolError the Response is read as an HttpWebResponse to get the
                    // numeric HTTP status.
                    message += " | HttpWebResponse.StatusCode: " + ((HttpWebResponse)webException.Response).StatusCode;
                }
                else
                {
                    message += " | WebException.Status: " + webException.Status;
                }
                WriteLog("Error", message);
                return;
            }
            WriteLog("Error", message);
        }

        /// <summary>
        /// A query counts as empty only when every text field is null or "", every array field is
        /// null (an empty array does not count), every date is MinValue, every id is 0 and Visible
        /// is 1.
        /// </summary>
        public static bool IsSearchQueryEmpty(SearchQuery query)
        {
            if ((query.Name == null || query.Name == "") &&
                (query.OName == null || query.OName == "") &&
                (query.Txt == null || query.Txt == "") &&
                (query.OTxt == null || query.OTxt == "") &&
                (query.Part == null) &&
                (query.DocNumber == null || query.DocNumber == "") &&
                (query.DocType == null) &&
                (query.DateAccept1 == DateTime.MinValue) &&
                (query.DateAccept2 == DateTime.MinValue) &&
                (query.DateEntry1 == DateTime.MinValue) &&
                (query.DateEntry2 == DateTime.MinValue) &&
                (query.Status == null) &&
                (query.Organization == 0) &&
                (query.OrgRegulator == 0) &&
                (query.Press == 0) &&
                (query.Types == null) &&
                (query.Lang == null) &&
                (query.Id == 0) &&
                (query.Visible == 1))
                return true;
            return false;
        }

        /// <summary>
        /// Orders dates with MinValue, meaning "no date", before every real date. Two MinValues
        /// give 0; (MinValue, d) gives -1; (d, MinValue) gives 1; any other pair uses
        /// DateTime.CompareTo.
        /// </summary>
        public static int CompareDates(DateTime d1, DateTime d2)
        {
            int res;
            if (d1 == DateTime.MinValue)
            {
                if (d2 == DateTime.MinValue) res = 0; else res = -1;
            }
            else if (d2 == DateTime.MinValue) res = 1;
            else res = d1.CompareTo(d2);
            return res;
        }

        /// <summary>
        /// Treats null, "" and the localized NN text as blank and sorts blanks first, the same way
        /// CompareDates does. Two non-blank strings are ordered by String.CompareTo, which follows
        /// the current culture.
        /// </summary>
        public static int CompareStrings(string str1, string str2)
        {
            int res;
            if ((str1 == null) || (str1 == "")|| (str1 == Localizable.frmDocList.NN[Localizable.lang]))
            {
                if ((str2 == null) || (str2 == "")|| (str2 == Localizable.frmDocList.NN[Localizable.lang])) res = 0; else res = -1;
            }
            else if ((str2 == null) || (str2 == "")|| (str2 == Localizable.frmDocList.NN[Localizable.lang])) res = 1;
            else res = str1.CompareTo(str2);
            return res;
        }

        /// <summary>
        /// Returns the SHA-256 of the UTF-8 bytes of txt as 64 uppercase hex characters. Null or ""
        /// gives "", and an exception during hashing also gives "".
        /// </summary>
        public static string GetHash(string txt) //25.12.2012 - используется для формирования пароля
        {
            if (txt == null || txt == "") return "";
            byte[] txtBytes;
            UTF8Encoding encoding = new UTF8Encoding();
            // The buffer is sized for the worst case, and only actualByteCount bytes are hashed,
            // so the unused tail does not change the result.
            byte[] unhashedBytes = new byte[encoding.GetMaxByteCount(txt.Length)];
            try
            {
                int actualByteCount = encoding.GetBytes(txt, 0, txt.Length, unhashedBytes, 0);
                // computes the hash for these bytes.
                using (HashAlgorithm hasher = new SHA256Managed())
                {
                    txtBytes = hasher.ComputeHash(unhashedBytes, 0, actualByteCount);
                }
            }
            catch (Exception)
            {
                txtBytes = new byte[0];
            }
            string txtPwd = "";
            foreach (byte hashedByte in txtBytes)
                txtPwd += hashedByte.ToString("X2");
            return txtPwd;
        }

        /// <summary>
        /// Sends one ICMP echo with a 32-byte payload and a 1000 ms timeout. Returns true only on
        /// Success. Any exception, including one from a name Ping.Send cannot resolve, gives false.
        /// </summary>
        public static bool PingServer(string serverURL)
        {
            System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
            System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();
            options.DontFragment = true;

            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa"; // 32 chars.
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
            int timeout = 1000;

            try
            {
                System.Net.NetworkInformation.PingReply reply = ping.Send(serverURL, timeout, buffer, options);

                if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Turns thematic ids into the names to show, leaving out every id whose parent is also in
        /// the list. For example, with {10, 11} where 11's parent is 10, only the name of 10 is
        /// returned. Ids that SpravRazdel does not know are never removed as children and are
        /// skipped when names are built. Null or empty input gives null, not an empty list.
        /// </summary>
        public static List<string> ThematicsToShow(int[] thematics)
        {
            List<string> values = null;
            if (thematics != null && thematics.Length > 0)
            {
                values = new List<string>();
                List<int> temp = new List<int>();
                foreach (int razdId in thematics)
                {
                    temp.Add(razdId);
                }

                bool removeChildAndContinue = true;
                // Each pass checks against the unchanged thematics array, so the loop ends after
                // the first pass that removes nothing.
                while (removeChildAndContinue)
                {
                    removeChildAndContinue = false;
                    int index = 0;
                    while (index < temp.Count)
                    {
                        RazdelItem ri = Global.SpravRazdel.GetItemById(temp[index]);
                        if (ri != null && isParentFound(thematics, ri.ParentId))
                        {
                            // index is not advanced here because RemoveAt moves the next element
                            // into this slot.
                            temp.RemoveAt(index); //remove temp[index];
                            removeChildAndContinue = true;
                        }
                        else
                        {
                            index++;
                        }
                    }
                }

                foreach (int i in temp)
                {
                    if (Global.SpravRazdel.GetItemById(i) != null)
                    values.Add(Global.SpravRazdel.GetItemById(i).Name);
                }
            }
            return values;
        }

        /// <summary>
        /// Returns true when id appears in thematics. A null or empty array also gives true.
        /// </summary>
        public static bool isParentFound(int[] thematics, int id)
        {
            if (thematics == null || thematics.Length == 0) return true;
            foreach (int thematicId in thematics)
            {
                if (id == thematicId)
                {
                    return true;
                }
            }
            return false;
        }

        public enum DocLinksCorrectness
        {
            Absent = 0,
            Correct,
            Incorrect
        }

        /// <summary>
        /// Gives Absent when the document has no links in either direction. Otherwise it counts
        /// links of type 1 in LinkTo and in LinkFrom; equal counts give Correct, so two outgoing
        /// and one incoming gives Incorrect.
        /// </summary>
        public static DocLinksCorrectness areAnyLinks(DocItem doc)
        {
            if (doc.LinkFrom.Length == doc.LinkTo.Length && doc.LinkTo.Length == 0) return DocLinksCorrectness.Absent;
            int nTo = 0;
            int nFrom = 0;
            foreach (DocLinkItem linkTo in doc.LinkTo)
            {
                if (linkTo.LinkType == 1)nTo++;                
            }
            foreach (DocLinkItem linkFrom in doc.LinkFrom)
            {
                if (linkFrom.LinkType == 1)nFrom++;                
            }
            if (nTo != nFrom) return DocLinksCorrectness.Incorrect;
            return DocLinksCorrectness.Correct;
        }

        /// <summary>
        /// With initial true, each "(" becomes "&lt;lb&gt;" and each ")" becomes "&lt;rb&gt;"; with
        /// false the tokens are turned back. The Keywords parsers encode the text before scanning
        /// and decode each word as they store it.
        /// </summary>
        public static string ReplaceBrackets(string str, bool initial)
        {
            if (initial)
            {
                str = str.Replace("(", "<lb>");
                str = str.Replace(")", "<rb>");
            }
            else 
            {
                str = str.Replace("<lb>", "(");
                str = str.Replace("<rb>", ")");
            }
            return str;
        }

        /// <summary>
        /// Returns true as soon as any character is a digit, so "a1" gives true; only strings with
        /// no digits at all, "" included, give false.
        /// </summary>
        public static bool IsStringNumber(string str)
        {
            foreach (char c in str)
            {
                if (c >= '0' && c <= '9') return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false if any character is in the Unicode Cyrillic block U+0400 to U+04FF, and
        /// true otherwise, including for "".
        /// </summary>
        public static bool isOrigTxt(string str)
        {
            foreach (char c in str)
            {
                if (c>='\x0400' && c<='\x04FF' ) return false;
            } 
            return true;
        }

        /// <summary>
        /// Copies the fields of de.DocItem into a new SearchResultItem; null de gives null. OSize
        /// and Size are set from the content lengths and then set again from d.OSize and d.Size,
        /// and those last values are the ones kept.
        /// </summary>
        public static SearchResultItem DocEntryToSearchResultItem(DocEntry de)
        {
            if (de == null) return null;
            DocItem d = de.DocItem;
            SearchResultItem sr = new SearchResultItem();

            sr.Thematics = d.Thematics;
            sr.DateAccept = d.DateAccept;
            sr.DateCreate = d.DateCreate;
            sr.DateEntry = d.DateEntry;
            sr.DocNumber = d.DocNumber;
            sr.Revision = d.Revision;
            sr.DocType = d.DocType;
            sr.Id = d.Id;
            sr.Lang = d.Lang;
            sr.Name = d.Name;
            sr.OName = d.OName;
            sr.Org = d.Org;
            sr.OrgReg = d.OrgReg;
            if (d.OContent != null) sr.OSize = d.OContent.Length;
            if (d.Content != null) sr.Size = d.Content.Length;
            sr.Part = d.Part;
            sr.Press = d.Press;
            sr.Status = d.Status;
            sr.Visible = d.Visible;
            sr.OSize = d.OSize;
            sr.Size = d.Size;
            return sr;
        }

        /// <summary>
        /// Keeps search words in three lists, one each for plain AND words, exact phrases and OR
        /// alternatives. The lists can be filled from one free-form string (ParseString) or from
        /// three separate fields (SetValues). They are then rendered back as query text, display
        /// text, labelled pieces or a highlight list.
        /// </summary>
        public class Keywords
        {
            /// <summary>
            /// Says whether the next word follows the localized OR keyword; ParseString sets it
            /// back to AND after every stored word.
            /// </summary>
            private enum Logic 
            { 
                AND,
                OR
            };
            private enum SearchField
            {
                AND,
                Exact,
                OR
            };

            /// <summary>
            /// Indexed by the SearchField values; both constructors create all three lists, and
            /// ClearKeywords and the getters rely on them being non-null.
            /// </summary>
            private List<string>[] items = new List<string>[3];

            public Keywords()
            {
                items[(int)SearchField.AND] = new List<string>();
                items[(int)SearchField.Exact] = new List<string>();
                items[(int)SearchField.OR] = new List<string>();
            }

            public Keywords(string val)
            {
                items[(int)SearchField.AND] = new List<string>();
                items[(int)SearchField.Exact] = new List<string>();
                items[(int)SearchField.OR] = new List<string>();
                this.ParseString(val);
            }

            /// <summary>
            /// Rebuilds query text: AND words separated by spaces, then each exact phrase in
            /// quotes, then OR words joined by the localized ORSpace text. With AND {abc}, Exact {x
            /// y} and OR {d, e} the result is "abc \"x y\" d" + ORSpace + "e"; leading and trailing
            /// spaces are trimmed.
            /// </summary>
            public string GetString()
            {
                string str = "";
                if (items[(int)SearchField.AND]!=null && items[(int)SearchField.AND].Count>0)
                {
                    str += items[(int)SearchField.AND][0];
                    for (int i = 1; i < items[(int)SearchField.AND].Count; i++)
                    {
                        str +=" "+ items[(int)SearchField.AND][i];
                    }
                }
                if (items[(int)SearchField.Exact]!=null && items[(int)SearchField.Exact].Count>0)
                {
                    str += " \"" + items[(int)SearchField.Exact][0] + "\"";
                    for (int i = 1; i < items[(int)SearchField.Exact].Count; i++)
                    {
                        str += " \"" + items[(int)SearchField.Exact][i] + "\"";
                    }
                }
                if (items[(int)SearchField.OR]!=null && items[(int)SearchField.OR].Count>0)
                {
                    str += " "+items[(int)SearchField.OR][0];
                    for (int i = 1; i < items[(int)SearchField.OR].Count; i++)
                    {
                        str += Localizable.frmExtendedSearch.ORSpace[Localizable.lang] + items[(int)SearchField.OR][i];
                    }
                }
                return str.Trim(' ');
            }

            /// <summary>
            /// Joins one list picked by its SearchField number: AND and OR with spaces, exact
            /// phrases with "; ". Any other index gives "".
            /// </summary>
            public string GetStringArray(int index)
            {
                string str = "";
                switch(index)
                {
                    case (int)SearchField.AND:
                        if (items[(int)SearchField.AND]!=null)
                        {
                            foreach (string item in items[(int)SearchField.AND])
                            {
                                str += " "+item;
                            }
                        }
                        str = str.Trim();
                        break;
                    case (int)SearchField.Exact:
                        if (items[(int)SearchField.Exact]!=null)
                        {
                            foreach(string item in items[(int)SearchField.Exact])
                            {
                                str += "; " + item;
                            }
                        }
                        str = str.Trim(' ', ';');
                        break;
                    case (int)SearchField.OR:
                        if (items[(int)SearchField.OR]!=null)
                        {
                            foreach(string item in items[(int)SearchField.OR])
                            {
                                str += " "+item;
                            }
                        }
                        str = str.Trim();
                        break;
                    default:
                        break;
                }
                return str;
            }

            /// <summary>
            /// Builds readable text: AND words and quoted phrases joined by the localized ANDSpace,
            /// then the OR words joined by ORSpace with brackets decoded. The OR group is put in
            /// parentheses only when AND or exact items come before it.
            /// </summary>
            public string GetStringToDisplay()
            {
                string str = "";
                if (items[(int)SearchField.AND] != null && items[(int)SearchField.AND].Count > 0)
                {
                    str += items[(int)SearchField.AND][0];
                    for (int i = 1; i < items[(int)SearchField.AND].Count; i++)
                    {
                        str += Localizable.frmExtendedSearch.ANDSpace[Localizable.lang] + items[(int)SearchField.AND][i];
                    }
                }
                string c1 = "\"", c2 = "\"";
                if (items[(int)SearchField.Exact] != null && items[(int)SearchField.Exact].Count > 0)
                {
                    str += " " + c1 + items[(int)SearchField.Exact][0] + c2;
                    for (int i = 1; i < items[(int)SearchField.Exact].Count; i++)
                    {
                        str += Localizable.frmExtendedSearch.ANDSpace[Localizable.lang] + c1 + items[(int)SearchField.Exact][i] + c2;
                    }
                }
                if (items[(int)SearchField.OR] != null && items[(int)SearchField.OR].Count > 0)
                {
                    if (str != "")
                    {
                        // The opening parenthesis is added when text already precedes the OR
                        // group, and the closing one when the AND or Exact lists have items; these
                        // match as long as those items are non-empty.
                        str += Localizable.frmExtendedSearch.ANDSpace[Localizable.lang] + "(";
                    }
                    str += Tools.ReplaceBrackets(items[(int)SearchField.OR][0],false);
                    for(int i=1; i <items[(int)SearchField.OR].Count; i++)
                    {
                        str += Localizable.frmExtendedSearch.ORSpace[Localizable.lang] + Tools.ReplaceBrackets(items[(int)SearchField.OR][i], false);
                    }
                    if(items[(int)SearchField.AND].Count+items[(int)SearchField.Exact].Count>0) str += ")";
                }
                return str;
            }

            /// <summary>
            /// Returns the same sequence as GetStringToDisplay as separate label pieces, with the
            /// operator and parenthesis pieces given Global.ELActiveLinkColor. Here the parentheses
            /// are added only when the OR group has more than one word and something comes before
            /// it.
            /// </summary>
            public List<LabelTextItem> GetELLabelValue(bool isOrig)
            {
                List<LabelTextItem> list = new List<LabelTextItem>();
                if (items[(int)SearchField.AND] != null && items[(int)SearchField.AND].Count > 0)
                {
                    list.Add(new LabelTextItem(items[(int)SearchField.AND][0], false));
                    for (int i = 1; i < items[(int)SearchField.AND].Count; i++)
                    {
                        list.Add(new LabelTextItem(Localizable.frmExtendedSearch.ANDSpace[Localizable.lang], false, Global.ELActiveLinkColor));
                        list.Add(new LabelTextItem(items[(int)SearchField.AND][i], false));
                    }
                }
                if (items[(int)SearchField.Exact] != null && items[(int)SearchField.Exact].Count > 0)
                {
                    if (list.Count>0) list.Add(new LabelTextItem(Localizable.frmExtendedSearch.ANDSpace[Localizable.lang], false, Global.ELActiveLinkColor));
                    string c1 = "\"", c2 = "\"";
                    list.Add(new LabelTextItem(c1 + items[(int)SearchField.Exact][0] + c2, false));
                    for (int i = 1; i < items[(int)SearchField.Exact].Count; i++)
                    {
                        list.Add(new LabelTextItem(Localizable.frmExtendedSearch.ANDSpace[Localizable.lang], false, Global.ELActiveLinkColor));
                        list.Add(new LabelTextItem(c1 + items[(int)SearchField.Exact][i] + c2, false));
                    }
                }
                if (items[(int)SearchField.OR] != null && items[(int)SearchField.OR].Count > 0)
                {
                    if (list.Count > 0) 
                    {
                        list.Add(new LabelTextItem(Localizable.frmExtendedSearch.ANDSpace[Localizable.lang], false, Global.ELActiveLinkColor));
                        if (items[(int)SearchField.OR].Count>1) list.Add(new LabelTextItem("(", false, Global.ELActiveLinkColor));
                    }
                    list.Add(new LabelTextItem(items[(int)SearchField.OR][0], false));
                    for (int i = 1; i < items[(int)SearchField.OR].Count; i++)
                    {
                        list.Add(new LabelTextItem(Localizable.frmExtendedSearch.ORSpace[Localizable.lang], false, Global.ELActiveLinkColor));
                        list.Add(new LabelTextItem(items[(int)SearchField.OR][i], false));
                    }
                    if (items[(int)SearchField.AND].Count + items[(int)SearchField.Exact].Count > 0 && items[(int)SearchField.OR].Count > 1)
                        list.Add(new LabelTextItem(")", false, Global.ELActiveLinkColor));
                }
                return list;
            }

            /// <summary>
            /// Replaces every list with words parsed from three separate inputs: fld1 for AND
            /// words, fld2 for exact phrases and fld3 for OR words.
            /// </summary>
            public void SetValues(string fld1, string fld2, string fld3)
            {
                this.ClearKeywords();
                this.ParseTextField(fld1, SearchField.AND);
                this.ParseTextField(fld2, SearchField.Exact);
                this.ParseTextField(fld3, SearchField.OR);
            }

            public void ClearKeywords()
            {
                foreach (List<string> item in items)
                {
                    item.Clear();
                }
            }

            /// <summary>
            /// Splits txt outside quotes at spaces and semicolons and keeps only words of at least
            /// three characters, so "ab" is dropped and "abc" is kept. For the Exact field a space
            /// is kept inside the word, so only ';' separates phrases: "abc def;ghi" gives "abc
            /// def" and "ghi". Text between quotes is taken whole.
            /// </summary>
            private void ParseTextField(string txt, SearchField sf)
            {// MSG911" split "ихм" split выделения" "2" split котельных и "АКЭХ" и " из
                txt = Tools.ReplaceBrackets(txt, true);
                StringBuilder word = new StringBuilder(txt.Length);
                char[] chrs = txt.ToCharArray();
                bool quote = false;
                foreach (char chr in chrs)
                {
                    if (!quote && (chr == ' ' || chr == ';')) 
                    {
                        if (sf == SearchField.Exact)
                        {
                            // For the Exact field a separator space is added to the current phrase
                            // instead of ending it.
                            if (chr == ' ' || chr == '(' || chr == ')')
                            {
                                word.Append(chr);
                                continue;
                            }
                        }
                        if (word.Length >= 3)
                        {
                            if (sf == SearchField.AND)
                            {
                                items[(int)SearchField.AND].Add(Tools.ReplaceBrackets(word.ToString(),false));
                            }
                            if (sf == SearchField.Exact)
                            {
                                items[(int)SearchField.Exact].Add(Tools.ReplaceBrackets( word.ToString().Trim(' ', '\"'),false));
                            }
                            if (sf == SearchField.OR)
                            {
                                items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(word.ToString(),false));
                            }
                        }
                        word = new StringBuilder(txt.Length);
                    } 
                    else
                    {
                        word.Append(chr);
                    }
                    // An opening quote starts a new word that holds only the quote, so characters
                    // typed right before it in the same word are dropped. A closing quote stores
                    // the quoted word: without its quotes in Exact and with them in OR.
                    if (chr == '"')
                    {
                        if (quote)
                        {
                            quote = false;
                            if (word.Length >= 3)
                            {
                                if (sf == SearchField.Exact)
                                {
                                    items[(int)SearchField.Exact].Add(Tools.ReplaceBrackets(word.ToString().Trim(' ', '\"'),false));
                                }
                                if (sf == SearchField.OR)
                                {
                                    items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(word.ToString(),false));
                                }
                            }
                            word = new StringBuilder(txt.Length);
                        }
                        else
                        {
                            word = new StringBuilder(txt.Length);
                            word.Append('"');
                            quote = true;
                        }
                    }
                }
                // Stores the last word, which no separator followed.
                if (word.Length >= 3)
                {
                    if (sf == SearchField.AND)
                    {
                        items[(int)SearchField.AND].Add(Tools.ReplaceBrackets(word.ToString(),false));
                    }
                    if (sf == SearchField.Exact)
                    {
                        items[(int)SearchField.Exact].Add(Tools.ReplaceBrackets(word.ToString().Trim(' ', '\"'),false));
                    }
                    if (sf == SearchField.OR)
                    {
                        items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(word.ToString(),false));
                    }
                }
            }

            /// <summary>
            /// Parses one free-form query. Outside quotes, spaces and parentheses separate words;
            /// plain words go to AND and quoted phrases go to Exact. A word that equals the
            /// localized OR keyword, in any case, makes only the next word an OR alternative. When
            /// the OR list is still empty, that also moves the word stored just before the keyword
            /// into OR. For example, "aaa OR bbb ccc" gives AND {ccc} and OR {aaa, bbb}.
            /// </summary>
            private void ParseString(string txt)
            {// MSG911 OR split выделения NOT "2" split to split s
                txt = Tools.ReplaceBrackets(txt, true);
                StringBuilder word = new StringBuilder(txt.Length);
                char[] chrs = txt.ToCharArray();
                bool quote = false;
                Logic fld = Logic.AND;
                // Remembers which list got the last stored word, so an OR that follows can take
                // that word out of its list.
                int lastFld=(int)SearchField.AND;
                foreach (char chr in chrs)
                {
                    if (!quote && (chr == ' '||chr=='('||chr==')'))
                    {
                        if (String.Compare(word.ToString(), Localizable.Logic.OR[Localizable.lang], true)==0)
                        {
                            fld = Logic.OR;
                            word = new StringBuilder(txt.Length);
                            continue;
                        }
                        if (word.Length>0)
                        {
                            if (fld == Logic.AND)
                            {
                                items[(int)SearchField.AND].Add(Tools.ReplaceBrackets(word.ToString(), false));
                                lastFld=(int)SearchField.AND;
                            }
                            if (fld == Logic.OR)
                            {
                                // Only the first OR pair moves the previous word out of its list;
                                // later OR words are simply appended to OR. An exact phrase that
                                // moves keeps its quotes, so its OR entry reads "\"x y\"".
                                if (items[lastFld].Count > 0 && items[(int)SearchField.OR].Count == 0)
                                {
                                    if (lastFld == (int)SearchField.Exact)
                                    {
                                        items[(int)SearchField.OR].Add("\""+Tools.ReplaceBrackets(items[lastFld][items[lastFld].Count - 1], false)+"\"");
                                        items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(word.ToString(), false));
                                    }
                                    else
                                    {
                                        items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(items[lastFld][items[lastFld].Count - 1], false));
                                        items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(word.ToString(), false));
                                    }
                                    items[lastFld].RemoveAt(items[lastFld].Count - 1);
                                }
                                else
                                    items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(word.ToString(), false));
                            }
                        }
                        word = new StringBuilder(txt.Length);
                        // OR binds only the word right after the keyword, so the mode goes back to
                        // AND after every separator.
                        fld = Logic.AND;
                    }
                    else
                    {
                        word.Append(chr);
                    }
                    if (chr == '"')
                    {
                        if (quote)
                        {
                            quote = false;
                            if (fld == Logic.AND)
                            {
                                items[(int)SearchField.Exact].Add(Tools.ReplaceBrackets(word.ToString().Trim('\"'), false));
                                lastFld=(int)SearchField.Exact;
                            }
                            // For a quoted OR phrase, the latest exact phrase, if there is one,
                            // moves into OR with quotes, whatever lastFld says, and then the new
                            // phrase is added with quotes.
                            if (fld == Logic.OR)
                            {
                                    if (items[(int)SearchField.Exact].Count > 0)
                                    {
                                        items[(int)SearchField.OR].Add("\"" + Tools.ReplaceBrackets(items[(int)SearchField.Exact][items[(int)SearchField.Exact].Count - 1], false) + "\"");
                                        items[(int)SearchField.Exact].RemoveAt(items[(int)SearchField.Exact].Count - 1);
                                    }
                                    items[(int)SearchField.OR].Add("\""+Tools.ReplaceBrackets(word.ToString().Trim(' ', '\"'), false)+"\"");
                            }
                            word = new StringBuilder(txt.Length);
                            fld = Logic.AND;
                        }
                        else
                        {
                            // Unlike ParseTextField, the opening quote is not kept in the new
                            // word; the closing quote is added and then trimmed when the phrase is
                            // stored.
                            word = new StringBuilder(txt.Length);
                            quote = true;
                        }
                    }
                }
                if (word.Length > 0)
                {
                    if (fld == Logic.AND)
                    {
                        items[(int)SearchField.AND].Add(Tools.ReplaceBrackets(word.ToString(),false));
                    }
                    // At the end of the text, the previous word moves into OR even when OR already
                    // has words, which differs from the check used in the middle of the text.
                    if (fld == Logic.OR)
                    {
                        if (items[lastFld].Count > 0)
                        {
                            if (lastFld == (int)SearchField.Exact)
                            {
                                items[(int)SearchField.OR].Add("\"" + Tools.ReplaceBrackets(items[lastFld][items[lastFld].Count - 1], false) + "\"");
                            }
                            else
                            {
                                items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(items[lastFld][items[lastFld].Count - 1], false));
                            }
                            items[lastFld].RemoveAt(items[lastFld].Count - 1);
                        }
                        items[(int)SearchField.OR].Add(Tools.ReplaceBrackets(word.ToString(),false));
                    }
                }
            }

            /// <summary>
            /// Gathers the AND, exact and OR words into one list with brackets decoded. OR entries
            /// built by ParseString can still carry their surrounding quote characters.
            /// </summary>
            public List<string> GetKeywordsToHilight()
            {
                List<string>list=new List<string>();
                foreach (string s in items[(int)SearchField.AND])
                {
                    list.Add(Tools.ReplaceBrackets(s,false));
                }
                foreach (string s in items[(int)SearchField.Exact])
                {
                    list.Add(Tools.ReplaceBrackets(s,false));
                }
                foreach (string s in items[(int)SearchField.OR])
                {
                    list.Add(Tools.ReplaceBrackets(s,false));
                }
                return list;
            }
        }
    }
}
