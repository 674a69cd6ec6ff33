using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace JalbeTix.DotNet.Tests
{
    /// <summary>
    /// A pseudo-terminal through socat, for replies that the imager stand-in never sends: Write puts
    /// bytes on the port as they are, and WaitFor reads what the program wrote until text is there.
    /// </summary>
    sealed class RawPort : IDisposable
    {
        public const string PortName = "/dev/ttyUSB96";
        readonly Process mSocat;
        readonly FileStream mSlave;
        readonly StringBuilder mWritten = new StringBuilder();

        public RawPort()
        {
            mSocat = Process.Start(new ProcessStartInfo("socat", "PTY,link=" + PortName + ",rawer STDIO")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            ImagerStandInProcess.PumpUntil(() => File.Exists(PortName));
            // Kept open, so that socat goes on when the program closes its port.
            mSlave = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        }

        public void Write(string bytes)
        {
            byte[] data = Encoding.GetEncoding("ISO-8859-1").GetBytes(bytes);
            mSocat.StandardInput.BaseStream.Write(data, 0, data.Length);
            mSocat.StandardInput.BaseStream.Flush();
        }

        public void WaitFor(string text)
        {
            while (!mWritten.ToString().Contains(text))
            {
                int c = mSocat.StandardOutput.BaseStream.ReadByte();
                Assert.NotEqual(-1, c);
                mWritten.Append((char)c);
            }
        }

        public void Dispose()
        {
            mSlave.Dispose();
            mSocat.StandardInput.Close();
            if (!mSocat.WaitForExit(5000))
            {
                mSocat.Kill();
            }
        }
    }
}
