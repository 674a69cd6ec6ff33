using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace JalbeTix.DotNet.Tests
{
    /// <summary>
    /// The imager stand-in of stubs/, started on a port of the tests' own; Type is a line on its
    /// standard input, a trigger pull or a barcode.
    /// </summary>
    sealed class ImagerStandInProcess : IDisposable
    {
        public const string PortName = "/dev/ttyUSB97";
        readonly Process mProcess;
        readonly BlockingCollection<string> mOutput = new BlockingCollection<string>();

        public ImagerStandInProcess()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImagerStandIn.exe");
            mProcess = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + PortName)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            new Thread(() =>
            {
                string line;
                while (null != (line = mProcess.StandardOutput.ReadLine()))
                {
                    mOutput.Add(line);
                }
            }) { IsBackground = true }.Start();
            // Its greeting comes once the port is there.
            string greeting;
            Assert.True(mOutput.TryTake(out greeting, 10000));
        }

        /// <summary>
        /// Pumps the UI thread's messages until the stand-in holds a snap for a trigger pull.
        /// </summary>
        public void WaitForSnap()
        {
            string line = null;
            PumpUntil(() => mOutput.TryTake(out line) && line.StartsWith("A snap waits"));
        }

        public void Type(string line)
        {
            mProcess.StandardInput.WriteLine(line);
            mProcess.StandardInput.Flush();
        }

        public void Dispose()
        {
            mProcess.StandardInput.Close();
            if (!mProcess.WaitForExit(5000))
            {
                mProcess.Kill();
            }
        }

        /// <summary>
        /// Runs the UI thread's messages until condition holds, for at most timeoutMs.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            bool isDone;
            while (!(isDone = condition()) && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(isDone, "timed out");
        }
    }
}
