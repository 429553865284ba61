/*
 * Defines the base for an instrument driver: subclasses supply the commands for their transport as
 * abstract async methods. The base fills one DeviceInfo record in ReadInfo from the product info,
 * connection type and board version the subclass reports. GetInfo hands out that same mutable
 * instance, so later ReadInfo or SetName calls show through to anyone holding it. Static helpers
 * send one command to many devices in turn and fold the results into a single success flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Api.Client;

namespace RenneRix
{


    public abstract class Device
    {
        /// <summary>
        /// Holds the same five values as the five-argument StartMacro overload, so a list of them
        /// describes a sequence of exercises.
        /// </summary>
        public struct MacroExercise
        {
            public string statusMessage { get; set; }
            public int ambientPurge { get; set; }
            public int ambientSample { get; set; }
            public int maskPurge { get; set; }
            public int maskSample { get; set; }
        }

        public struct FData
        {
            public double Density { get; set; }
            public int SampleCount { get; set; }
            public string ErrorFlag { get; set; }
        }

        public struct DBInfo
        {
            public string DeviceSerial { get; set; }
            public string StoragePrefix { get; set; }
            public string FileName { get; set; }
            public int Size { get; set; }
            public string Data { get; set; }
        }

        public enum DeviceValve
        {
            Respirator = 0,
            Ambient
        }

        public int? deviceId = null;

        /// <summary>
        /// Created once with the device and never replaced; GetInfo, SetName and ReadInfo all work
        /// on this single instance.
        /// </summary>
        private readonly DeviceInfo m_Info = new DeviceInfo();

        public string CommandError;

        public abstract Task Connect();
        public abstract Task Disconnect();
        public abstract Task<bool> EnableRemote();
        public abstract Task<bool> DisableRemote();
        public abstract Task<bool> StartRealtime(int ambientPurgeSeconds, int ambientSampleSeconds, int maskPurgeSeconds, int realtimeIntervalMsec, bool? n95Mode);
        public abstract Task<bool> StartMacro(ProtocolModel protocol);
        public abstract Task<bool> StartMacro(string statusMessage, int ambientPurge, int ambientSample, int maskPurge, int maskSample);
        public abstract Task<bool> StartMacro(List<MacroExercise> exercises);
        public abstract void ClearReportBuffer();
        public abstract Task<Report> RequestReport();
        public abstract Task<Report> ReadReport();
        public abstract Task<bool> StopAction();
        public abstract Task<bool> StartN95();
        public abstract Task<bool> StopN95();

        public abstract Task<bool> SetValve(DeviceValve valve);

        public abstract Task<FData?> GetFData();

        public abstract Task<List<DBInfo>> GetDBList();
        public abstract Task<DBInfo> ReadDB(DBInfo db);
        public abstract Task<bool> WriteDB(string filename, byte[] mfdbContent);
        
        public abstract bool IsSupportedWriteDB();

        public abstract bool IsSupportedReadDBCompression();

        public struct ProductInfo
        {
            public string ModelNumber { get; set; }
            public string FirmwareVersion { get; set; }
            public string SerialNumber { get; set; }
        }

        protected abstract Task<ProductInfo?> GetProductInfo();
        protected abstract Task<int?> GetBoardVersion();
        protected abstract DeviceConnectionType GetConnectionType();

        private int m_BoardVersion;
        /// <summary>
        /// True only when the board version last stored by ReadInfo is exactly 11; any other value,
        /// including the initial zero before ReadInfo succeeds, gives false.
        /// </summary>
        public bool IsPro
        {
            get { return m_BoardVersion == 11; }
        }

        protected Device()
        {
            m_Info.Status = "NOT READY";
        }

        public DeviceInfo GetInfo()
        {
            return m_Info;
        }

        /// <summary>
        /// Steps run in a fixed order. If product info is missing, nothing changes and the method
        /// returns false. Otherwise the record is filled and marked READY before the board version
        /// is queried, so a later failure still leaves it READY while the method returns false.
        /// </summary>
        public async Task<bool> ReadInfo()
        {
            var productInfo = await GetProductInfo();
            if (productInfo == null)
                return false;

            m_Info.ConnectionType = GetConnectionType();
            m_Info.SerialNumber = productInfo.Value.SerialNumber;
            m_Info.Name = "SN: " + m_Info.SerialNumber;
            // Model is reset from the product info on every run, so the Pro suffix added below is
            // never appended twice.
            m_Info.Model = productInfo.Value.ModelNumber;
            m_Info.FirmwareVersion = productInfo.Value.FirmwareVersion;
            m_Info.Status = "READY";

            // The board version is read between EnableRemote and DisableRemote; their own results
            // are not checked, and DisableRemote runs even when the query failed.
            await EnableRemote();

            var boardVersion = await GetBoardVersion();
            await DisableRemote();
            // Null or negative versions count as failure and leave the previous board version in
            // place.
            if (boardVersion == null || boardVersion < 0)
                return false;

            m_BoardVersion = boardVersion.GetValueOrDefault();
            if (IsPro)
                m_Info.Model += " Pro";

            return true;
        }

        public void SetName(string name)
        {
            m_Info.Name = name;
        }

        /// <summary>
        /// Awaits StopAction on each device one after another and keeps going after a false result;
        /// returns true only if every call returned true, and true for an empty sequence. An
        /// exception from one device ends the loop and skips the rest.
        /// </summary>
        public static async Task<bool> StopAll(IEnumerable<Device> devices, bool clearCommandError = true)
        {
            var allSuccess = true;

            foreach (var device in devices)
            {
                if (!await device.StopAction())
                {
                    allSuccess = false;
                }

            }

            return allSuccess;
        }

        /// <summary>
        /// Same sequential pattern as StopAll, applied to EnableRemote.
        /// </summary>
        public static async Task<bool> EnableRemoteAll(IEnumerable<Device> devices)
        {
            var allSuccess = true;

            foreach (var device in devices)
            {
                if (!await device.EnableRemote())
                {
                    allSuccess = false;
                }
            }

            return allSuccess;
        }

        public static async Task<bool> DisableRemoteAll(IEnumerable<Device> devices, bool clearCommandError = true)
        {
            var allSuccess = true;

            foreach (var device in devices)
            {
                if (!await device.DisableRemote())
                {
                    allSuccess = false;
                }
            }

            return allSuccess;
        }

        public static async Task<bool> StopN95All(IEnumerable<Device> devices, bool clearCommandError = true)
        {
            var allSuccess = true;

            foreach (var device in devices)
            {
                if (!await device.StopN95())
                {
                    allSuccess = false;
                }
            }

            return allSuccess;
        }
    }
}
