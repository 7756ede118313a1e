using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace F31Device
{
    /// <summary>
    /// A plain stand-in for an MTK-F31 card dispenser and reader, for machines that have none. It
    /// opens a pseudo-terminal, links its slave side at the path given as the only argument, and
    /// answers the frames that src/CommunicationUtil.cs builds:
    ///   host:   F2 addr lenH lenL 'C' CM PM [data] 03 BCC, answered with 06 (15 for a bad BCC)
    ///   device: F2 addr lenH lenL 'P' CM PM st0 st1 st2 [data] 03 BCC, or 'N' CM PM e1 e0 03 BCC
    /// st0 is where the card is: '0' none, '1' exit slot, '2' in the reader. A card is dispensed
    /// from an endless stacker. Its chip, reached at the IC or the RF position, answers SELECT of
    /// a file it holds with 90 00, of any other file with 6A 82, and any other INS with 6D 00.
    /// The codes of an 'N' reply:
    ///   "00" unknown command
    ///   "10" no card where the command needs one
    ///   "11" a card is already in the reader
    ///   "60" the IC is not powered
    ///   "61" no RF card is active
    /// </summary>
    class Program
    {
        enum Place { None, ExitSlot, ReadPos, IC, RF }

        const string Version = "F31 stand-in 1.0";
        static readonly byte[] Atr = { 0x3B, 0x02, 0x14, 0x50 };
        static readonly byte[] TypeA = { 0x04, 0x00, 0x5A, 0x3C, 0x11, 0x07, 0x20 };
        static readonly string[] Files = { "3F00", "7F20" };

        static Place _card = Place.None;
        static bool _insertionAllowed = false;
        static bool _icPowered = false;
        static bool _rfActive = false;

        static int _master;
        static byte[] _inBuf = new byte[256];
        static int _inLen = 0, _inPos = 0;

        static void Main(string[] args)
        {
            string link = args[0];
            _master = posix_openpt(2 /*O_RDWR*/ | 0x100 /*O_NOCTTY*/);
            if (_master < 0 || grantpt(_master) != 0 || unlockpt(_master) != 0)
                throw new IOException("no pseudo-terminal");
            string slave = Marshal.PtrToStringAnsi(ptsname(_master));
            // Held open, so that the program closing its port does not hang the line up.
            int slaveFd = open(slave, 2 | 0x100);
            if (File.Exists(link) && (File.GetAttributes(link) & FileAttributes.ReparsePoint) != 0)
                File.Delete(link);
            if (slaveFd < 0 || symlink(slave, link) != 0)
                throw new IOException("cannot link " + slave + " at " + link);
            Console.WriteLine("F31 stand-in on {0} ({1})", link, slave);

            while (true)
            {
                byte b = ReadByte();
                if (b != 0xF2)
                    continue;    // the host's 06 after a reply, or noise
                byte[] head = { b, ReadByte(), ReadByte(), ReadByte() };
                byte[] frame = head.Concat(ReadBytes((head[2] << 8) + head[3] + 2)).ToArray();
                byte bcc = 0;
                for (int i = 0; i < frame.Length - 1; i++)
                    bcc ^= frame[i];
                if (bcc != frame[frame.Length - 1] || frame[4] != 'C' || frame[frame.Length - 2] != 0x03)
                {
                    Write(new byte[] { 0x15 });
                    continue;
                }
                Write(new byte[] { 0x06 });
                byte cm = frame[5], pm = frame[6];
                byte[] data = frame.Skip(7).Take(frame.Length - 9).ToArray();
                Reply(head[1], cm, pm, Command(cm, pm, data));
            }
        }

        /// <summary>
        /// Carries out one command; the answer is the reply's data, or a string that is an error code.
        /// </summary>
        static object Command(byte cm, byte pm, byte[] data)
        {
            bool inside = _card == Place.ReadPos || _card == Place.IC || _card == Place.RF;
            switch ((cm << 8) | pm)
            {
                case 0x3030:    // reset, eject
                case 0x3031:    // reset, retain
                case 0x3033:    // reset, no action
                    _icPowered = _rfActive = false;
                    if (inside && pm == 0x30)
                        _card = Place.ExitSlot;
                    else if (pm == 0x31)
                        _card = Place.None;
                    return Done("reset", Encoding.ASCII.GetBytes(Version));
                case 0x3130:
                    return Done("status", new byte[0]);
                case 0x3230:
                    if (_card != Place.None)
                        return Refuse("dispense", "11");
                    _card = Place.ReadPos;
                    return Done("dispense", new byte[0]);
                case 0x3239:
                    if (!inside)
                        return Refuse("eject", "10");
                    _icPowered = _rfActive = false;
                    _card = Place.ExitSlot;
                    return Done("eject", new byte[0]);
                case 0x3233:
                    if (_card == Place.None)
                        return Refuse("retain", "10");
                    _icPowered = _rfActive = false;
                    _card = Place.None;
                    return Done("retain", new byte[0]);
                case 0x3231:
                case 0x3232:
                    if (!inside)
                        return Refuse("move", "10");
                    _icPowered = _rfActive = false;
                    _card = pm == 0x31 ? Place.IC : Place.RF;
                    return Done("move", new byte[0]);
                case 0x3330:
                case 0x3331:
                    _insertionAllowed = pm == 0x30;
                    return Done(_insertionAllowed ? "allow insertion" : "forbid insertion", new byte[0]);
                case 0x5130:
                    if (_card != Place.IC)
                        return Refuse("IC power on", "10");
                    _icPowered = true;
                    return Done("IC power on", new byte[] { 0x30 }.Concat(Atr).ToArray());
                case 0x5131:
                    if (_card != Place.IC)
                        return Refuse("IC power off", "10");
                    _icPowered = false;
                    return Done("IC power off", new byte[0]);
                case 0x5133:
                    if (!_icPowered)
                        return Refuse("IC APDU", "60");
                    return Done("IC APDU", Apdu(data));
                case 0x6030:
                    if (_card != Place.RF)
                        return Refuse("RF activate", "10");
                    _rfActive = true;
                    return Done("RF activate", new byte[] { 0x41 }.Concat(TypeA).ToArray());
                case 0x6031:
                    if (_card != Place.RF)
                        return Refuse("RF deactivate", "10");
                    _rfActive = false;
                    return Done("RF deactivate", new byte[0]);
                case 0x6034:
                    if (!_rfActive)
                        return Refuse("RF APDU", "61");
                    return Done("RF APDU", Apdu(data));
                default:
                    return Refuse(string.Format("command {0:X2} {1:X2}", cm, pm), "00");
            }
        }

        static byte[] Apdu(byte[] apdu)
        {
            if (apdu.Length < 2 || apdu[1] != 0xA4)
                return new byte[] { 0x6D, 0x00 };
            string file = apdu.Length >= 7 ? string.Format("{0:X2}{1:X2}", apdu[5], apdu[6]) : "";
            return Files.Contains(file) ? new byte[] { 0x90, 0x00 } : new byte[] { 0x6A, 0x82 };
        }

        static object Done(string what, byte[] data)
        {
            Console.WriteLine("{0}: done; card {1}, insertion {2}, IC {3}, RF {4}", what, _card,
                _insertionAllowed ? "allowed" : "forbidden", _icPowered ? "on" : "off", _rfActive ? "active" : "idle");
            return data;
        }

        static object Refuse(string what, string code)
        {
            Console.WriteLine("{0}: refused, error {1}; card {2}", what, code, _card);
            return code;
        }

        static void Reply(byte address, byte cm, byte pm, object answer)
        {
            byte[] body = answer is string
                ? new byte[] { (byte)'N', cm, pm }.Concat(Encoding.ASCII.GetBytes((string)answer)).ToArray()
                : new byte[] { (byte)'P', cm, pm, St0(), 0x30, 0x30 }.Concat((byte[])answer).ToArray();
            byte[] frame = new byte[] { 0xF2, address, (byte)(body.Length >> 8), (byte)body.Length }
                .Concat(body).Concat(new byte[] { 0x03 }).ToArray();
            Write(frame.Concat(new byte[] { frame.Aggregate((byte)0, (x, y) => (byte)(x ^ y)) }).ToArray());
        }

        static byte St0()
        {
            return _card == Place.None ? (byte)'0' : _card == Place.ExitSlot ? (byte)'1' : (byte)'2';
        }

        static byte ReadByte()
        {
            while (_inPos == _inLen)
            {
                _inLen = (int)read(_master, _inBuf, (IntPtr)_inBuf.Length);
                _inPos = 0;
                if (_inLen < 0)
                    throw new IOException("pseudo-terminal closed");
            }
            return _inBuf[_inPos++];
        }

        static byte[] ReadBytes(int n)
        {
            byte[] bytes = new byte[n];
            for (int i = 0; i < n; i++)
                bytes[i] = ReadByte();
            return bytes;
        }

        static void Write(byte[] bytes)
        {
            write(_master, bytes, (IntPtr)bytes.Length);
        }

        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
    }
}
