// Stand-in for System.IO.Ports.SerialPort, compiled into the program only when not building on
// Windows: Mono's own port never raises DataReceived and cannot open a pseudo-terminal on this
// kernel. It holds only the members that the program calls, and works on the tty at PortName.
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort
    {
        private readonly Queue<byte> mReceived = new Queue<byte>();
        private readonly object mLock = new object();
        // A new object for each Open, null while closed; the threads of one Open end when it changes.
        private object mSession;
        private Thread mReader;
        private FileStream mWriter;

        public event SerialDataReceivedEventHandler DataReceived;

        public int BaudRate { get; set; } = 9600;

        public string PortName { get; set; } = "COM1";

        public bool IsOpen
        {
            get { return null != mSession; }
        }

        public static string[] GetPortNames()
        {
            List<string> names = new List<string>();
            foreach (string pattern in new string[] { "ttyS*", "ttyUSB*", "ttyACM*" })
            {
                names.AddRange(Directory.GetFiles("/dev", pattern));
            }
            return names.ToArray();
        }

        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            // Raw bytes at the baud rate. A read of the tty returns after 0.1 s with nothing, so the
            // reader sees Close.
            Process stty = Process.Start(new ProcessStartInfo("stty",
                "-F " + PortName + " " + BaudRate + " raw -echo min 0 time 1") { UseShellExecute = false });
            stty.WaitForExit();
            if (0 != stty.ExitCode)
            {
                throw new IOException("The port " + PortName + " can't be set up.");
            }
            FileStream reader = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            mWriter = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            object session = new object();
            lock (mLock)
            {
                mReceived.Clear();
                mSession = session;
            }
            mReader = new Thread(() => ReadPort(reader, session)) { IsBackground = true };
            mReader.Start();
            new Thread(() => RaiseDataReceived(session)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Ends a blocked Read with an exception, and returns once the reader has closed the tty.
        /// </summary>
        public void Close()
        {
            lock (mLock)
            {
                if (!IsOpen)
                {
                    return;
                }
                mSession = null;
                Monitor.PulseAll(mLock);
            }
            mReader.Join();
            lock (mWriter)
            {
                mWriter.Dispose();
            }
        }

        /// <summary>
        /// Blocks until a byte is there, then returns what is there, up to count.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (mLock)
            {
                while (0 == mReceived.Count)
                {
                    if (!IsOpen)
                    {
                        throw new InvalidOperationException("The port is closed.");
                    }
                    Monitor.Wait(mLock);
                }
                int numBytesRead = 0;
                while (numBytesRead < count && 0 < mReceived.Count)
                {
                    buffer[offset + numBytesRead++] = mReceived.Dequeue();
                }
                return numBytesRead;
            }
        }

        public void Write(string text)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            lock (mWriter)
            {
                mWriter.Write(bytes, 0, bytes.Length);
                mWriter.Flush();
            }
        }

        private void ReadPort(FileStream reader, object session)
        {
            byte[] chunk = new byte[4096];
            using (reader)
            {
                try
                {
                    while (session == mSession)
                    {
                        int numBytesRead = reader.Read(chunk, 0, chunk.Length);
                        lock (mLock)
                        {
                            for (int i = 0; session == mSession && i < numBytesRead; i++)
                            {
                                mReceived.Enqueue(chunk[i]);
                            }
                            Monitor.PulseAll(mLock);
                        }
                    }
                }
                catch (IOException)
                {
                    // The device has gone; nothing more arrives on this Open.
                }
            }
        }

        /// <summary>
        /// Raises DataReceived one call at a time, and again while unread bytes remain.
        /// </summary>
        private void RaiseDataReceived(object session)
        {
            while (true)
            {
                lock (mLock)
                {
                    while (session == mSession && 0 == mReceived.Count)
                    {
                        Monitor.Wait(mLock);
                    }
                    if (session != mSession)
                    {
                        return;
                    }
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (null != handler)
                {
                    handler(this, new SerialDataReceivedEventArgs());
                }
            }
        }
    }
}
