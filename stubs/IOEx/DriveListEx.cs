// Stand-in for the outside IOEx library: lists the physical drives with their serial numbers.
// It reads them where this system exposes them (Linux: /sys/block/<disk>/device/serial or
// /dev/disk/by-id names); a drive without a readable serial is left out.
using System;
using System.Collections.Generic;
using System.IO;

namespace IOEx
{
    public class DriveInfoEx
    {
        public DriveInfoEx(string serialNumber)
        {
            SerialNumber = serialNumber;
        }

        public string SerialNumber { get; private set; }
    }

    public class DriveListEx : List<DriveInfoEx>
    {
        public void Load()
        {
            Clear();
            if (Directory.Exists("/sys/block"))
            {
                foreach (string disk in Directory.GetDirectories("/sys/block"))
                {
                    string serialFile = Path.Combine(disk, "device/serial");
                    if (File.Exists(serialFile))
                    {
                        string serial = File.ReadAllText(serialFile).Trim();
                        if (serial.Length > 0)
                            Add(new DriveInfoEx(serial));
                    }
                }
            }
            if (Count == 0 && Directory.Exists("/dev/disk/by-id"))
            {
                foreach (string link in Directory.GetFiles("/dev/disk/by-id"))
                {
                    string name = Path.GetFileName(link);
                    // names such as ata-MODEL_SERIAL; partitions (-partN) repeat the disk
                    if (name.Contains("-part")) continue;
                    int underscore = name.LastIndexOf('_');
                    if (underscore > 0 && underscore < name.Length - 1)
                        Add(new DriveInfoEx(name.Substring(underscore + 1)));
                }
            }
        }
    }
}
