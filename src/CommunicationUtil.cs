/*
 * Builds and parses framed serial messages for a device that is addressed by one byte and checked
 * by a one-byte XOR. A command frame is built in a shared static buffer and written out. The reply
 * is a single ACK byte, then a framed response whose length field, check byte and leading response
 * code are validated before its data is copied out. Results are ints: Error values, or for a
 * device-reported error its two error bytes combined. All send and receive methods reuse the same
 * buffer, so each exchange overwrites the previous one.
 */
using System;
using System.Collections.Generic;

namespace SOLTATRO
{
	internal class CommunicationUtil
	{
		//控制符
		private const byte STX_F31 = 0xF2;
		private const byte ETX = 0x03;
		private const byte ENQ = 0x05;
		private const byte ACK = 0x06;
		private const byte NAK = 0x15;

		//缓存
		static private byte[] _msgbuf = new byte[1024];

		#region 内部函数 - 报文发送

		static public int SendF31Command(USARTStream stream, byte address, byte[] text)
		{
			return CommunicationUtil.SendF31Command(stream, address, text, null);
		}
		static public int SendF31Command(USARTStream stream, byte address, 
			byte[] cdt1, byte[] cdt2)
		{
			int index = 0;
			//长度(n2)为子命令代码CDT1+CDT2的字节数
			int n2 = cdt1.Length + 1; //+1为命令标识'C'
			if (cdt2 != null)
				n2 += cdt2.Length;

			//发送F31命令
			_msgbuf[index++] = STX_F31;
			_msgbuf[index++] = address;
			_msgbuf[index++] = (byte)((n2 >> 8) & 0xFF);
			_msgbuf[index++] = (byte)(n2 & 0xFF);
			_msgbuf[index++] = (byte)'C';
			Array.Copy(cdt1, 0, _msgbuf, index, cdt1.Length);
			index += cdt1.Length;
			if (cdt2 != null)
			{
				Array.Copy(cdt2, 0, _msgbuf, index, cdt2.Length);
				index += cdt2.Length;
			}
			_msgbuf[index++] = ETX;
			// The check byte covers every byte from STX through ETX and is appended after them.
			_msgbuf[index] = CalcBCC(_msgbuf, 0, index);
			index++;
			try
			{
				stream.Write(_msgbuf, 0, index);
				return (int)Error.Success;
			}
			catch(TimeoutException)
			{
				//通讯超时
				return (int)Error.CommTimeOut;
			}
		}

		static public int SendACK(USARTStream stream)
		{
			try
			{
				byte[] data = { ACK };
				stream.Write(data, 0, 1);
				return (int)Error.Success;
			}
			catch (TimeoutException)
			{
				//通讯超时
				return (int)Error.CommTimeOut;
			}
		}


		static public int SendENQ(USARTStream stream)
		{
			try
			{
				byte[] data = { ENQ };
				stream.Write(data, 0, 1);
				return (int)Error.Success;
			}
			catch (TimeoutException)
			{
				//通讯超时
				return (int)Error.CommTimeOut;
			}
		}

		#endregion

		#region 内部函数 - 报文接收

		static public int WaitForACK(USARTStream stream)
		{
			try
			{
				byte[] data = new byte[1];
				// Waits up to 2000 ms for the single acknowledgement byte; any other byte counts
				// as a reception error.
				stream.WaitBytesAvailable(1, 2000);
				stream.Read(data, 0, 1);

				if(data[0] != ACK)
					return (int)Error.RecvError;

				return (int)Error.Success;
			}
			catch (TimeoutException)
			{
				//通讯超时
				return (int)Error.CommTimeOut;
			}
		}


		static public int WaitForF31Response(USARTStream stream, int timeout, int minRDTLen, ref byte[] rdata)
		{
			try
			{
				//接收头部
				stream.WaitBytesAvailable(4, timeout);
				stream.Read(_msgbuf, 0, 4);

				//获得长度
				int msglen = (_msgbuf[2] << 8) + _msgbuf[3] + 2;
				if (msglen + 4 > _msgbuf.Length)
					return (int)Error.RecvError;

				//接收数据
				stream.WaitBytesAvailable(msglen, 2000);
				stream.Read(_msgbuf, 4, msglen);

				//检查BCC
				int msgTotalLen = msglen + 4;
				byte bcc = CalcBCC(_msgbuf, 0, msgTotalLen - 1);
				if (bcc != _msgbuf[msgTotalLen - 1])
					return (int)Error.RecvError;

				//检查响应码
				switch (_msgbuf[4] & 0xFF)
				{
					case 'P':	//成功
						{
							// Data starts at offset 7 and stops before ETX and BCC, so datalen =
							// total - 9; e.g. a length field of 5 gives msglen 7, total 11,
							// datalen 2.
							int datalen = msgTotalLen - 9;
							if(datalen < minRDTLen)
								return (int)Error.RecvError;

							//响应数据
							rdata = new byte[datalen];
							Array.Copy(_msgbuf, 7, rdata, 0, datalen);
						}
						break;

					case 'N':	//错误
						// A device error returns its two error bytes as a non-negative int, which
						// err2str turns back into text.
						return (_msgbuf[7] << 8) + _msgbuf[8];

					default:
						return (int)Error.RecvError;
				}

				//成功
				return (int)Error.Success;
			}
			catch (TimeoutException)
			{
				//通讯超时
				return (int)Error.CommTimeOut;
			}
		}


		#endregion

		#region BCC计算

		static public byte CalcBCC(byte[] buf, int offset, int count)
		{
			byte bcc = 0;
			for (int i = 0; i < count; i++)
			{
				// XOR of count bytes from offset; a zero count gives 0, e.g. 0x31 ^ 0x30 = 0x01.
				bcc = (byte)(bcc ^ buf[i + offset]);
			}
			return bcc;
		}

		static public byte CalcBCC(List<byte> buf, int offset, int count)
		{
			byte bcc = 0;
			for (int i = 0; i < count; i++)
			{
				bcc = (byte)(bcc ^ buf[i + offset]);
			}
			return bcc;
		}

		#endregion
	}
}
