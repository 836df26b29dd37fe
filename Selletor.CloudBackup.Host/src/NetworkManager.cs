using System;
using System.Net.NetworkInformation;
using System.Threading;
using Selletor.CloudBackup.ExceptionBlock;

namespace Selletor.CloudBackup.Host
{
    /// <summary>
    /// Watches the network throughput while a backup runs (backup politeness): it reports false
    /// (the connection is busy, the backup pauses) once the throughput of the active interfaces,
    /// loopback included, is at or above the threshold, and true (the backup resumes) once it is
    /// back below it. The backup's own traffic counts too.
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
        /// Reports a change of state only: a rise to or above the threshold, or the drop below it
        /// after one.
        /// </summary>
        private void OnThroughputMeasured(double kbps)
        {
            bool up = kbps < thresholdKbps;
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
                // Mono on Linux reports the loopback's state as Unknown. Each byte on the loopback
                // is both sent and received there, so it is counted once.
                if (networkInterface.OperationalStatus == OperationalStatus.Up || networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    IPv4InterfaceStatistics statistics = networkInterface.GetIPv4Statistics();
                    bytes += statistics.BytesReceived + (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback ? 0 : statistics.BytesSent);
                }
            }
            return bytes;
        }
    }
}
