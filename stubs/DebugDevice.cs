// Stand-in for a fit tester, for the example and the tests: no hardware is here, so this class keeps
// the state a tester shows and answers each command plainly. It is not a transport.
using System.Collections.Generic;
using System.Threading.Tasks;
using Api.Client;

namespace RenneRix
{
    /// <summary>
    /// A tester without hardware. The bool commands return Answer; the reports parse ReportLine.
    /// </summary>
    public class DebugDevice : Device
    {
        private readonly ProductInfo? m_ProductInfo;
        private readonly int? m_BoardVersion;

        /// <summary>
        /// What the bool commands return; a caller sets it false to make the tester fail.
        /// </summary>
        public bool Answer = true;

        /// <summary>
        /// The AREPORT line that the tester would send.
        /// </summary>
        public string ReportLine = "";

        public bool Remote;
        public bool N95;
        public bool Running;

        /// <summary>
        /// GetProductInfo and GetBoardVersion answer with the values given here.
        /// </summary>
        public DebugDevice(ProductInfo? productInfo, int? boardVersion)
        {
            m_ProductInfo = productInfo;
            m_BoardVersion = boardVersion;
        }

        public override Task Connect()
        {
            return Task.CompletedTask;
        }

        public override Task Disconnect()
        {
            return Task.CompletedTask;
        }

        public override Task<bool> EnableRemote()
        {
            Remote = true;
            return Task.FromResult(Answer);
        }

        public override Task<bool> DisableRemote()
        {
            Remote = false;
            return Task.FromResult(Answer);
        }

        public override Task<bool> StartRealtime(int ambientPurgeSeconds, int ambientSampleSeconds, int maskPurgeSeconds, int realtimeIntervalMsec, bool? n95Mode)
        {
            Running = true;
            return Task.FromResult(Answer);
        }

        public override Task<bool> StartMacro(ProtocolModel protocol)
        {
            Running = true;
            return Task.FromResult(Answer);
        }

        public override Task<bool> StartMacro(string statusMessage, int ambientPurge, int ambientSample, int maskPurge, int maskSample)
        {
            Running = true;
            return Task.FromResult(Answer);
        }

        public override Task<bool> StartMacro(List<MacroExercise> exercises)
        {
            Running = true;
            return Task.FromResult(Answer);
        }

        public override void ClearReportBuffer()
        {
        }

        public override Task<Report> RequestReport()
        {
            return Task.FromResult(Report.FromString(ReportLine));
        }

        public override Task<Report> ReadReport()
        {
            return Task.FromResult(Report.FromString(ReportLine));
        }

        public override Task<bool> StopAction()
        {
            Running = false;
            return Task.FromResult(Answer);
        }

        public override Task<bool> StartN95()
        {
            N95 = true;
            return Task.FromResult(Answer);
        }

        public override Task<bool> StopN95()
        {
            N95 = false;
            return Task.FromResult(Answer);
        }

        public override Task<bool> SetValve(DeviceValve valve)
        {
            return Task.FromResult(Answer);
        }

        public override Task<FData?> GetFData()
        {
            return Task.FromResult<FData?>(null);
        }

        public override Task<List<DBInfo>> GetDBList()
        {
            return Task.FromResult(new List<DBInfo>());
        }

        public override Task<DBInfo> ReadDB(DBInfo db)
        {
            return Task.FromResult(db);
        }

        public override Task<bool> WriteDB(string filename, byte[] mfdbContent)
        {
            return Task.FromResult(Answer);
        }

        public override bool IsSupportedWriteDB()
        {
            return false;
        }

        public override bool IsSupportedReadDBCompression()
        {
            return false;
        }

        protected override Task<ProductInfo?> GetProductInfo()
        {
            return Task.FromResult(m_ProductInfo);
        }

        protected override Task<int?> GetBoardVersion()
        {
            return Task.FromResult(m_BoardVersion);
        }

        protected override DeviceConnectionType GetConnectionType()
        {
            return DeviceConnectionType.Debug;
        }
    }
}
