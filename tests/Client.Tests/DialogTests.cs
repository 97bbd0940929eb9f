using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Client;
using Xunit;

namespace Client.Tests
{
    [Collection("Global state")]
    public class DialogTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "clienttests-" + Guid.NewGuid().ToString("N"));

        public DialogTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control c in parent.Controls)
            {
                if (match(c)) return c;
                Control found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        // frmInform is shown the way TransparentForm.DisplayInfoWindow shows it: added to a parent
        // and made visible, which builds its controls.
        static Form ShowInform(AS.DocItem doc, Form host)
        {
            Form inform = new frmInform(doc, true, new Rectangle(0, 0, 800, 500));
            host.Controls.Add(inform);
            host.Show();
            inform.Show();
            Application.DoEvents();
            return inform;
        }

        [Fact]
        public void InformShowsCommentsAndNoCommentsWhenThereAreNone()
        {
            using (Form host = new Form())
            {
                AS.DocItem doc = new AS.DocItem { Id = 1, Comments = new[] {
                    new AS.CommentItem { Date = new DateTime(2011, 1, 2), Comment = "Amended by Act 5", Source = "Gazette" } } };
                DataGridView grid = (DataGridView)Find(ShowInform(doc, host), c => c is DataGridView);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Amended by Act 5", grid.Rows[0].Cells[1].Value);
                Assert.Equal("Gazette", grid.Rows[0].Cells[2].Value);

                Form none = ShowInform(new AS.DocItem { Id = 2 }, host);
                Assert.Null(Find(none, c => c is DataGridView));
                Assert.NotNull(Find(none, c => c.Text == Localizable.Inform.NoComments[Localizable.lang]));
            }
        }

        // --- Tests against the stand-in server (stubs/Server, Part 3). They are skipped while
        // --- neither CLIENT_TEST_SERVER_URL is set nor stubs/Server/bin/Debug/net48/Server.exe is built.

        static NetCore Connect(out AS.OnLogin info)
        {
            Global.Options.Address.Clear();
            Global.Options.Address.Add(StandInServer.Url);
            NetCore nc = new NetCore(null);
            info = nc.Login("user", "user", "hw", "hash");
            Assert.True(nc.ConnectionState.Connected, nc.ConnectionState.Message);
            return nc;
        }

        [ServerFact]
        public void UpdateSpravWritesStaleListsRaisesVersionsAndLeavesCurrentListAlone()
        {
            Global.DataFolderPath = dir;
            Global.Options.dbIndex = 0;
            Global.Options.dbPref = "";
            AS.OnLogin info;
            NetCore nc = Connect(out info);
            Global.Options.Part_Ver = Global.Options.Status_Ver = Global.Options.Orgs_Ver = Global.Options.OrgsReg_Ver = 0;
            Global.Options.Press_Ver = Global.Options.Words_Ver = 0;
            // the document types are current: same version, file present
            Global.Options.DocType_Ver = info.DocType_Ver;
            File.WriteAllText(Path.Combine(dir, "doctype.dat"), "1|kept|\r\n");

            using (frmUpdateSprav f = new frmUpdateSprav(info, Tools.GetInvalidSpravCount(info), nc))
                Assert.Equal(DialogResult.OK, f.ShowDialog());

            Assert.Equal("1|kept|\r\n", File.ReadAllText(Path.Combine(dir, "doctype.dat")));
            foreach (string name in new[] { "parts", "status", "orgs", "orgsreg", "press", "words", "razdel", "langs", "linktype" })
                Assert.True(new FileInfo(Path.Combine(dir, name + ".dat")).Length > 0, name);
            Assert.Equal(new[] { info.Part_Ver, info.Status_Ver, info.Orgs_Ver, info.OrgsReg_Ver, info.Press_Ver, info.Words_Ver },
                new[] { Global.Options.Part_Ver, Global.Options.Status_Ver, Global.Options.Orgs_Ver, Global.Options.OrgsReg_Ver, Global.Options.Press_Ver, Global.Options.Words_Ver });
        }

        [ServerFact]
        public void LoadDocReturnsDocumentWithContent()
        {
            AS.OnLogin info;
            Global.nc = Connect(out info);
            // any document the server has: the first of an empty query
            int id = Global.nc.FindDocuments(new AS.SearchQuery()).Items[0].Id;

            using (frmLoadDoc f = new frmLoadDoc(id))
            {
                Assert.Equal(DialogResult.OK, f.ShowDialog());
                Assert.Equal(id, f.DocEntry.DocItem.Id);
                Assert.NotEmpty(f.DocEntry.DocItem.Content);
            }
        }
    }

    public sealed class ServerFactAttribute : FactAttribute
    {
        public ServerFactAttribute()
        {
            if (StandInServer.Available == false)
                Skip = "stand-in server not available: set CLIENT_TEST_SERVER_URL or build stubs/Server";
        }
    }

    /// <summary>
    /// The server at CLIENT_TEST_SERVER_URL, or stubs/Server started once on a free port and
    /// stopped when the tests end.
    /// </summary>
    static class StandInServer
    {
        static readonly string EnvUrl = Environment.GetEnvironmentVariable("CLIENT_TEST_SERVER_URL");
        static readonly string Exe = FindExe();
        static string url;

        public static bool Available { get { return !String.IsNullOrEmpty(EnvUrl) || File.Exists(Exe); } }

        static string FindExe()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (d != null && !File.Exists(Path.Combine(d, "Client.csproj")))
                d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
            return d == null ? "" : Path.Combine(d, "stubs", "Server", "bin", "Debug", "net48", "Server.exe");
        }

        public static string Url
        {
            get
            {
                if (!String.IsNullOrEmpty(EnvUrl)) return EnvUrl;
                if (url != null) return url;
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Process server = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" " + port) { UseShellExecute = false });
                EventHandler stop = (s, e) => { if (!server.HasExited) server.Kill(); };
                AppDomain.CurrentDomain.DomainUnload += stop;
                AppDomain.CurrentDomain.ProcessExit += stop;
                for (int i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { System.Threading.Thread.Sleep(100); }
                }
                url = "http://127.0.0.1:" + port + "/service1.asmx";
                return url;
            }
        }
    }
}
