// Stand-in for the Xenon1900 imager, a device that is not rebuilt here. It puts a pseudo-terminal
// at the path on its command line (default /dev/ttyUSB0) with Debian's socat and answers the
// frames that ImageCapture writes. Each line on standard input is one trigger pull: it completes a
// snap that waits for it; otherwise a non-empty line is the barcode in view, sent with CR after it.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace JalbeTix.DotNet.Stubs
{
    static class ImagerStandIn
    {
        const byte CHAR_SYNC = 0x16;
        const byte CHAR_CR = 0x0D;
        const char CHAR_ACK = (char)0x06;
        const byte CHAR_GS = 0x1D;
        static Stream sToPort;
        static readonly object sLock = new object();
        // The echo of a snap that waits for a trigger pull, or null.
        static string sWaitingSnap;
        static bool sIsEnabledLed = true;

        static int Main(string[] args)
        {
            string path = 0 < args.Length ? args[0] : "/dev/ttyUSB0";
            Process socat = Process.Start(new ProcessStartInfo("socat", "PTY,link=" + path + ",rawer STDIO")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            sToPort = socat.StandardInput.BaseStream;
            while (!File.Exists(path))
            {
                if (socat.HasExited)
                {
                    return 1;
                }
                Thread.Sleep(50);
            }
            // Kept open, so that socat goes on when the program closes its port.
            using (new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                new Thread(() => ReadFrames(socat.StandardOutput.BaseStream)) { IsBackground = true }.Start();
                Console.WriteLine("Imager stand-in on " + path + ": Enter pulls the trigger, a line of text is a barcode.");
                string line;
                while (null != (line = Console.ReadLine()))
                {
                    if (!PullTrigger() && 0 < line.Length)
                    {
                        Send(Encoding.ASCII.GetBytes(line + (char)CHAR_CR));
                    }
                }
                sToPort.Close();
                socat.WaitForExit();
            }
            return 0;
        }

        static void Send(byte[] bytes)
        {
            lock (sLock)
            {
                sToPort.Write(bytes, 0, bytes.Length);
                sToPort.Flush();
            }
        }

        static void SendEcho(string command)
        {
            Send(Encoding.ASCII.GetBytes(command + CHAR_ACK + "!"));
        }

        /// <summary>
        /// Completes the snap that waits for a trigger pull; false when none waits.
        /// </summary>
        static bool PullTrigger()
        {
            string snap = Interlocked.Exchange(ref sWaitingSnap, null);
            if (null == snap)
            {
                return false;
            }
            SendEcho(snap);
            return true;
        }

        /// <summary>
        /// A frame is SYNC, a kind, CR. Kind 'M' is followed by a menu command ending in '!', kind
        /// 'T' is a trigger pull.
        /// </summary>
        static void ReadFrames(Stream fromPort)
        {
            int c;
            while (-1 != (c = fromPort.ReadByte()))
            {
                if (CHAR_SYNC != c)
                {
                    continue;
                }
                int kind = fromPort.ReadByte();
                if (CHAR_CR != fromPort.ReadByte())
                {
                    continue;
                }
                if ('T' == kind)
                {
                    PullTrigger();
                }
                else if ('M' == kind)
                {
                    StringBuilder command = new StringBuilder();
                    while (-1 != (c = fromPort.ReadByte()) && '!' != c)
                    {
                        command.Append((char)c);
                    }
                    Answer(command.ToString());
                }
            }
        }

        /// <summary>
        /// The value before each field letter of a command such as "IMGSNP1T0B1L!"; -1 when absent.
        /// </summary>
        static int Field(string command, char letter)
        {
            Match match = Regex.Match(command.Substring(6), @"(\d+)" + Regex.Escape(letter.ToString()));
            return match.Success ? int.Parse(match.Groups[1].Value) : -1;
        }

        static void Answer(string command)
        {
            if (command.StartsWith("IMGSNP"))
            {
                sIsEnabledLed = 1 == Field(command, 'L');
                if (1 == Field(command, 'T'))
                {
                    sWaitingSnap = command;
                    Console.WriteLine("A snap waits for a trigger pull.");
                    return;
                }
            }
            else if (command.StartsWith("IMGSHP"))
            {
                Ship(Field(command, 'L'), Field(command, 'R'), Field(command, 'T'), Field(command, 'B'));
                return;
            }
            SendEcho(command);
        }

        /// <summary>
        /// One framed reply: SYNC, 0xFE, the payload's length as 4 bytes little-endian, CR, then
        /// "IMGSHP2P", GS and an 8-bit grayscale BMP of columns left..right and rows top..bottom of
        /// the 838x640 frame.
        /// </summary>
        static void Ship(int left, int right, int top, int bottom)
        {
            byte[] tag = Encoding.ASCII.GetBytes("IMGSHP2P");
            byte[] bmp = Bitmap(left, right, top, bottom);
            MemoryStream frame = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(frame);
            writer.Write(CHAR_SYNC);
            writer.Write((byte)0xFE);
            writer.Write(tag.Length + 1 + bmp.Length);
            writer.Write(CHAR_CR);
            writer.Write(tag);
            writer.Write(CHAR_GS);
            writer.Write(bmp);
            Send(frame.ToArray());
        }

        /// <summary>
        /// A bottom-up 8-bit BMP with a gray palette. The frame is a checkerboard of 64-pixel
        /// squares, a quarter as bright with the LED off.
        /// </summary>
        static byte[] Bitmap(int left, int right, int top, int bottom)
        {
            int width = right - left + 1;
            int height = bottom - top + 1;
            int stride = (width + 3) & ~3;
            int offBits = 14 + 40 + 256 * 4;
            MemoryStream bmp = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(bmp);
            writer.Write((byte)'B');
            writer.Write((byte)'M');
            writer.Write(offBits + stride * height);
            writer.Write(0);
            writer.Write(offBits);
            writer.Write(40);
            writer.Write(width);
            writer.Write(height);
            writer.Write((short)1);
            writer.Write((short)8);
            writer.Write(0);
            writer.Write(stride * height);
            writer.Write(0);
            writer.Write(0);
            writer.Write(256);
            writer.Write(0);
            for (int i = 0; i < 256; i++)
            {
                writer.Write(new byte[] { (byte)i, (byte)i, (byte)i, 0 });
            }
            byte[] row = new byte[stride];
            for (int y = bottom; y >= top; y--)
            {
                for (int x = left; x <= right; x++)
                {
                    int value = (0 == (x / 64 + y / 64) % 2) ? 224 : 96;
                    row[x - left] = (byte)(sIsEnabledLed ? value : value / 4);
                }
                writer.Write(row);
            }
            writer.Flush();
            return bmp.ToArray();
        }
    }
}
