using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace SOLTATRO.Tests
{
    /// <summary>
    /// Each test starts the F31 stand-in on a pty of its own and connects to it as Form1 does.
    /// </summary>
    public class MTKF31DeviceObjTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps tests that run side by side on separate links.
        /// </summary>
        private readonly string _port = Path.Combine(Path.GetTempPath(), "f31-" + Guid.NewGuid().ToString("N"));
        private readonly Process _device;
        private readonly MTKF31DeviceObj _reader = new MTKF31DeviceObj();
        private static readonly byte[] SelectMF = { 0xA0, 0xA4, 0x00, 0x00, 0x02, 0x3F, 0x00 };

        public MTKF31DeviceObjTests()
        {
            _device = Process.Start(new ProcessStartInfo("mono",
                Path.Combine(Path.GetDirectoryName(typeof(MTKF31DeviceObjTests).Assembly.Location), "F31Device.exe") + " " + _port) { UseShellExecute = false });
            // Polls at most 100 times, 50 ms apart, about five seconds; if the link never appears,
            // Connect still runs and its failure fails the assert below.
            for (int i = 0; i < 100 && !File.Exists(_port); i++)
                Thread.Sleep(50);
            int ret = _reader.Connect(_port, 0/*address*/);
            if (ret != 0)
                _device.Kill();    // xunit calls no Dispose when the constructor fails
            Assert.Equal(0, ret);
        }

        public void Dispose()
        {
            _reader.Disconnect();
            _device.Kill();
            File.Delete(_port);
        }

        [Fact]
        public void ConnectAndDisconnect()
        {
            Assert.True(_reader.IsConnected);
            Assert.Equal(0, _reader.Disconnect());
            Assert.False(_reader.IsConnected);
        }

        [Fact]
        public void ResetGivesVersionTextAndCarriesOutItsAction()
        {
            string version = null;
            MTKF31Status status = MTKF31Status.Unknown;
            // Reset with Eject moves a card to the exit slot only if one is inside, so a card is
            // dispensed first.
            Assert.Equal(0, _reader.Dispense());
            Assert.Equal(0, _reader.Reset(MTKF31ResetAction.Eject, ref version));
            Assert.Equal("F31 stand-in 1.0", version);
            Assert.Equal(0, _reader.GetStatus(ref status));
            Assert.Equal(MTKF31Status.CardAtExitSlot, status);
        }

        [Fact]
        public void StatusFollowsDispenseEjectAndRetain()
        {
            MTKF31Status status = MTKF31Status.Unknown;
            Assert.Equal(0, _reader.Dispense());
            Assert.Equal(0, _reader.GetStatus(ref status));
            Assert.Equal(MTKF31Status.CardAtReadPos, status);
            Assert.Equal(0, _reader.Eject());
            Assert.Equal(0, _reader.GetStatus(ref status));
            Assert.Equal(MTKF31Status.CardAtExitSlot, status);
            // Retain is refused only when there is no card, so it also takes the card left at the
            // exit slot.
            Assert.Equal(0, _reader.Retain());
            Assert.Equal(0, _reader.GetStatus(ref status));
            Assert.Equal(MTKF31Status.NoCardPresent, status);
        }

        [Fact]
        public void AllowAndForbidInsertion()
        {
            Assert.Equal(0, _reader.AllowInsertion(true));
            Assert.Equal(0, _reader.AllowInsertion(false));
        }

        [Fact]
        public void ContactCardPowerOnApduAndPowerOff()
        {
            bool isT0 = false;
            byte[] atr = null, response = null;
            Assert.Equal(0, _reader.Dispense());
            // IC power on is refused with "10" unless the card sits at the IC position.
            Assert.Equal(0, _reader.MoveCardToICCPos());
            Assert.Equal(0, _reader.ICCPowerOn(ref isT0, ref atr));
            Assert.True(isT0);
            Assert.Equal(new byte[] { 0x3B, 0x02, 0x14, 0x50 }, atr);
            Assert.Equal(0, _reader.ICCTransmitT0(SelectMF, ref response));
            Assert.Equal(new byte[] { 0x90, 0x00 }, response);
            Assert.Equal(0, _reader.ICCPowerOff());
        }

        [Fact]
        public void ContactlessCardActivateApduAndDeactivate()
        {
            bool isTypeA = false;
            byte[] atqa = null, response = null;
            Assert.Equal(0, _reader.Dispense());
            Assert.Equal(0, _reader.MoveCardToRFPos());
            Assert.Equal(0, _reader.RFActivate(ref isTypeA, ref atqa));
            Assert.True(isTypeA);
            Assert.Equal(new byte[] { 0x04, 0x00, 0x5A, 0x3C, 0x11, 0x07, 0x20 }, atqa);
            Assert.Equal(0, _reader.RFTransmitTypeA(SelectMF, ref response));
            Assert.Equal(new byte[] { 0x90, 0x00 }, response);
            Assert.Equal(0, _reader.RFDeactivate());
        }

        [Fact]
        public void NegativeReplyComesBackAsFirmwareError()
        {
            bool isT0 = false;
            byte[] atr = null;
            int ret = _reader.ICCPowerOn(ref isT0, ref atr);
            Assert.Equal(0x3130, ret);
            Assert.Equal("FW error: 10", MTKF31DeviceObj.err2str(ret));
        }

        [Fact]
        public void ReopenedStreamRunsAtTheBaudRateAskedWithNoOldBytes()
        {
            USARTStream stream = new USARTStream();
            stream.Open(_port, 9600);
            CommunicationUtil.SendF31Command(stream, 0, new byte[] { 0x31, 0x30 });
            // 13 bytes: the 06 ACK plus a 12-byte status reply, F2, address, two length bytes,
            // 'P', CM, PM, three status bytes, 03 and BCC.
            stream.WaitBytesAvailable(13, 2000);    // the ACK and the 12-byte status reply
            stream.Close();
            stream.Open(_port, 19200);
            // stty reads the port's current speed through the link.
            Process stty = Process.Start(new ProcessStartInfo("stty", "-F " + _port + " speed") { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.Equal("19200", stty.StandardOutput.ReadToEnd().Trim());
            Assert.Throws<TimeoutException>(() => stream.WaitBytesAvailable(1, 200));
            stream.Close();
        }
    }

    public class ErrorTests
    {
        [Fact]
        public void PortThatCannotBeOpenedGivesInternalError()
        {
            // The path lies in a directory that does not exist, so the port cannot be opened.
            Assert.Equal((int)Error.InternalError, new MTKF31DeviceObj().Connect("/nonexistent/ttyF31", 0));
        }

        [Theory]
        [InlineData(Errors.ACCESS_DENIED, "Access denied")]
        [InlineData(Errors.TIMEOUT, "Communication Timeout")]
        [InlineData(Errors.RECEPTION_ERROR, "Reception error")]
        [InlineData(Errors.INTERNAL_ERROR, "Internal error")]
        [InlineData(-3, "Other error")]
        [InlineData(0x3630, "FW error: 60")]
        public void Err2strTurnsEachCodeIntoText(int code, string text)
        {
            Assert.Equal(text, MTKF31DeviceObj.err2str(code));
        }
    }
}
