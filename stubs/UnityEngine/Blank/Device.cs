// Stand-in for the Unity engine: Screen, Resolution, SystemInfo, Handheld and Ping, answered from this machine (a 1280x720 display).
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public sealed class Screen
    {
        private static int s_Width = 1280;
        private static int s_Height = 720;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = s_Width, height = s_Height }; }
        }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SystemInfo
    {
        private static string s_DeviceId;

        // Stable for this machine.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_DeviceId == null)
                {
                    // Hashes only the machine name, so machines with the same name share an
                    // identifier and renaming the machine changes it; Unity derives it from the
                    // device's hardware instead.
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                    s_DeviceId = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return s_DeviceId;
            }
        }

        public static string deviceModel { get { return "stand-in"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }

        // Megabytes of memory available to the process.
        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        // There is no graphics device headless.
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
    }

    public sealed class Handheld
    {
        public static void Vibrate()
        {
        }
    }

    // An ICMP echo to the address, started on construction; time is the round trip in milliseconds, -1 on failure.
    public sealed class Ping
    {
        private readonly Task<int> m_Task;

        public Ping(string address)
        {
            m_Task = Send(address);
        }

        public bool isDone
        {
            get { return m_Task.IsCompleted; }
        }

        public int time
        {
            get { return m_Task.IsCompleted ? m_Task.Result : -1; }
        }

        private static async Task<int> Send(string address)
        {
            try
            {
                using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    // SendPingAsync also resolves host names, unlike Unity's Ping, which takes an
                    // IP address; a reply slower than 2000 ms fails, and time then gives -1.
                    System.Net.NetworkInformation.PingReply reply = await ping.SendPingAsync(address, 2000).ConfigureAwait(false);
                    return reply.Status == System.Net.NetworkInformation.IPStatus.Success ? (int)reply.RoundtripTime : -1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
