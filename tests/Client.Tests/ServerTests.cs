/*
 * Calls NetCore directly against the server that StandInServer starts, with no window open except
 * the message box of the last test. Each test logs in its own NetCore through
 * StandInServer.Connect, which also points Global.Options.Address at the server. The tests then
 * check login, search filters, document content, licence refusals and the session check.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Client.Tests
{
    // The program's NetCore against the stand-in server of stubs/Server.
    [Collection("Global state")]
    public class ServerTests
    {
        /// <summary>
        /// The ids are sorted so the checks do not depend on the order in which the server returns
        /// the items.
        /// </summary>
        static int[] Ids(AS.SearchResult result) { return result.Items.Select(i => i.Id).OrderBy(i => i).ToArray(); }

        [Fact]
        public void LoginIsAcceptedAndAWrongPasswordRefusedWithItsMessage()
        {
            AS.OnLogin info;
            NetCore nc = StandInServer.Connect(out info);
            Assert.NotEqual(0, nc.ConnectionState.Credential.UID);
            Assert.False(info.UserLicence.AllowCopy);

            // This NetCore takes its address from Global.Options.Address, which Connect set just
            // above.
            NetCore wrong = new NetCore(null);
            wrong.Login("user", "nope", "hw", "hash");
            Assert.False(wrong.ConnectionState.Connected);
            Assert.Equal("Неверное имя пользователя или пароль.", wrong.ConnectionState.Message);
        }

        [Fact]
        public void SearchIsNarrowedByOrKeywordsJurisdictionAndDateRange()
        {
            AS.OnLogin info;
            NetCore nc = StandInServer.Connect(out info);
            AS.SearchQuery query = new AS.SearchQuery { Txt = "надзорн ИЛИ Комиссар ИЛИ процентов", Visible = 1 };
            Assert.Equal(new[] { 2, 3, 5, 8, 9 }, Ids(nc.FindDocuments(query)));
            // Restricting the search to parts 1 and 3 drops document 5 from the five found.
            query.Part = new[] { 1, 3 };
            Assert.Equal(new[] { 2, 3, 8, 9 }, Ids(nc.FindDocuments(query)));
            query.DateAccept1 = new DateTime(2016, 1, 1);
            query.DateAccept2 = new DateTime(2019, 12, 31);
            AS.SearchResult result = nc.FindDocuments(query);
            // The DateAccept range from 2016 to 2019 keeps documents 3 and 8, and TotalDocs counts
            // the same two.
            Assert.Equal(new[] { 3, 8 }, Ids(result));
            Assert.Equal(2, result.TotalDocs);
        }

        [Fact]
        public void DocumentComesWithItsContentAsAnOdfPackage()
        {
            AS.OnLogin info;
            NetCore nc = StandInServer.Connect(out info);
            // With false as the second argument, the document comes without Content.
            Assert.Null(nc.GetDocument(7, false).DocItem.Content);
            AS.DocItem doc = nc.GetDocument(7, true).DocItem;
            Assert.Equal(new[] { 6, 8, 9 }, doc.LinkTo.Select(l => l.DocId).OrderBy(i => i).ToArray());
            // Content and OContent are each a zip package whose content.xml must hold a table row.
            foreach (byte[] package in new[] { doc.Content, doc.OContent })
                using (ZipArchive zip = new ZipArchive(new MemoryStream(package)))
                    Assert.Contains("table:table-row", new StreamReader(zip.GetEntry("content.xml").Open()).ReadToEnd());
        }

        [Fact]
        public void CopyAndPrintAreRefusedByTheLicenceCheck()
        {
            AS.OnLogin info;
            NetCore nc = StandInServer.Connect(out info);
            Assert.False(nc.Copy(7, 1, true));
            Assert.False(nc.Print(7, "printer", false));
            // The refusals leave the session connected.
            Assert.True(nc.ConnectionState.Connected);
        }

        [Fact]
        public void StatusCheckReportsASessionTheServerEnded()
        {
            AS.OnLogin info;
            NetCore nc = StandInServer.Connect(out info);
            // Logging out through WS ends the session on the server while nc's ConnectionState
            // still reads connected.
            nc.WS.Logout(nc.ConnectionState.Credential);   // the session ends on the server's side
            SynchronizationContext.SetSynchronizationContext(null);   // the answer (and its message box) on a pool thread
            nc.GetStatus();
            // Polls up to 100 times at 50 ms, 5 s in all, for the status answer to arrive on the
            // pool thread.
            for (int i = 0; i < 100 && nc.ConnectionState.Connected; i++)
                Thread.Sleep(50);
            Assert.False(nc.ConnectionState.Connected);
            Assert.Contains("Сеанс", nc.ConnectionState.Message);
            // the user reads the message and closes it
            Form message = MainWindow.WaitForMessageBox();
            // The box belongs to the pool thread, so it is closed through Invoke on that thread.
            message.Invoke(new Action(message.Close));
        }
    }
}
