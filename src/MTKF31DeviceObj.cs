/*
 * Drives a card-handling device over a serial port. Each public operation picks a fixed command
 * code, runs one exchange through Execute and unpacks the response data into its ref outputs.
 * Connect must succeed first, because it opens the port and stores the address placed in every
 * frame. Operations return Error values or a positive device error code, which err2str converts to
 * text. Ref outputs are written only after the exchange has succeeded.
 */
using System;

namespace SOLTATRO
{
	internal class MTKF31DeviceObj
	{
		/// <summary>
		/// Known Error values map to fixed text. Any other positive value is read as the two error
		/// bytes of a device 'N' reply, e.g. 0x4130 becomes bytes 0x41, 0x30 and "FW error: A0"
		/// under an ASCII-compatible default encoding. Unmatched values not above zero give "Other
		/// error".
		/// </summary>
		public static string err2str(int ret)
		{
			switch (ret)
			{
				case (int)Error.AccessDenied:		return "Access denied";
				case (int)Error.CommTimeOut:		return "Communication Timeout";
				case (int)Error.RecvError:			return "Reception error";
				case (int)Error.InternalError:		return "Internal error";
				default:
					if (ret > 0)
					{
						byte[] ecode = new byte[2];
						ecode[0] = (byte)((ret >> 8) & 0xFF);
						ecode[1] = (byte)(ret & 0xFF);
						return string.Format("FW error: {0}", System.Text.Encoding.Default.GetString(ecode));
					}
					else
						return "Other error";
			}
		}

		public int Connect(string portName, byte address)
		{
			try
			{
				// Opens at 9600 baud, and the address is kept only when the open succeeds. A busy
				// port (UnauthorizedAccessException) maps to AccessDenied; any other failure maps
				// to InternalError.
				_stream.Open(portName, 9600);
				_address = address;
			}
			catch (UnauthorizedAccessException)
			{
				//忙碌状态
				return (int)Error.AccessDenied;
			}
			catch (Exception)
			{
				//其他异常
				return (int)Error.InternalError;
			}
			//成功
			return (int)Error.Success;
		}

		public int Disconnect()
		{
			// Only an open port is closed, so repeated calls still return Success.
			if(_stream.IsOpen)
			{
				_stream.Close();
			}
			return (int)Error.Success;
		}

		public bool IsConnected
		{
			get { return _stream.IsOpen; }
		}

		public int Reset(MTKF31ResetAction action, ref string fwversion)
		{
			byte[] cdt;

			switch (action)
			{
				case MTKF31ResetAction.Eject:
					cdt = new byte[] { 0x30, 0x30 };
					break;
				case MTKF31ResetAction.Retain:
					cdt = new byte[] { 0x30, 0x31 };
					break;
				// Unknown actions fall through to the NoAction code.
				default:
				case MTKF31ResetAction.NoAction:
					cdt = new byte[] { 0x30, 0x33 };
					break;
			}

			byte[] rdt = null;
			// Reset allows 10 s instead of the 5 s used elsewhere, and it needs at least 3
			// response bytes.
			int ret = Execute(cdt, 3, ref rdt, 10000);
			if (ret != (int)Error.Success)
				return ret;

			//获得固件版本字符串
			int ver_len = rdt.Length - 3;
			if (ver_len > 0)
				fwversion = System.Text.Encoding.Default.GetString(rdt, 3, ver_len);
			return (int)Error.Success;
		}

		public int GetStatus(ref MTKF31Status status)
		{
			byte[] cdt = { 0x31, 0x30 };
			byte[] rdt = null;
			int ret = Execute(cdt, 3, ref rdt, 5000);
			if (ret != (int)Error.Success)
				return ret;

			// The first response byte gives the card position; any unrecognised value is a
			// reception error.
			switch (rdt[0])
			{
				case 0x30:	status = MTKF31Status.NoCardPresent; break;
				case 0x31:	status = MTKF31Status.CardAtExitSlot; break;
				case 0x32:	status = MTKF31Status.CardAtReadPos; break;
				default:
					return (int)Error.RecvError;
			}
			return (int)Error.Success;
		}

		public int AllowInsertion(bool isAllowed)
		{
			byte[] cdtTrue = { 0x33, 0x30 };
			byte[] cdtFalse = { 0x33, 0x31 };
			byte[] rdt = null;
			if(isAllowed)
				return Execute(cdtTrue, 3, ref rdt, 5000);
			else
				return Execute(cdtFalse, 3, ref rdt, 5000);
		}

		public int Dispense()
		{
			byte[] cdt = { 0x32, 0x30 };
			byte[] rdt = null;
			return Execute(cdt, 3, ref rdt, 5000);
		}

		public int Eject()
		{
			byte[] cdt = { 0x32, 0x39 };
			byte[] rdt = null;
			return Execute(cdt, 3, ref rdt, 5000);
		}

		public int Retain()
		{
			byte[] cdt = { 0x32, 0x33 };
			byte[] rdt = null;
			return Execute(cdt, 3, ref rdt, 5000);
		}

		public int MoveCardToICCPos()
		{
			byte[] cdt = { 0x32, 0x31 };
			byte[] rdt = null;
			return Execute(cdt, 3, ref rdt, 5000);
		}

		public int MoveCardToRFPos()
		{
			byte[] cdt = { 0x32, 0x32 };
			byte[] rdt = null;
			return Execute(cdt, 3, ref rdt, 5000);
		}

		public int ICCPowerOn(ref bool isT0, ref byte[] atr)
		{
			byte[] cdt = { 0x51, 0x30 , 0x30 };
			byte[] rdt = null;
			int ret = Execute(cdt, 4, ref rdt, 5000);
			if (ret != (int)Error.Success)
				return ret;

			//是否T=0
			isT0 = (rdt[3] == 0x30 ? true : false);

			//获得ATR返回数据
			int atrlen = rdt.Length - 4;
			if (atrlen > 0)
			{
				atr = new byte[atrlen];
				Array.Copy(rdt, 4, atr, 0, atrlen);
			}
			return (int)Error.Success;
		}

		public int ICCPowerOff()
		{
			byte[] cdt = { 0x51, 0x31 };
			byte[] rdt = null;
			return Execute(cdt, 3, ref rdt, 5000);
		}

		public int RFActivate(ref bool isTypeA, ref byte[] atr)
		{
			byte[] cdt = { 0x60, 0x30, 0x41, 0x42 };
			byte[] rdt = null;
			int ret = Execute(cdt, 4, ref rdt, 5000);
			if (ret != (int)Error.Success)
				return ret;

			//是否A型
			isTypeA = (rdt[3] == 0x41 ? true : false);

			//获得ATR返回数据
			int atrlen = rdt.Length - 4;
			if (atrlen > 0)
			{
				atr = new byte[atrlen];
				Array.Copy(rdt, 4, atr, 0, atrlen);
			}
			return (int)Error.Success;
		}

		public int RFDeactivate()
		{
			byte[] cdt = { 0x60, 0x31 };
			byte[] rdt = null;
			return Execute(cdt, 3, ref rdt, 5000);
		}

		public int ICCTransmitT0(byte[] sendData, ref byte[] receivedData)
		{
			byte[] cdt = { 0x51, 0x33 };
			byte[] rdt = null;
			// Send data follows the two command bytes as CDT2. Requiring at least 5 response bytes
			// means receivedData keeps at least 2 after the first three are dropped.
			int ret = Execute(cdt, sendData, 5, ref rdt, 5000);
			if (ret != (int)Error.Success)
				return ret;

			//转换数据
			int datalen = rdt.Length - 3;
			receivedData = new byte[datalen];
			Array.Copy(rdt, 3, receivedData, 0, datalen);
			return (int)Error.Success;
		}

		public int ICCTransmitT1(byte[] sendData, ref byte[] receivedData)
		{
			byte[] cdt = { 0x51, 0x34 };
			byte[] rdt = null;
			int ret = Execute(cdt, sendData, 5, ref rdt, 5000);
			if (ret != (int)Error.Success)
				return ret;

			//转换数据
			int datalen = rdt.Length - 3;
			receivedData = new byte[datalen];
			Array.Copy(rdt, 3, receivedData, 0, datalen);
			return (int)Error.Success;
		}

		public int RFTransmitTypeA(byte[] sendData, ref byte[] receivedData)
		{
			byte[] cdt = { 0x60, 0x34 };
			byte[] rdt = null;
			int ret = Execute(cdt, sendData, 5, ref rdt, 5000);
			if (ret != (int)Error.Success)
				return ret;

			//转换数据
			int datalen = rdt.Length - 3;
			receivedData = new byte[datalen];
			Array.Copy(rdt, 3, receivedData, 0, datalen);
			return (int)Error.Success;
		}

		//只有CDT1
		private int Execute(byte[] text, int minRDTLen, ref byte[] rdata, int timeout)
		{
			return Execute(text, null, minRDTLen, ref rdata, timeout);
		}

		//CDT1+CDT2
		private int Execute(byte[] cdt1, byte[] cdt2, int minRDTLen, ref byte[] rdata, int timeout)
		{
			//发送F31命令
			_stream.DiscardIOBuffers();
			// Stale input is discarded just before this send, so the ACK and header reads see only
			// this exchange's reply. The first failing step returns its code and skips the rest.
			int ret = CommunicationUtil.SendF31Command(_stream, _address, cdt1, cdt2);
			if (ret != (int)Error.Success)
				return ret;

			//读取接收数据 - ACK
			ret = CommunicationUtil.WaitForACK(_stream);
			if (ret != (int)Error.Success)
				return ret;

			//读取接收数据 - RDT
			ret = CommunicationUtil.WaitForF31Response(_stream, timeout, minRDTLen, ref rdata);
			if (ret != (int)Error.Success)
				return ret;

			//发送F31应答
			CommunicationUtil.SendACK(_stream);
			// The closing ACK's own result is ignored, so a failure to send it does not change the
			// Success returned.
			return (int)Error.Success;
		}

		// Fields
		private USARTStream _stream = new USARTStream();
		/// <summary>
		/// Written into every command frame; set by Connect.
		/// </summary>
		private byte _address = 0x00;
	}
}
