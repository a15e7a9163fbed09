// Replaces the licensing library's machine-identity reader (MachineInfo.GetInfo): the processor id
// and a volume serial number of this machine, each as hexadecimal text of 8 characters. On
// Windows they come from WMI (Win32_Processor.ProcessorId) and GetVolumeInformation; on Linux
// under Mono from the CPUID signature in /proc/cpuinfo and the file-system id (statvfs f_fsid).
using System;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;

namespace MachineInfo
{
    public static class GetInfo
    {
        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>The processor id: on Linux the CPUID signature (EAX of leaf 1) rebuilt from
        /// the family, model and stepping the kernel reports.</summary>
        public static string GetCPUId()
        {
            if (IsWindows)
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
                {
                    foreach (ManagementBaseObject processor in searcher.Get())
                    {
                        object id = processor["ProcessorId"];
                        if (id != null)
                            return id.ToString();
                    }
                }
                return 0.ToString("X8");
            }
            int family = 0, model = 0, stepping = 0;
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                    continue;
                string key = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                if (key == "cpu family")
                    int.TryParse(value, out family);
                else if (key == "model")
                    int.TryParse(value, out model);
                else if (key == "stepping")
                    int.TryParse(value, out stepping);
                else if (key.Length == 0)
                    break;
            }
            int baseFamily = Math.Min(family, 15);
            int signature = (stepping & 0xF) | ((model & 0xF) << 4) | (baseFamily << 8) | ((model >> 4) << 16) | ((family - baseFamily) << 20);
            return signature.ToString("X8", CultureInfo.InvariantCulture);
        }

        /// <summary>The serial number of the volume that holds <paramref name="drive"/> (null: the
        /// system volume, "/" on Linux).</summary>
        public static string GetVolumeSerial(string drive)
        {
            if (IsWindows)
            {
                string root = drive ?? Path.GetPathRoot(Environment.SystemDirectory);
                if (!root.EndsWith("\\"))
                    root += "\\";
                uint serial, maxLength, flags;
                GetVolumeInformation(root, null, 0, out serial, out maxLength, out flags, null, 0);
                return serial.ToString("X8", CultureInfo.InvariantCulture);
            }
            // struct statvfs on 64-bit Linux: eight 8-byte counts, then f_fsid.
            byte[] buffer = new byte[256];
            if (statvfs(drive ?? "/", buffer) != 0)
                throw new IOException("statvfs failed for " + (drive ?? "/"));
            ulong fsid = BitConverter.ToUInt64(buffer, 64);
            return ((uint)(fsid ^ (fsid >> 32))).ToString("X8", CultureInfo.InvariantCulture);
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize, out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags, StringBuilder fileSystemNameBuffer, int nFileSystemNameSize);

        [DllImport("libc", SetLastError = true)]
        private static extern int statvfs(string path, [Out] byte[] buffer);
    }
}
