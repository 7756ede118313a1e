using System;
using System.IO.Ports;

namespace SOLTATRO
{
    partial class MTKF31DeviceObj
    {
        /// <summary>
        /// The port is opened first. The returned code comes from Construct.
        /// </summary>
        public int Connect(string portName, int baudRate)
        {
            _hComms.Open(portName, baudRate);
            return Construct();
        }

        public int Disconnect()
        {
            _hComms.Close();
            return 0;
        }

        public int Reset(MTKF31ResetAction resetAction, out string firmwareVersion)
        {
            firmwareVersion = null;

            // The second byte is the enum value: NoAction 0, Eject 1, Retain 2.
            byte[] cmd = { 0x01, Convert.ToByte(resetAction) };
            byte[] response = null;
            int ret = GetResponse(cmd, 10000, out response);
            if (0 != ret)
                return ret;

            // The payload left after status handling is decoded in the system default code page.
            firmwareVersion = System.Text.Encoding.Default.GetString(response);
            return 0;
        }

        public int GetStatus(out MTKF31Status status)
        {
            status = MTKF31Status.Unknown;

            byte[] cmd = { 0x02 };
            byte[] response = null;
            // This reply has no trailing status word to check. A first byte of 0x00 maps to
            // Unknown. Values 1 to 3 map to NoCardPresent, CardAtExitSlot and CardAtReadPos.
            int ret = GetResponse(cmd, 5000, out response, checkStatus:false);
            if (0 != ret)
                return ret;

            status = (response[0] == 0x00) ? MTKF31Status.Unknown : (MTKF31Status)response[0];
            
            return 0;
        }

        public int Dispense()
        {
            byte[] cmd = { 0x03 };
            byte[] payload = null;
            // Each command has its own reply timeout in milliseconds.
            return GetResponse(cmd, 1200, out payload);
        }

        public int Eject()
        {
            byte[] cmd = { 0x04 };
            byte[] payload = null;
            return GetResponse(cmd, 600, out payload);
        }

        public int Retain()
        {
            byte[] cmd = { 0x05 };
            byte[] payload = null;
            return GetResponse(cmd, 600, out payload);
        }

        public int MoveCardToICCPos()
        {
            byte[] cmd = { 0x07 };
            byte[] payload = null;
            return GetResponse(cmd, 800, out payload);
        }

        public int MoveCardToRFPos()
        {
            byte[] cmd = { 0x0C };
            byte[] payload = null;
            return GetResponse(cmd, 800, out payload);
        }

        public int ICCPowerOn(out bool iccFound, out byte[] atr)
        {
            iccFound = false;
            atr = null;

            byte[] cmd = { 0x30, 0x00 };
            int ret = GetResponse(cmd, 12000, out atr);
            iccFound = true;
            return ret;

        }

        public int ICCPowerOff()
        {
            byte[] cmd = { 0x11, 0x00 };
            byte[] payload = null;
            return GetResponse(cmd, 600, out payload);

        }

        public int ICCTransmitT0(byte[] cmd, out byte[] response)
        {
            int cmdLen = cmd.Length;
            bool insertLe0 = false;

            if (cmd.Length == 0)
                throw new ArgumentException("command length cannot be zero");

            // A two-byte command gets a zero length byte appended, so 01 20 is sent as 3B 03 01 20
            // 00.
            if (cmd.Length == 2)//if total command length is 2, insert a length 0 field, e.g. 01 20 00
                insertLe0 = true;
            else if (cmd.Length > 2 + 255)
                throw new ArgumentException("command length is over 255");

            //add one more byte length filed to the command
            int baseIdx = 0;
            var ins_electronic_signal_command = new byte[128];
            ins_electronic_signal_command[0] = 0x3B;
            // The length byte counts the command plus any appended zero byte.
            ins_electronic_signal_command[1] = (byte)(cmdLen + (insertLe0 ? 1 : 0));//CMD length
            //append CMD
            for (baseIdx = 0; baseIdx < cmdLen; baseIdx++)
                ins_electronic_signal_command[2 + baseIdx] = cmd[baseIdx];
            if (insertLe0) ins_electronic_signal_command[2 + cmdLen] = 0x00;

            return GetResponse(ins_electronic_signal_command, 12000, out response);
        }

        /// <summary>
        /// Sends cmd and waits up to timeoutMS for the reply. With checkStatus, the last two bytes
        /// form the status word, so a reply ending 90 00 gives 0x9000.
        /// </summary>
        private int GetResponse(byte[] cmd, int timeoutMS, out byte[] response, bool checkStatus=true)
        {
            response = null;

            SendCommand(cmd);
            int ret = Receive(timeoutMS, out response);

            if (0 != ret)
                return ret;
            if (checkStatus)
            {
                if (response.Length >= 2)
                {
                    int status = (response[response.Length - 2] << 8) + response[response.Length - 1]; //last two bytes
                    byte[] payload = null;
                    ret = extractPayload(response, out payload);
                    if (0 == ret)
                    {
                        response = payload;
                    }
                    else
                    {
                        // When payload extraction fails for any reason other than ACCESS_DENIED,
                        // the status word becomes the return value.
                        if (Errors.ACCESS_DENIED != ret)
                        {
                            ret = status;
                        }
                    }
                    return ret;
                }
                // Replies shorter than two bytes are reported as ACCESS_DENIED.
                return Errors.ACCESS_DENIED;
            }
            return 0;
        }
    }
}
