// Stand-in for the document server: the web-service calls the client's NetCore makes, each answered
// from the data in Store. Method and parameter names are those of the proxy Client.AS.Service1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Client.AS;

namespace Server
{
    public class Service
    {
        const string NoSession = "Сеанс не найден или завершён. Войдите в систему снова.";
        readonly Store db;
        readonly Dictionary<int, string> sessions = new Dictionary<int, string>();
        int lastUid = new Random().Next(1, 10000) * 1000; // UIDs of an earlier run stay unknown
        /// <summary>http://host:port this server was reached at; set by Program before each call.</summary>
        public string BaseUrl;

        public Service(Store db) { this.db = db; }

        public OnLogin Login(UserCredential credential, string hashName, string clientVersion)
        {
            User u = db.Users.FirstOrDefault(x => credential != null && credential.Password == x.Password
                && string.Equals(credential.Login, x.Login, StringComparison.OrdinalIgnoreCase));
            if (u == null)
                return new OnLogin { UserStatus = Status(false, "Неверное имя пользователя или пароль.", 0) };
            sessions[++lastUid] = u.Login;
            UserLicence l = u.Licence;
            l.PartList = l.PartList ?? new int[0];
            l.TypeList = l.TypeList ?? new int[0];
            l.AllowCopy = l.AllowPrint = false; // the stand-in never grants copying or printing
            return new OnLogin
            {
                UserStatus = Status(true, "", lastUid), UserLicence = l,
                OnlineURL = BaseUrl + "/online.html", SupportURL = BaseUrl + "/support.html", UpdateURL = BaseUrl,
                DocType_Ver = db.DocTypes.Ver, Part_Ver = db.Parts.Ver, Status_Ver = db.Status.Ver, Orgs_Ver = db.Orgs.Ver,
                OrgsReg_Ver = db.OrgsReg.Ver, Press_Ver = db.Press.Ver, Words_Ver = db.Words.Ver
            };
        }

        public void Logout(UserCredential credential)
        {
            if (credential != null) sessions.Remove(credential.UID);
        }

        public UserStatus GetStatus(UserCredential credential)
        {
            return credential != null && sessions.ContainsKey(credential.UID)
                ? Status(true, "", credential.UID) : Status(false, NoSession, 0);
        }

        public bool Copy(UserCredential credential, int docId, int paragraphsCount, bool orig) { return false; }
        public bool Print(UserCredential credential, int docId, string printName, bool orig) { return false; }

        public DocTypesItem[] GetSpravDocTypes(UserCredential credential) { return List(credential, db.DocTypes); }
        public PartsItem[] GetSpravParts(UserCredential credential) { return List(credential, db.Parts); }
        public StatusItem[] GetSpravStatus(UserCredential credential) { return List(credential, db.Status); }
        public OrgsItem[] GetSpravOrgs(UserCredential credential) { return List(credential, db.Orgs); }
        public OrgsRegItem[] GetSpravOrgsReg(UserCredential credential) { return List(credential, db.OrgsReg); }
        public PressItem[] GetSpravPress(UserCredential credential) { return List(credential, db.Press); }
        public WordsItem[] GetSpravWords(UserCredential credential) { return List(credential, db.Words); }
        public RazdelItem[] GetSpravRazdel(UserCredential credential) { return List(credential, db.Razdel); }
        public LangItem[] GetSpravLangs(UserCredential credential) { return List(credential, db.Langs); }
        public LinkTypeItem[] GetSpravLinkType(UserCredential credential) { return List(credential, db.LinkType); }

        T[] List<T>(UserCredential credential, Sprav<T> list)
        {
            if (!GetStatus(credential).Connected) throw new InvalidOperationException(NoSession);
            return list.Items ?? new T[0];
        }

        public SearchResult FindDocuments(UserCredential credential, SearchQuery query)
        {
            UserStatus st = GetStatus(credential);
            if (!st.Connected) return new SearchResult { UserStatus = st, Items = new SearchResultItem[0] };
            SearchQuery q = query ?? new SearchQuery();
            string sortBy = q.SortBy == SortBy.Publisher ? "Press" : q.SortBy == SortBy.Regulator ? "OrgReg" : q.SortBy.ToString();
            Func<Doc, object> key = d => typeof(DocItem).GetProperty(sortBy).GetValue(d.Meta) ?? "";
            var cmp = Comparer<object>.Create((a, b) => a is string
                ? string.Compare((string)a, (string)b, StringComparison.InvariantCultureIgnoreCase) : ((IComparable)a).CompareTo(b));
            List<Doc> found = db.Docs.Where(d => Matches(d, q)).ToList();
            IEnumerable<Doc> sorted = (q.SortAscend ? found.OrderBy(key, cmp) : found.OrderByDescending(key, cmp)).ThenBy(d => d.Meta.Id);
            return new SearchResult
            {
                UserStatus = st, TotalDocs = found.Count,
                Items = sorted.Take(q.MaxResultNumber > 0 ? q.MaxResultNumber : found.Count).Select(d => Copy<SearchResultItem>(d.Meta)).ToArray()
            };
        }

        static bool Matches(Doc d, SearchQuery q)
        {
            DocItem m = d.Meta;
            return Has(m.Name, q.Name) && Has(m.OName, q.OName) && Has(m.DocNumber, q.DocNumber)
                && Keywords(d.Text, q.Txt) && Keywords(d.OText, q.OTxt)
                && In(q.Part, m.Part) && In(q.DocType, m.DocType) && In(q.Status, m.Status) && In(q.Lang, m.Lang)
                && (q.Types == null || q.Types.Length == 0 || (m.Thematics ?? new int[0]).Intersect(q.Types).Any())
                && (q.Organization == 0 || q.Organization == m.Org) && (q.OrgRegulator == 0 || q.OrgRegulator == m.OrgReg)
                && (q.Press == 0 || q.Press == m.Press) && (q.Id == 0 || q.Id == m.Id)
                && InDates(m.DateAccept, q.DateAccept1, q.DateAccept2) && InDates(m.DateEntry, q.DateEntry1, q.DateEntry2)
                && (q.Visible == 4 || q.Visible == m.Visible); // 4 is the client's "all documents"
        }

        /// <summary>Case-insensitive substring; '' (the client's SQL-style quote) is read as '.</summary>
        static bool Has(string text, string part)
        {
            return string.IsNullOrWhiteSpace(part)
                || (text ?? "").IndexOf(part.Trim().Replace("''", "'"), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        static bool In(int[] allowed, int value) { return allowed == null || allowed.Length == 0 || allowed.Contains(value); }

        /// <summary>Every term must occur; "quoted phrases" count as one term; terms joined by ИЛИ or OR
        /// (any case, as the client parses them) form one group of which one must occur.</summary>
        static bool Keywords(string text, string query)
        {
            var groups = new List<List<string>>();
            bool or = false;
            foreach (Match t in Regex.Matches(query ?? "", "\"([^\"]*)\"?|[^\\s\"()]+"))
            {
                bool quoted = t.Groups[1].Success;
                string w = quoted ? t.Groups[1].Value.Trim() : t.Value;
                if (!quoted && (w.Equals("ИЛИ", StringComparison.OrdinalIgnoreCase) || w.Equals("OR", StringComparison.OrdinalIgnoreCase)))
                    or = groups.Count > 0;
                else if (w != "")
                {
                    if (or) groups[groups.Count - 1].Add(w); else groups.Add(new List<string> { w });
                    or = false;
                }
            }
            return groups.All(g => g.Any(w => Has(text, w)));
        }

        /// <summary>MinValue is unset; one date set means that day, two an inclusive range.</summary>
        static bool InDates(DateTime value, DateTime d1, DateTime d2)
        {
            if (d1 == DateTime.MinValue) d1 = d2;
            if (d2 == DateTime.MinValue) d2 = d1;
            if (d1 == DateTime.MinValue) return true;
            return value.Date >= (d1 < d2 ? d1 : d2).Date && value.Date <= (d1 < d2 ? d2 : d1).Date;
        }

        public DocEntry GetDocument(UserCredential credential, int docId, bool withContent)
        {
            UserStatus st = GetStatus(credential);
            Doc d = db.Find(docId);
            if (!st.Connected || d == null)
            {
                // A missing document leaves the session alone (NetCore takes Connected from this answer).
                if (st.Connected) st.ErrorMessage = "Документ " + docId + " не найден.";
                return new DocEntry { UserStatus = st };
            }
            DocItem item = Copy<DocItem>(d.Meta);
            item.Thematics = item.Thematics ?? new int[0];
            item.Comments = item.Comments ?? new CommentItem[0];
            item.LinkFrom = Links(docId, true);
            item.LinkTo = Links(docId, false);
            item.Ogl = d.Ogl;
            item.OOgl = d.OOgl;
            if (withContent)
            {
                item.OContent = d.OContent;
                item.Content = d.Content;
            }
            return new DocEntry { UserStatus = st, DocItem = item };
        }

        /// <summary>LinkFrom: the documents id links to; LinkTo: those linking to it. A type 1 link
        /// (other parts of one document) is listed both ways on both documents.</summary>
        DocLinkItem[] Links(int id, bool from)
        {
            return db.Links.Where(l => (from ? l.From : l.To) == id || l.Type == 1 && (from ? l.To : l.From) == id)
                .Select(l =>
                {
                    DocItem other = db.Find(l.From == id ? l.To : l.From).Meta;
                    DocLinkItem r = Copy<DocLinkItem>(other);
                    r.DocId = other.Id;
                    r.LinkType = l.Type;
                    return r;
                }).ToArray();
        }

        /// <summary>Copies the document's properties into a T that has properties of the same names.</summary>
        static T Copy<T>(DocItem m) where T : new()
        {
            var r = new T();
            foreach (var p in typeof(T).GetProperties())
            {
                var s = typeof(DocItem).GetProperty(p.Name);
                if (s != null) p.SetValue(r, s.GetValue(m));
            }
            return r;
        }

        static UserStatus Status(bool connected, string message, int uid)
        {
            return new UserStatus { Connected = connected, ErrorMessage = message, UID = uid };
        }
    }
}
