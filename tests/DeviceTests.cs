/*
 * Checks Device behaviour through DebugDevice: ReadInfo filling DeviceInfo, ReadInfo failing on
 * missing product info or a bad board version, and the group calls over several testers. Each test
 * builds its own devices from the shared ProductInfo.
 */
using System.Threading.Tasks;
using Xunit;

namespace RenneRix.Tests
{
    public class DeviceTests
    {
        private static readonly Device.ProductInfo Product = new Device.ProductInfo { ModelNumber = "8030", FirmwareVersion = "2.1", SerialNumber = "1001" };

        [Fact]
        public async Task ReadInfoFillsInfoAndAddsProOnceAndSetNameRenames()
        {
            var device = new DebugDevice(Product, 11);

            Assert.True(await device.ReadInfo());
            // The second ReadInfo checks that " Pro" is added to the model only once, giving "8030
            // Pro" rather than "8030 Pro Pro".
            Assert.True(await device.ReadInfo());

            var info = device.GetInfo();
            Assert.Equal(DeviceConnectionType.Debug, info.ConnectionType);
            Assert.Equal("1001", info.SerialNumber);
            // Until SetName is called, Name is "SN: " followed by the serial number.
            Assert.Equal("SN: 1001", info.Name);
            Assert.Equal("8030 Pro", info.Model);
            Assert.Equal("2.1", info.FirmwareVersion);
            Assert.Equal("READY", info.Status);
            Assert.True(device.IsPro);
            // DebugDevice sets Remote only in EnableRemote and DisableRemote, so a false value
            // here shows that ReadInfo does not leave remote mode on.
            Assert.False(device.Remote);

            device.SetName("Left bay");
            // info was fetched before SetName, yet its Name changes, so GetInfo hands out the live
            // object rather than a copy.
            Assert.Equal("Left bay", info.Name);
        }

        [Fact]
        public async Task ReadInfoWithoutProductInfoReturnsFalseAndStaysNotReady()
        {
            var device = new DebugDevice(null, 11);

            Assert.False(await device.ReadInfo());
            Assert.Equal("NOT READY", device.GetInfo().Status);
            Assert.Equal("", device.GetInfo().SerialNumber);
        }

        [Fact]
        public async Task ReadInfoWithBadBoardVersionReturnsFalseAndLeavesRemoteOff()
        {
            var missing = new DebugDevice(Product, null);
            // A missing board version and a negative one are both rejected.
            var negative = new DebugDevice(Product, -1);

            Assert.False(await missing.ReadInfo());
            Assert.False(await negative.ReadInfo());
            Assert.False(missing.Remote);
            Assert.False(negative.Remote);
        }

        [Fact]
        public async Task AllCallsTryEveryTesterAfterOneFailsAndAreTrueOnlyIfAllSucceed()
        {
            // With Answer false, every bool command of this tester returns false, though it still
            // updates its state flags.
            var failing = new DebugDevice(Product, 11) { Answer = false };
            var working = new DebugDevice(Product, 10) { Running = true, N95 = true };
            var devices = new[] { failing, working };

            Assert.False(await Device.EnableRemoteAll(devices));
            // The failing tester comes first, yet working.Remote is set, so the group call goes on
            // past a failure and only then returns false.
            Assert.True(working.Remote);
            Assert.False(await Device.StopAll(devices));
            Assert.False(working.Running);
            Assert.False(await Device.StopN95All(devices));
            Assert.False(working.N95);
            Assert.False(await Device.DisableRemoteAll(devices));
            Assert.False(working.Remote);

            failing.Answer = true;
            Assert.True(await Device.StopAll(devices));

            // An empty array gives true for all four calls, because no tester fails.
            var none = new Device[0];
            Assert.True(await Device.StopAll(none));
            Assert.True(await Device.EnableRemoteAll(none));
            Assert.True(await Device.DisableRemoteAll(none));
            Assert.True(await Device.StopN95All(none));
        }
    }
}
