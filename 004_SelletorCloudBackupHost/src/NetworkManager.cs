using System;
using System.Net.NetworkInformation;
using System.Threading;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Host
{
    /// <summary>
    /// Watches the network throughput while a backup runs (backup politeness): it reports false
    /// once the throughput of the active interfaces falls below the threshold, and true once it
    /// is back at or above it.
    /// </summary>
    public class NetworkManager
    {
        public delegate void NetworkBandwidthChanged(bool isNetworkUp);

        public event NetworkBandwidthChanged OnNetworkBandwidthChanged;

        /// <summary>
        /// Throughput is measured over this many milliseconds.
        /// </summary>
        private const int SAMPLE_INTERVAL = 5000;

        private readonly int thresholdKbps;
        private readonly object sync = new object();
        private Timer sampleTimer;
        private long lastBytes;
        private DateTime lastSampleTime;
        private bool isNetworkUp = true;

        public NetworkManager(int thresholdKbps)
        {
            this.thresholdKbps = thresholdKbps;
        }

        /// <summary>
        /// Starts measuring; the network counts as up until a measurement says otherwise.
        /// </summary>
        public void StartNetworkMonitor()
        {
            lock (sync)
            {
                isNetworkUp = true;
                lastBytes = ReadTransferredBytes();
                lastSampleTime = DateTime.Now;
                if (sampleTimer == null)
                {
                    sampleTimer = new Timer(Sample, null, SAMPLE_INTERVAL, SAMPLE_INTERVAL);
                }
            }
        }

        public void StopNetworkMonitor()
        {
            lock (sync)
            {
                if (sampleTimer != null)
                {
                    sampleTimer.Dispose();
                    sampleTimer = null;
                }
            }
        }

        /// <summary>
        /// Stops measuring for good; nothing is reported afterwards.
        /// </summary>
        public void TearDown()
        {
            StopNetworkMonitor();
            OnNetworkBandwidthChanged = null;
        }

        private void Sample(object state)
        {
            try
            {
                double kbps;
                lock (sync)
                {
                    long bytes = ReadTransferredBytes();
                    DateTime now = DateTime.Now;
                    kbps = (bytes - lastBytes) * 8 / 1000.0 / Math.Max((now - lastSampleTime).TotalSeconds, 0.001);
                    lastBytes = bytes;
                    lastSampleTime = now;
                }
                OnThroughputMeasured(kbps);
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Network throughput not measured: " + ex.Message);
            }
        }

        /// <summary>
        /// Reports a change of state only: a drop below the threshold, or the recovery after one.
        /// </summary>
        private void OnThroughputMeasured(double kbps)
        {
            bool up = kbps >= thresholdKbps;
            NetworkBandwidthChanged handler;
            lock (sync)
            {
                if (up == isNetworkUp)
                {
                    return;
                }
                isNetworkUp = up;
                handler = OnNetworkBandwidthChanged;
            }
            if (handler != null)
            {
                handler(up);
            }
        }

        private static long ReadTransferredBytes()
        {
            long bytes = 0;
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    IPv4InterfaceStatistics statistics = networkInterface.GetIPv4Statistics();
                    bytes += statistics.BytesReceived + statistics.BytesSent;
                }
            }
            return bytes;
        }
    }
}
