/*
 * Starts the test server under mono once per process and hands out its URL, which is cached in url
 * after the first call. Connect points the global address list at that URL and logs a new NetCore
 * in as user/user. It fails the test with the connection message if the login is refused.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// stubs/Server, started once on a free port and stopped when the tests end.
    /// </summary>
    static class StandInServer
    {
        static string url;

        public static string Url
        {
            get
            {
                if (url != null) return url;
                string d = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries to the folder that holds Client.csproj, under
                // which stubs/Server is built.
                while (!File.Exists(Path.Combine(d, "Client.csproj")))
                    d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
                string exe = Path.Combine(d, "stubs", "Server", "bin", "Debug", "net48", "Server.exe");
                // Port 0 lets the system pick a free loopback port, and the listener is stopped at
                // once so the server can bind that port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Process server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false });
                // Kills the server when the test domain unloads or the process exits, whichever
                // comes first.
                EventHandler stop = (s, e) => { if (!server.HasExited) server.Kill(); };
                AppDomain.CurrentDomain.DomainUnload += stop;
                AppDomain.CurrentDomain.ProcessExit += stop;
                // Waits up to 100 times at 100 ms, 10 s in all, until the server accepts a TCP
                // connection.
                for (int i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { System.Threading.Thread.Sleep(100); }
                }
                url = "http://127.0.0.1:" + port + "/service1.asmx";
                return url;
            }
        }

        /// <summary>A NetCore logged in to the stand-in server as user/user.</summary>
        public static NetCore Connect(out AS.OnLogin info)
        {
            Global.Options.Address.Clear();
            Global.Options.Address.Add(Url);
            NetCore nc = new NetCore(null);
            info = nc.Login("user", "user", "hw", "hash");
            Assert.True(nc.ConnectionState.Connected, nc.ConnectionState.Message);
            return nc;
        }
    }
}
