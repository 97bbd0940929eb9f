// Stand-in for the program's outside updater (updater.exe): started by UpdateApp with the data
// folder as its argument once update.zip is downloaded into <data folder>\Update. It waits for the
// client to exit, then unpacks update.zip into the data folder, replacing older files; the next
// start of the client finds the newer copy there (UpdateApp.StartNewVersionInDataFolder).
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;

static class Updater
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: updater.exe <data folder>");
            return 2;
        }
        string dataFolder = args[0].Replace('\\', Path.DirectorySeparatorChar);
        string zip = Path.Combine(Path.Combine(dataFolder, "Update"), "update.zip");
        // the client exits a moment after starting this program; files it holds may still be open
        for (int attempt = 0; ; attempt++)
        {
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string target = Path.Combine(dataFolder, entry.FullName);
                        if (entry.Name.Length == 0)
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                return 0;
            }
            catch (IOException e)
            {
                if (attempt == 10)
                {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                }
                Thread.Sleep(500);
            }
        }
    }
}
