/*
 * Wraps a SerialPort so that incoming bytes collect in a list, where a caller can wait until a
 * count is available and then read exactly that many. Open must come first. A typical exchange is
 * Write, then WaitBytesAvailable(n, timeout), then Read of those n bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;

namespace SOLTATRO
{
    /// <summary>
    /// Bytes from the port's receive event, or taken by WaitBytesAvailable where that event does
    /// not fire (Mono), are appended to _recvBuf. Read consumes them from _readPos forward. Only
    /// Open and DiscardIOBuffers empty the list. Every change to it is made under its lock.
    /// </summary>
    class USARTStream
    {
        public USARTStream()
        {}

        public void Open(string portName, int baudRate)
        {
            _port.PortName = portName;
            _port.BaudRate = baudRate;
            _port.Parity = Parity.None;
            _port.StopBits = StopBits.One;
            _port.Open();
            // The handler is attached only after the port opens. The buffer reset that follows
            // drops bytes left from an earlier session.
            _port.DataReceived += DataReceivedEventHandler;

            lock (_recvBuf)
            {
                _recvBuf.Clear();
                _readPos = 0;
            }
        }

        public void Close()
        {
            if(_port.IsOpen)
                _port.Close();
        }

        public bool IsOpen
        {
            get { return _port.IsOpen; }
        }

        public void WaitBytesAvailable(int n, int timeout)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // Busy-polls until at least n unread bytes (Count minus _readPos) are held. After more
            // than timeout milliseconds it throws TimeoutException.
            while (_recvBuf.Count - _readPos < n)
            {
                // Pulls pending bytes directly by calling the handler with the port as sender. The
                // handler ignores its event argument, so null is accepted.
                if(_port.BytesToRead > 0)
                    DataReceivedEventHandler(_port, null);
                if(stopWatch.ElapsedMilliseconds > timeout)
                {
                    stopWatch.Stop();
                    throw new TimeoutException();
                }
            }
            stopWatch.Stop();
            return;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            _port.Write(buffer, offset, count);
        }

        public void Read(byte[] buffer, int offset, int count)
        {
            lock (_recvBuf)
            {
                // List.CopyTo throws ArgumentException when fewer than count bytes lie past
                // _readPos, so a wait for count bytes must come first.
                _recvBuf.CopyTo(_readPos, buffer, offset, count);
                _readPos += count;
            }
        }

        public void DiscardIOBuffers()
        {
            // Empties the driver's in and out buffers and the local list together, so no stale
            // reply is read after a discard.
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            lock (_recvBuf)
            {
                _recvBuf.Clear();
                _readPos = 0;
            }
        }

        private void DataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            lock (_recvBuf)
            {
                SerialPort port = (SerialPort)sender;
                // Takes exactly the bytes pending at this moment. Later arrivals are collected on
                // the next event or poll.
                int received_byte_count = port.BytesToRead;
                byte[] receivedByteArr = new byte[received_byte_count];
                port.Read(receivedByteArr, 0, received_byte_count);
                _recvBuf.AddRange(receivedByteArr);
            }
        }

        private SerialPort _port = new SerialPort();
        private List<byte> _recvBuf = new List<byte>();
        private int _readPos = 0;

    }
}
