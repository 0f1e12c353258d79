/*
 * Measures the network throughput of active adapters, either as periodic pushed reports or as
 * on-demand reads. RefreshNetworkInfo, called by the constructor, collects the interfaces that are
 * up, keys them by Description, and records their current IPv4 byte counters and timestamps as
 * baselines. After StartReportSpeed, a timer calls CalculateCurrentNetworkSpeed on each Interval,
 * and that method raises UpdateNetworkEvent with byte deltas for the MonitorNetworkInterface
 * adapter. GetUploadSpeedByNetworkInterface and GetDownloadSpeedByNetworkInterface keep their own
 * baselines, so polling them does not disturb the timer's deltas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Net.NetworkInformation;
using System.Diagnostics;


namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public sealed class clsNetworkInfo
    {

        /// <summary>
        /// The arguments are bytes sent and received since the previous tick, not per-second rates.
        /// Pass them through ConvertToString to scale them by Interval.
        /// </summary>
        public delegate void UpdateNetworkSpeedHandler(long UploadSpeed, long DownloadSpeed);
        public event UpdateNetworkSpeedHandler UpdateNetworkEvent;

        public List<NetworkInterface> ActiveNetworkInterfaces { get; set; }
        public List<string> NetworkCards { get; set; }

        /// <summary>
        /// Maps each up interface's Description to the interface. RefreshNetworkInfo fills it, and
        /// the pull-style speed methods read it.
        /// </summary>
        private readonly Dictionary<string, NetworkInterface> ActivNetworkInterfaceDict = new Dictionary<string, NetworkInterface>();

        /// <summary>
        /// These are the baselines for the timer path, which reads and overwrites them on every
        /// tick.
        /// </summary>
        private readonly Dictionary<string, long> NetworkInterfacesUpload = new Dictionary<string, long>();   // 各个网卡上次发送字节数
        private readonly Dictionary<string, long> NetworkInterfacesDownload = new Dictionary<string, long>();   // 各个网卡上次接收字节数

        private readonly Dictionary<string, long> NetworkInterfacesUploadTimePoint = new Dictionary<string, long>();   // 各个网卡上次获取上传速度时间点

        private readonly Dictionary<string, long> NetworkInterfacesDownloadTimePoint = new Dictionary<string, long>();   // 各个网卡上次获取下载速度时间点

        /// <summary>
        /// These are the baselines for the pull-style methods, kept apart from the timer's so that
        /// both can run side by side.
        /// </summary>
        private readonly Dictionary<string, long> NetworkInterfacesUploadAtLastTimePoint = new Dictionary<string, long>();   // 各个网卡上次获取上传速度时间点的已发送的字节数

        private readonly Dictionary<string, long> NetworkInterfacesDownloadAtLastTimePoint = new Dictionary<string, long>();   // 各个网卡上次获取下载速度时间点的已接收的字节数

        /// <summary>
        /// Tick length in milliseconds. ConvertToString divides by it, so keep it in step with the
        /// timer through ChangeInterval.
        /// </summary>
        public int Interval { get; set; }

        private Timer CalcualteSpeedTimer;
        public string MonitorNetworkInterface { get; set; }


        public clsNetworkInfo(int interval = 1000)
        {
            ActiveNetworkInterfaces = new List<NetworkInterface>();
            NetworkCards = new List<string>();
            Interval = interval;

            // The timer is created stopped, and AutoReset makes it fire repeatedly once started.
            // No SynchronizingObject is set, so Elapsed is raised on a thread-pool thread and
            // event handlers that touch UI controls must marshal back.
            CalcualteSpeedTimer = new Timer
            {
                AutoReset = true,
                Interval = Interval
            };
            CalcualteSpeedTimer.Elapsed += CalcualteSpeedTimer_Elapsed;

            // Filling the baselines here gives the first tick previous counters to subtract from.
            RefreshNetworkInfo();
        }

        private void CalcualteSpeedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            CalculateCurrentNetworkSpeed();
        }

        /// <summary>
        /// 获取所有的网卡名称
        /// </summary>
        private void GetNetworkCard()
        {
            NetworkCards.Clear();

            // Instance names from the Windows "Network Interface" performance counter category are
            // stored only in NetworkCards and are not matched against ActiveNetworkInterfaces.
            var performanceCounterCategory = new PerformanceCounterCategory("Network Interface");
            var instanceNames = performanceCounterCategory.GetInstanceNames();
            foreach (var instanceName in instanceNames)
            {
                NetworkCards.Add(instanceName);
            }
        }

        /// <summary>
        /// 初始化获取网络流量信息
        /// </summary>
        private void InitializeNetworkInfo()
        {
            ActiveNetworkInterfaces.Clear();

            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in interfaces)
            {
                // Only interfaces whose status is Up are kept, so adapters that come up later are
                // not seen until RefreshNetworkInfo runs again.
                if (ni.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }

                ActiveNetworkInterfaces.Add(ni);
            }
        }

        private void CalculateCurrentNetworkSpeed()
        {
            for (int index = 0; index < ActiveNetworkInterfaces.Count; index++)
            {
                NetworkInterface ni = ActiveNetworkInterfaces[index];
                var currentInterface = ActiveNetworkInterfaces[index].GetIPv4Statistics();
                // Only the interface whose Description equals MonitorNetworkInterface is reported.
                // For example, a previous BytesSent of 50,000 and a current one of 52,048 give
                // 2,048 for this tick.
                if (ni.Description == MonitorNetworkInterface)     // 只统计正在使用的网卡
                {                    
                    long sendBytesOld = NetworkInterfacesUpload[ni.Description];
                    long receiveBytesOld = NetworkInterfacesDownload[ni.Description];

                    long sendBytesCurrent = currentInterface.BytesSent - sendBytesOld;
                    long receiveBytesCurrent = currentInterface.BytesReceived - receiveBytesOld;

                    UpdateNetworkEvent(sendBytesCurrent, receiveBytesCurrent);
                }
                // Baselines advance for every interface, monitored or not. Switching
                // MonitorNetworkInterface later therefore yields a one-tick delta rather than the
                // total since the last refresh.
                NetworkInterfacesUpload[ni.Description] = currentInterface.BytesSent;
                NetworkInterfacesDownload[ni.Description] = currentInterface.BytesReceived;
            }
        }

        /// <summary>
        /// 获取当前时间（毫秒数）
        /// </summary>
        /// <returns></returns>
        private long GetNowMillisecond()
        {
            // DateTime ticks are 100 ns, so dividing by 10,000 gives milliseconds. The value
            // follows the local clock, so a clock change shifts the elapsed time the speed methods
            // divide by.
            return DateTime.Now.Ticks / 10000;
        }

        /// <summary>
        /// Changes both the timer and Interval, so ConvertToString scales by the new interval.
        /// </summary>
        public void ChangeInterval(double interval)
        {
            CalcualteSpeedTimer.Interval = interval;
            // Convert.ToInt32 rounds to the nearest integer, so 750.6 becomes 751 here while the
            // timer keeps 750.6.
            Interval = Convert.ToInt32(interval);
        }

        public void StartReportSpeed()
        {
            CalcualteSpeedTimer.Start();
        }

        public void StopReportSpeed()
        {
            CalcualteSpeedTimer.Stop();
        }

        public void RefreshNetworkInfo()
        {
            GetNetworkCard();
            InitializeNetworkInfo();

            // Every baseline map is cleared before refilling, which resets each interface's
            // counters and timestamps to the present.
            ActivNetworkInterfaceDict.Clear();
            NetworkInterfacesUpload.Clear();
            NetworkInterfacesDownload.Clear();
            NetworkInterfacesUploadTimePoint.Clear();
            NetworkInterfacesDownloadTimePoint.Clear();
            NetworkInterfacesUploadAtLastTimePoint.Clear();
            NetworkInterfacesDownloadAtLastTimePoint.Clear();

            foreach (NetworkInterface ni in ActiveNetworkInterfaces)
            {
                var network = ni.Description;
                var sendSpeed = ni.GetIPv4Statistics().BytesSent;
                var receiveSpeed = ni.GetIPv4Statistics().BytesReceived;

                // Add throws if two up interfaces share a Description, because Description is the
                // key in every map.
                ActivNetworkInterfaceDict.Add(network, ni);
                NetworkInterfacesUpload.Add(network, sendSpeed);
                NetworkInterfacesDownload.Add(network, receiveSpeed);


                // 添加上传、下载速度计算的时间点
                NetworkInterfacesUploadTimePoint.Add(network, GetNowMillisecond());
                NetworkInterfacesDownloadTimePoint.Add(network, GetNowMillisecond());

                NetworkInterfacesUploadAtLastTimePoint.Add(network, sendSpeed);
                NetworkInterfacesDownloadAtLastTimePoint.Add(network, receiveSpeed);
            }

            // First throws InvalidOperationException when no interface is up, which makes
            // construction fail. Otherwise the first up interface becomes the monitored one,
            // replacing any earlier choice.
            MonitorNetworkInterface = ActiveNetworkInterfaces.First().Description;
        }

        /// <summary>
        /// Treats bytesLength as the amount moved in one Interval and scales it to a per-second
        /// figure, picking the unit from the unscaled count. With Interval 500, 2,048 bytes gives
        /// 2048*1000/500/1024 = 4.00KB.
        /// </summary>
        public string ConvertToString(long bytesLength)
        {
            double tempPercent = Convert.ToDouble(bytesLength);
            if (bytesLength < 1024)
            {
                return (tempPercent * 1000 / Interval).ToString("0.00") + "B";
            }
            else if (bytesLength >= 1024 && bytesLength < (1024 * 1024))
            {
                return (tempPercent * 1000 / Interval / 1024).ToString("0.00") + "KB";
            }
            else
            {
                return (tempPercent * 1000 / Interval / 1048576).ToString("0.00") + "MB";
            }
        }

        /// <summary>
        /// 按照网卡获取实时上传速度
        /// </summary>
        /// <returns></returns>
        public  long GetUploadSpeedByNetworkInterface(string networkInterface="")
        {
            // A null or blank argument selects the monitored interface.
            if (string.IsNullOrWhiteSpace(networkInterface))
            {
                networkInterface = MonitorNetworkInterface;
            }
            long timePoint;
            long sendBytes;
            

            NetworkInterface ni;
            if (NetworkInterfacesUploadTimePoint.TryGetValue(networkInterface, out timePoint)
                && NetworkInterfacesUploadAtLastTimePoint.TryGetValue(networkInterface, out sendBytes)
                && ActivNetworkInterfaceDict.TryGetValue(networkInterface, out ni)
                && ni != null)
            {
                long timePointNow = GetNowMillisecond();
                long sendBytesNow = ni.GetIPv4Statistics().BytesSent;
                
                // 没有时间间隔就不计算。
                if ((timePointNow - timePoint) == 0)
                {
                    return -1;
                }
                // Integer math truncates the result. For example, 5,000 bytes over 500 ms gives
                // 5000*1000/500 = 10,000 bytes per second.
                long sendSpeed = (sendBytesNow - sendBytes) * 1000 / (timePointNow - timePoint);
            
                NetworkInterfacesUploadAtLastTimePoint[networkInterface] = sendBytesNow;
                // The time is read again rather than reusing timePointNow, so any milliseconds
                // between the two reads are left out of the next measured interval.
                NetworkInterfacesUploadTimePoint[networkInterface] = GetNowMillisecond();

                return sendSpeed;

            }
            // -1 also signals a name that is not among the interfaces captured at the last
            // refresh.
            return -1;

        }

        /// <summary>
        /// 按照网卡获取实时下载速度
        /// </summary>
        /// <returns></returns>
        public long GetDownloadSpeedByNetworkInterface(string networkInterface="")
        {
            if (string.IsNullOrWhiteSpace(networkInterface))
            {
                networkInterface = MonitorNetworkInterface;
            }
            long timePoint;
            long receiveBytes;


            NetworkInterface ni;
            if (NetworkInterfacesDownloadTimePoint.TryGetValue(networkInterface, out timePoint)
                    && NetworkInterfacesDownloadAtLastTimePoint.TryGetValue(networkInterface, out receiveBytes)
                    && ActivNetworkInterfaceDict.TryGetValue(networkInterface, out ni)
                    && ni != null)
            {
                long timePointNow = GetNowMillisecond();
                long receiveBytesNow = ni.GetIPv4Statistics().BytesReceived;

                // 没有时间间隔就不计算。
                if ((timePointNow - timePoint) == 0)
                {
                    return -1;
                }
                // Mirrors the upload calculation using BytesReceived and the download baselines.
                // For example, 2,000 bytes received over 250 ms gives 2000*1000/250 = 8,000 bytes
                // per second.
                long receiveSpeed = (receiveBytesNow - receiveBytes) * 1000 / (timePointNow - timePoint);

                NetworkInterfacesDownloadAtLastTimePoint[networkInterface] = receiveBytesNow;
                NetworkInterfacesDownloadTimePoint[networkInterface] = GetNowMillisecond();

                return receiveSpeed;

            }

            // -1 means the name was not found among the interfaces captured by the last
            // RefreshNetworkInfo.
            return -1;
        }
    }
}
