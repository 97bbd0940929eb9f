/*
 * Holds process-wide settings as static state: folders, reference collections, quick-search lists,
 * the colors and fonts of the custom controls, update and connection options, licence limits and
 * data file paths. The file path properties combine DataFolderPath with Options.dbPref, and the
 * version properties read the slot chosen by Options.dbIndex. Changing those two fields therefore
 * switches the active database. Every field is mutable and is initialized once, when the type is
 * first used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    public static class Global
    {
        public static string AppName = "NorreMex";
        /// <summary>
        /// Folder and file paths start empty. The data file paths below are built from
        /// DataFolderPath, so it needs a value before any of them is read.
        /// </summary>
        public static string DataFolderPath = "";
        public static string LogFolderPath = "";
        public static string UpdateFolderPath = "";
        public static string ConfigFilePath = "";
        public static string HWKey = "";
        //справочники документов
        public static string HelpNamespace = "HelpClient.chm";
        /// <summary>
        /// One shared instance of each reference collection is created when Global is first
        /// touched. Most have a file path property with a matching name at the end of this class;
        /// SpravRazdelResult is a plain list of ids with none.
        /// </summary>
        public static DocTypesItems SpravDocTypes = new DocTypesItems();
        public static PartsItems SpravParts = new PartsItems();
        public static StatusItems SpravStatus = new StatusItems();
        public static OrgsItems SpravOrgs = new OrgsItems();
        public static OrgsRegItems SpravOrgsReg = new OrgsRegItems();
        public static PressItems SpravPress = new PressItems();
        public static WordsItems SpravWords = new WordsItems();
        public static RazdelItems SpravRazdel = new RazdelItems();
        public static List<int> SpravRazdelResult = new List<int>();
        public static LangItems SpravLangs = new LangItems();
        public static LinkTypeItems SpravLinkType = new LinkTypeItems();
        public static RecentItems SpravRecent = new RecentItems();
        public static HistoryItems SpravHistory = new HistoryItems();
        public static FavoriteItems SpravFavorite = new FavoriteItems();
        public static OnControlItems SpravControl = new OnControlItems();

        //быстрый поиск
        public static List<int> QSJurisdictions = new List<int>();
        public static List<int> QSThematics = new List<int>();
        public static List<int> QSDocTypes = new List<int>();


        //readonly нельзя!
        public static Color ELForeColor = Color.FromArgb(255, 14, 69, 120);
        public static Color ELActiveLinkColor = Color.FromArgb(255, 52, 148, 207);
        public static Color ELSelectionColor = Color.FromArgb(255, 178, 217, 255);
        public static Color ELHighLightColor = Color.FromArgb(255, 224, 240, 255);
        public static Color ELHighLightEditorColor = Color.FromArgb(255, 247, 147, 30);
        /// <summary>
        /// Alpha 100 of 255 makes this selection color about 39 percent opaque, so what lies
        /// beneath stays visible.
        /// </summary>
        public static Color ELSelectionEditorColor = Color.FromArgb(100, 63, 160, 255);
        public static Color ELInfoWndColor = Color.FromArgb(255, 255, 248, 227);

        /// <summary>
        /// The semi-transparent tints use alpha 20, about 8 percent opacity. The demo tint below
        /// uses 70, about 27 percent.
        /// </summary>
        public static Color ELSemiTransparentGray = Color.FromArgb(20, 155, 155, 155);

        public static Color ELSemiTransparentRed = Color.FromArgb(20, 153, 0, 0);
        public static Color ELSemiTransparentGreen = Color.FromArgb(20, 0, 102, 0);

        public static Color ELSemiTransparentDemo = Color.FromArgb(70, 253, 238, 33);

        /// <summary>
        /// These are shared font instances, so every control gets the same object and disposing one
        /// here affects all of them. The last argument is a GDI character set, passed through
        /// unchanged.
        /// </summary>
        public static Font ELTextFont = new Font("Tahoma", 10.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        public static Font ELTextFontSmall = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        public static Font ELBoldTextFont = new Font("Tahoma", 10.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
        public static Font ELBoldTextFontSmall = new Font("Tahoma", 8f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));

        public static Font ELH1Font = new Font("Tahoma", 20f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        public static Font ELH2Font = new Font("Tahoma", 14f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        public static Font ELH3Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));

        public static string OnlineURL;
        public static string SupportURL;
        /// <summary>
        /// Stays null until assigned, while the update check and package file names next to it have
        /// fixed defaults.
        /// </summary>
        public static string UpdateURL = null;
        public static string UpdateVersion = "version.txt";
        public static string UpdateFile = "update.zip";
        public static bool IsDemo = false;
        public static NetCore nc = null;

        public static string HelpTopic = "about.html";

        #region subclasses

        public static class Options
        {
            /// <summary>
            /// maxDB sizes every per-database version array, so dbIndex must stay at 0 or 1. Any
            /// other value makes the version properties throw IndexOutOfRangeException.
            /// </summary>
            public const int maxDB = 2;
            public static int dbIndex = 0;
            /// <summary>
            /// dbPref is appended to every data file name below; for example, dbPref "_2" turns
            /// words.dat into words_2.dat.
            /// </summary>
            public static string dbPref = "";
            public static string[] DefAddress = new string[] { "http://node1.lawservice.example/service1.asmx", "http://node2.lawservice.example/service1.asmx", "http://node3.lawservice.example/service1.asmx" };
            /// <summary>
            /// Starts as a separate copy of DefAddress, so adding or removing addresses leaves the
            /// defaults intact.
            /// </summary>
            public static List<string> Address = new List<string>(DefAddress);
            //версии
            public static int[] _docType_Ver = new int[maxDB];
            public static int[] _orgs_Ver = new int[maxDB];
            public static int[] _orgsReg_Ver = new int[maxDB];
            public static int[] _part_Ver = new int[maxDB];
            public static int[] _press_Ver = new int[maxDB];
            public static int[] _status_Ver = new int[maxDB];
            public static int[] _words_Ver = new int[maxDB];
          
            /// <summary>
            /// Each property reads and writes its array at dbIndex. With dbIndex 1, setting
            /// Words_Ver to 7 stores 7 in _words_Ver[1] and leaves database 0's value alone.
            /// </summary>
            public static int Words_Ver { get { return _words_Ver[dbIndex]; } set { _words_Ver[dbIndex] = value; } }
            public static int Orgs_Ver { get { return _orgs_Ver[dbIndex]; } set { _orgs_Ver[dbIndex] = value; } }
            public static int Press_Ver { get { return _press_Ver[dbIndex]; } set { _press_Ver[dbIndex] = value; } }
            public static int Status_Ver { get { return _status_Ver[dbIndex]; } set { _status_Ver[dbIndex] = value; } }
            public static int Part_Ver { get { return _part_Ver[dbIndex]; } set { _part_Ver[dbIndex] = value; } }
            public static int DocType_Ver { get { return _docType_Ver[dbIndex]; } set { _docType_Ver[dbIndex] = value; } }
            public static int OrgsReg_Ver { get { return _orgsReg_Ver[dbIndex]; } set { _orgsReg_Ver[dbIndex] = value; } }

            //Proxy
            public static string Proxy = "";
            public static string ProxyUserName = "";
            public static string ProxyPassword = "";
            //на сервере
            public static int MaxResultNumber = 50;
        }

        /// <summary>
        /// These margins are static fields, not constants, so they can be changed while the program
        /// runs.
        /// </summary>
        public static class ShadowMargins
        {
            public static int LeftMargin = 60;
            public static int BottomMargin = 50;
            public static int CloseButtonMargins = 10;
        }
        
        /// <summary>
        /// The defaults allow copying and printing, set both Max limits to 0 and set DateExpiration
        /// to the default DateTime, its minimum value. The allowed id arrays start empty rather
        /// than null.
        /// </summary>
        public static class UserLicence
        {
            public static bool AllowCopy = true;
            public static bool AllowPrint = true;
            public static DateTime DateExpiration = new DateTime();
            public static int MaxOpenDocs = 0;
            public static int MaxSessions = 0;
            //разрешенные разделы
            public static int[] Jurisdictions = new int[] { };
            //разрешенные тематики
            public static int[] Thematics = new int[] { };
            public static bool AllowAllOriginalParts = true;
            public static bool AllowAllOriginalTypes = true;
        }

        /// <summary>
        /// LinksToControl is private to Global and has six members. LinkTypesCount repeats that
        /// count by hand, so adding or removing a member needs a matching change there.
        /// </summary>
        enum LinksToControl
        {
            Amend, Repeal, Revise, Interpret, Addition, Cases
        }
        public static int LinkTypesCount = 6;
        #endregion

        #region Файлы отображения

        /// <summary>
        /// Each path is rebuilt on every read from DataFolderPath, a backslash, the base name,
        /// dbPref and ".dat". With DataFolderPath "data" and dbPref "_2", this gives
        /// data\doctype_2.dat, and changing either field moves all the files at once.
        /// </summary>
        public static string SpravDocTypePath
        {
            get
            {
                return DataFolderPath + "\\doctype" + Options.dbPref + ".dat";
            }
        }
        public static string SpravPartsPath
        {
            get
            {
                return DataFolderPath + "\\parts" + Options.dbPref + ".dat";
            }
        }
        public static string SpravOrgsPath
        {
            get
            {
                return DataFolderPath + "\\orgs" + Options.dbPref + ".dat";
            }
        }
        public static string SpravOrgsRegPath
        {
            get
            {
                return DataFolderPath + "\\orgsreg" + Options.dbPref + ".dat";
            }
        }
        public static string SpravPressPath
        {
            get
            {
                return DataFolderPath + "\\press" + Options.dbPref + ".dat";
            }
        }
        public static string SpravStatusPath
        {
            get
            {
                return DataFolderPath + "\\status" + Options.dbPref + ".dat";
            }
        }
        public static string SpravWordsPath
        {
            get
            {
                return DataFolderPath + "\\words" + Options.dbPref + ".dat";
            }
        }
        public static string SpravRazdelPath
        {
            get
            {
                return DataFolderPath + "\\razdel" + Options.dbPref + ".dat";
            }
        }
        public static string SpravLangsPath
        {
            get
            {
                return DataFolderPath + "\\langs" + Options.dbPref + ".dat";
            }
        }
        public static string SpravLinkTypePath
        {
            get
            {
                return DataFolderPath + "\\linktype" + Options.dbPref + ".dat";
            }
        }
        public static string SpravRecentPath
        {
            get
            {
                return DataFolderPath + "\\recent" + Options.dbPref + ".dat";
            }
        }
        public static string SpravHistoryPath
        {
            get
            {
                return DataFolderPath + "\\history" + Options.dbPref + ".dat";
            }
        }
        public static string SpravFavoritePath
        {
            get
            {
                return DataFolderPath + "\\favorite" + Options.dbPref + ".dat";
            }
        }
        public static string SpravToControlPath
        {
            get
            {
                return DataFolderPath + "\\control" + Options.dbPref + ".dat";
            }
        }
        #endregion
    }
}
