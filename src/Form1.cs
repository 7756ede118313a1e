/*
 * Presents a fixed dialog whose buttons each run one operation on a single MTKF31DeviceObj held
 * for the form's lifetime. Loading fills the port list and disables every device button. A zero
 * return from Connect enables those buttons, and Disconnect disables them again. Each handler
 * treats a return of 0 as success and passes any other code to ReportF31Error. The contact and RF
 * transmit handlers share one command box and one response box, and they parse the hex text
 * through StringToByteArray before any call to the device object.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

namespace SOLTATRO
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created with the form and reused by every handler. No shown code reassigns it, so
        /// Connect and Disconnect change its state rather than replacing it.
        /// </summary>
        private MTKF31DeviceObj _readerObj = new MTKF31DeviceObj();

        public Form1()
        {
            InitializeComponent();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // GetPortNames may return an empty array. Then nothing is selected, and Connect later
            // passes a null port name.
            string[] ports = SerialPort.GetPortNames();
            if (ports.Length > 0)
            {
                cboF31Ports.Items.AddRange(ports);
                cboF31Ports.SelectedIndex = 0;
            }
            // Starts with only Connect enabled, whether or not any ports were found.
            UpdateUIState(false);

            // Prefilled command text, which both transmit buttons parse as hex.
            txtF31APDUCommand.Text = "A0A40000023F00";
        }

        private void btnF31Connect_Click(object sender, EventArgs e)
        {
            string portName = cboF31Ports.SelectedItem?.ToString();
            // A return of 0 means connected. Any other value leaves the device buttons disabled
            // and is reported.
            int ret = _readerObj.Connect(portName, 0/*address*/);
            if (ret == 0)
                UpdateUIState(true);
            else
                ReportF31Error(ret);
        }

        private void btnF31Disconnect_Click(object sender, EventArgs e)
        {
            _readerObj.Disconnect();
            // The UI returns to the disconnected state whatever Disconnect did, because its result
            // is not looked at.
            UpdateUIState(false);
        }

        private void btnF31ResetNoAction_Click(object sender, EventArgs e)
        {
            string firmwareVer = null;
            // On success, firmwareVer is filled through the ref argument and shown. The three
            // reset handlers differ only in the action they pass.
            int ret = _readerObj.Reset(MTKF31ResetAction.NoAction, ref firmwareVer);
            if (ret == 0)
                MessageBox.Show(firmwareVer, "Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                ReportF31Error(ret);
        }

        private void btnF31ResetEject_Click(object sender, EventArgs e)
        {
            string firmwareVer = null;
            int ret = _readerObj.Reset(MTKF31ResetAction.Eject, ref firmwareVer);
            if (ret == 0)
                MessageBox.Show(firmwareVer, "Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                ReportF31Error(ret);
        }

        private void btnF31ResetRetain_Click(object sender, EventArgs e)
        {

            string firmwareVer = null;
            int ret = _readerObj.Reset(MTKF31ResetAction.Retain, ref firmwareVer);
            if (ret == 0)
                MessageBox.Show(firmwareVer, "Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                ReportF31Error(ret);
        }

        private void btnF31Status_Click(object sender, EventArgs e)
        {
            // Preset to Unknown. The switch below sends Unknown, and any value it does not name,
            // to the "Unknown" text.
            MTKF31Status status = MTKF31Status.Unknown;
            int ret = _readerObj.GetStatus(ref status);
            if (ret != 0)
                ReportF31Error(ret);
            else
            {
                string strStatus;
                switch (status)
                {
                    case MTKF31Status.CardAtExitSlot: strStatus = "Card at exit slot"; break;
                    case MTKF31Status.CardAtReadPos: strStatus = "Card at read pos"; break;
                    case MTKF31Status.NoCardPresent: strStatus = "No card present"; break;
                    default: strStatus = "Unknown"; break;
                }
                MessageBox.Show(strStatus, "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void btnF31Dispense_Click(object sender, EventArgs e)
        {
            // Dispense, eject, retain and the move calls report only failures; success shows no
            // message.
            int ret = _readerObj.Dispense();
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31Eject_Click(object sender, EventArgs e)
        {
            int ret = _readerObj.Eject();
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31Retain_Click(object sender, EventArgs e)
        {
            int ret = _readerObj.Retain();
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31MoveToICCPos_Click(object sender, EventArgs e)
        {
            int ret = _readerObj.MoveCardToICCPos();
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31MoveToRFPos_Click(object sender, EventArgs e)
        {
            int ret = _readerObj.MoveCardToRFPos();
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31ICCPowerOn_Click(object sender, EventArgs e)
        {
            bool isT0 = false;
            byte[] atr = null;
            int ret = _readerObj.ICCPowerOn(ref isT0, ref atr);
            if (ret != 0)
                ReportF31Error(ret);
            else
            {
                // BitConverter gives dash-separated pairs: {0x3B, 0x00} becomes "3B-00", and the
                // Replace turns it into "3B00".
                string atrText = BitConverter.ToString(atr);
                txtF31ATR.Text = atrText.Replace("-", "");
            }
        }

        private void btnF31ICCPowerOff_Click(object sender, EventArgs e)
        {
            int ret = _readerObj.ICCPowerOff();
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31ICCTransmit_Click(object sender, EventArgs e)
        {
            // Spaces are stripped first, so "A0 A4" and "A0A4" parse the same. Any other separator
            // fails the hex check in StringToByteArray.
            string APDUCommand = txtF31APDUCommand.Text.Replace(" ", "");
            byte[] cmdBytes = StringToByteArray(APDUCommand);
            // A null result means the text was rejected and already reported, so nothing is sent.
            if (cmdBytes == null)
                return;
            byte[] rspBytes = null;
            // The response comes back through rspBytes and is shown in the same undashed hex form
            // as the ATR.
            int ret = _readerObj.ICCTransmitT0(cmdBytes, ref rspBytes);
            if (ret != 0)
                ReportF31Error(ret);
            else
            {
                string rspText = BitConverter.ToString(rspBytes);
                txtF31APDUResponse.Text = rspText.Replace("-", "");
            }
        }
        #region Utility
        /// <summary>
        /// Every device button follows the connected flag and Connect takes the inverse, so exactly
        /// one of Connect and Disconnect is enabled after each call.
        /// </summary>
        private void UpdateUIState(bool connected)
        {
            btnF31Connect.Enabled = !connected;
            btnF31Disconnect.Enabled = connected;

            btnF31ResetNoAction.Enabled = connected;
            btnF31ResetEject.Enabled = connected;
            btnF31ResetRetain.Enabled = connected;
            btnF31Status.Enabled = connected;
            btnF31EnableInsertion.Enabled = connected;
            btnF31ForbidInsertion.Enabled = connected;
            
            btnF31Dispense.Enabled = connected;
            btnF31Eject.Enabled = connected;
            btnF31Retain.Enabled = connected;

            btnF31ICCPowerOff.Enabled = connected;
            btnF31ICCPowerOn.Enabled = connected;
            btnF31ICCTransmit.Enabled = connected;
            btnMoveCardToICCPos.Enabled = connected;
            btnF31MoveToRFPos.Enabled = connected;

            btnF31RFActivate.Enabled = connected;
            btnF31RFTransmit.Enabled = connected;
            btnF31RFDeactivate.Enabled = connected;
        }
        private void ReportF31Error(int ret)
        {
            // The text comes from err2str for the code and is shown with an empty caption.
            string strError = MTKF31DeviceObj.err2str(ret);
            MessageBox.Show(strError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Each pair of digits becomes one byte: for "A0A4", indices 0 and 2 are kept, giving
        /// {0xA0, 0xA4}. Upper and lower case digits are both accepted. An empty string passes both
        /// checks and yields an empty array, which the caller then sends.
        /// </summary>
        public byte[] StringToByteArray(string hex)
        {
            // Anything but an even count of hex digits is reported here, and gives null.
            if (hex.Length % 2 != 0 || !hex.All(Uri.IsHexDigit))
            {
                MessageBox.Show("Enter an even count of hex digits", "C-APDU", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }
        #endregion

        private void btnF31RFActivate_Click(object sender, EventArgs e)
        {
            bool isTypeA = false;
            byte[] atqa = null;
            // The ATQA bytes go into the ATR box, the same box ICC Power On fills, so it shows
            // whichever of the two succeeded last.
            int ret = _readerObj.RFActivate(ref isTypeA, ref atqa);
            if (ret != 0)
                ReportF31Error(ret);
            else
            {
                string atrText = BitConverter.ToString(atqa);
                txtF31ATR.Text = atrText.Replace("-", "");
            }
        }

        private void btnF31RFTransmit_Click(object sender, EventArgs e)
        {
            string APDUCommand = txtF31APDUCommand.Text.Replace(" ", "");
            byte[] cmdBytes = StringToByteArray(APDUCommand);
            if (cmdBytes == null)
                return;
            byte[] rspBytes = null;
            // Same parsing, error handling and display as the contact transmit, but the bytes go
            // through RFTransmitTypeA.
            int ret = _readerObj.RFTransmitTypeA(cmdBytes, ref rspBytes);
            if (ret != 0)
                ReportF31Error(ret);
            else
            {
                string rspText = BitConverter.ToString(rspBytes);
                txtF31APDUResponse.Text = rspText.Replace("-", "");
            }
        }

        private void btnF31RFDeactivate_Click(object sender, EventArgs e)
        {
            int ret = _readerObj.RFDeactivate();
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31EnableInsertion_Click(object sender, EventArgs e)
        {
            // Enable and Forbid call the same method with true and false. Only failures are
            // reported.
            int ret = _readerObj.AllowInsertion(true);
            if (ret != 0)
                ReportF31Error(ret);
        }

        private void btnF31ForbidInsertion_Click(object sender, EventArgs e)
        {
            int ret = _readerObj.AllowInsertion(false);
            if (ret != 0)
                ReportF31Error(ret);
        }
    }
}
