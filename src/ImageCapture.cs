/*
 * Drives a scanner over a serial port: it sends configuration commands and waits for their echo,
 * and it takes a grayscale BMP image and fetches it. Commands are written on the caller's thread.
 * Every incoming chunk arrives through the DataReceived event and goes to Read, which either
 * rebuilds a framed bitmap or decodes text that BuildMessage splits into an echo and a message.
 * The caller's wait loops and the event thread meet only through shared fields: mEchoBack releases
 * SendCommand and SnapImage, mIsImageCapture releases ShipImage, and mIsRequestedAbort ends all of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;

namespace JalbeTix.DotNet
{
    public class ImageCapture
    {
        /// <summary>
        /// Only XENON1900 changes behaviour in this class: it gets an 838x640 image and up to ten
        /// capture tries, while all other values share 640x480 and a single try.
        /// </summary>
        public enum ProductType
        {
            XENON1900,
            IT4600,
            DR4800,
            MIKA,
        }
        /// <summary>
        /// Selects the pixel bounds that SetRoiSize writes into the IMGSHP command; FULL_SIZE also
        /// allows the longest wait in ShipImage.
        /// </summary>
        public enum RoiType
        {
            FULL_SIZE,
            WIDE_SIZE,
            QUARTER_SIZE
        }
        public enum StateType
        {
            SNAP_IMAGE,
            WAIT_TRIGGER,
            SHIP_IMAGE,
            IDLE
        }
        private static byte CHAR_SYNC = 0x16;
        private static byte CHAR_CR = 0x0D;
        private static byte CHAR_GS = 0x1D;
        /// <summary>
        /// Last echo text found by BuildMessage on the event thread; each wait loop clears it
        /// before writing, so an echo from an earlier command cannot end the new wait.
        /// </summary>
        private string mEchoBack = "";
        private string mReceivedMessage;
        private string mMessage;
        private bool mIsValidExposure = true;
        private Bitmap mBitmapLast;
        private ProductType mProduct;
        /// <summary>
        /// Inclusive pixel bounds of the region requested in Ship, derived by SetRoiSize from
        /// mImageWidth, mImageHeight and mRoi.
        /// </summary>
        private int mRoiLeft;
        private int mRoiUpper;
        private int mRoiRight;
        private int mRoiLower;
        private int mImageWidth;
        private int mImageHeight;
        private RoiType mRoi;
        /// <summary>
        /// Set by ShipImage before the request goes out and cleared by ReceiveData once a bitmap is
        /// decoded; ShipImage polls it to learn that the image arrived.
        /// </summary>
        private bool mIsImageCapture;
        private bool mIsBitmap;
        private bool mIsRequestedAbort;
        private bool mIsEnabledAiming = true;
        private bool mIsEnabledLed = true;
        private StateType mState = StateType.IDLE;
        private SerialPort mSerialPort;
        /// <summary>
        /// Guards mBitmapLast between Read, which runs on the DataReceived thread, and the Bitmap
        /// getter on the caller's thread.
        /// </summary>
        object mLockObject = new object();
        public ImageCapture()
        {
            mSerialPort = new SerialPort();
            // Registered before any Open, so every read on this port goes through ReceiveData.
            // Handlers added with AddSerialDataReceivedEventHandler run on the same event.
            mSerialPort.DataReceived += new SerialDataReceivedEventHandler(mSerialPort_DataReceived);
            mSerialPort.BaudRate = 115200;
            SetProductFeatures();
        }
        public bool IsBitmap
        {
            get
            {
                return mIsBitmap;
            }
        }
        public Bitmap Bitmap
        {
            get
            {
                Bitmap bmp;
                lock (mLockObject)
                {
                    // The clone gives the caller a copy it owns, so Read may later dispose and
                    // replace mBitmapLast without affecting it.
                    bmp = (Bitmap)mBitmapLast.Clone();
                }
                return bmp;
            }
        }
        public string Message
        {
            get
            {
                return mMessage;
            }
        }
        public ProductType Product
        {
            get
            {
                return mProduct;
            }
            set
            {
                mProduct = value;
                SetProductFeatures();
            }
        }
        public RoiType Roi
        {
            get
            {
                return mRoi;
            }
            set
            {
                // Only stored here; the bounds follow at the next SetProductFeatures call, which
                // the Product setter and every Snap make.
                mRoi = value;
            }
        }
        public bool IsImageCapture
        {
            set
            {
                mIsImageCapture = value;
            }
        }
        public bool IsOpen
        {
            get
            {
                return mSerialPort.IsOpen;
            }
        }
        public bool IsEnabledAiming
        {
            get
            {
                return mIsEnabledAiming;
            }
            set
            {
                mIsEnabledAiming = value;
            }
        }
        public bool IsEnabledLed
        {
            get
            {
                return mIsEnabledLed;
            }
            set
            {
                mIsEnabledLed = value;
            }
        }
        public StateType State
        {
            get
            {
                return mState;
            }
        }
        public bool IsRequestedAbort
        {
            set
            {
                mIsRequestedAbort = value;
            }
        }
        public void AddSerialDataReceivedEventHandler(SerialDataReceivedEventHandler eventHandler)
        {
            mSerialPort.DataReceived += eventHandler;
        }
        public void Open(string selectedPort)
        {
            if (mSerialPort.IsOpen)
            {
                mSerialPort.Close();
            }
            mSerialPort.PortName = selectedPort;
            try
            {
                mSerialPort.Open();
            }
            catch (Exception)
            {
                // A failed open is reported in a message box and not thrown, so the method returns
                // normally and IsOpen stays false.
                MessageBox.Show("接続に失敗しました。デバイスが、他のアプリケーションに使用されている可能性があります。");
            }
            // Cleared after every open attempt, whether or not it succeeded, so later waits run
            // until their own limits.
            mIsRequestedAbort = false;
        }
        public void Close()
        {
            // Set before closing, so a loop waiting in SendCommand, SnapImage, ShipImage or Read
            // sees the abort and returns false.
            mIsRequestedAbort = true;
            if (mSerialPort.IsOpen)
            {
                mSerialPort.Close();
            }
        }
        public void Beep()
        {
            char c1 = (char)CHAR_SYNC;
            char c2 = (char)0x07;
            char c3 = (char)CHAR_CR;
            // Written as one three-byte string, not through WriteCommand, so no M prefix is added.
            mSerialPort.Write(c1.ToString() + c2.ToString() + c3.ToString());
        }
        public void ReceiveData(SerialPort serialPort)
        {
            // Read returns false when the port read throws or an image payload is aborted; no
            // message is built then.
            if (!Read(serialPort))
            {
                return;
            }
            if (mIsBitmap)
            {
                mIsImageCapture = false;
                return;
            }
            BuildMessage();
        }
        public static void GetPortList(ListBox listBox)
        {
            string[] serialPortArray = SerialPort.GetPortNames();
            if (serialPortArray.Length <= 0)
            {
                MessageBox.Show("No serial port is available.");
                return;
            }
            Array.Sort(serialPortArray);
            listBox.Items.Clear();
            listBox.Items.AddRange(serialPortArray);
            listBox.ClearSelected();
            listBox.SetSelected(listBox.Items.Count - 1, true);
        }
        public bool SendCommand(string command)
        {
            // Cleared first so a stale echo cannot match; only the first six characters are
            // compared, so IMGDFT! matches any echo starting with IMGDFT.
            WriteEchoBack("");
            WriteCommand(mSerialPort, command);
            string echoBack = ReadEchoBack();
            int count = 0;
            while (true)
            {
                if (mIsRequestedAbort)
                {
                    return false;
                }
                if (0 < echoBack.Length &&
                    0 == String.Compare(command, 0, echoBack, 0, 6))
                {
                    break;
                }
                // The echo is checked seven times, with six 100 ms sleeps between checks (about
                // 0.6 s), before the command counts as failed.
                if (5 < count)
                {
                    return false;
                }
                count++;
                Thread.Sleep(100);
                echoBack = ReadEchoBack();
            }
            return true;
        }
        public bool CaptureImage(bool isEnabledWaitTrigger, bool isEnabledSnapImage, bool isEnabledAutoExposure)
        {
            // The state stays SNAP_IMAGE through setup, may move to WAIT_TRIGGER or SHIP_IMAGE
            // inside, and is reset to IDLE on every return path.
            mState = StateType.SNAP_IMAGE;
            bool isOk = CaptureImageImple(isEnabledWaitTrigger, isEnabledSnapImage, isEnabledAutoExposure);
            mState = StateType.IDLE;
            return isOk;
        }

        public static bool IsValidExposure(Bitmap bmp)
        {
            if (null == bmp)
            {
                return false;
            }
            int width = bmp.Width;
            int height = bmp.Height;
            int value = 0;
            // Samples every eighth pixel of the central half in each direction and keeps the
            // highest channel average; for 640x480 that is rows 120 to 352 and columns 160 to 472,
            // giving 30 by 40 samples.
            for (int y = height / 4; y < (3 * height) / 4; y += 8)
            {
                for (int x = width / 4; x < (3 * width) / 4; x += 8)
                {
                    Color col = bmp.GetPixel(x, y);
                    value = Math.Max(value, (col.R + col.G + col.B) / 3);
                }
            }
            // The image passes only if some sample averages above 100; for example, a pixel of
            // (90, 120, 110) averages 106 and passes.
            return (100 < value);
        }
        private void SetProductFeatures()
        {
            SetImageSize();
            SetRoiSize();
        }
        private void SetImageSize()
        {
            switch (mProduct)
            {
                case ProductType.XENON1900:
                    mImageWidth = 838;
                    mImageHeight = 640;
                    break;
                case ProductType.IT4600:
                case ProductType.DR4800:
                default:
                    mImageWidth = 640;
                    mImageHeight = 480;
                    break;
            }
        }
        private void SetRoiSize()
        {
            // Every case uses the full image width as the ROI width, so WIDE_SIZE keeps left 0 and
            // right width-1 and only centres a 160-row band: for 640x480 that is rows 160 to 319.
            int roiWidth = mImageWidth;
            int roiHeight = 160;
            switch (mRoi)
            {
                case RoiType.WIDE_SIZE:
                    mRoiLeft = (mImageWidth - roiWidth) / 2;
                    mRoiRight = mRoiLeft + roiWidth - 1;
                    mRoiUpper = (mImageHeight - roiHeight) / 2;
                    mRoiLower = mRoiUpper + roiHeight - 1;
                    break;
                case RoiType.QUARTER_SIZE:
                    // For 640x480 this gives columns 160 to 480 and rows 120 to 360.
                    mRoiLeft = mImageWidth / 4;
                    mRoiRight = (mImageWidth * 3) / 4;
                    mRoiUpper = mImageHeight / 4;
                    mRoiLower = (mImageHeight * 3) / 4;
                    break;
                case RoiType.FULL_SIZE:
                default:
                    mRoiLeft = 0;
                    mRoiRight = mImageWidth - 1;
                    mRoiUpper = 0;
                    mRoiLower = mImageHeight - 1;
                    break;
            }
        }
        private static void WriteCommand(SerialPort serialPort, string command)
        {
            char c1 = (char)CHAR_SYNC;
            char c2 = (char)CHAR_CR;
            // T and U are framed as SYNC, command, CR; any other command is sent after a SYNC, M,
            // CR prefix, for example SYNC M CR IMGDFT!.
            if ("T" == command || "U" == command)
            {
                serialPort.Write(c1.ToString() + command + c2.ToString());
            }
            else
            {
                serialPort.Write(c1.ToString() + "M" + c2.ToString() + command);
            }
        }
        private void Snap(SerialPort serialPort, bool isEnabledWaitTrigger)
        {
            // Recomputes the ROI before each snap, so a Roi set since the last call is used by the
            // Ship that follows.
            SetProductFeatures();
            StringBuilder sb = new StringBuilder("IMGSNP");
            sb.Append(isEnabledWaitTrigger ? "1T" : "0T");
            sb.Append("0B");
            sb.Append("1P");
            sb.Append("25D");
            sb.Append(mIsEnabledLed ? "1L" : "0L");
            sb.Append("150W");
            sb.Append("10U");
            sb.Append("90%");
            sb.Append("!");
            // With trigger wait and LED on, the command is IMGSNP1T0B1P25D1L150W10U90%!; only the
            // T and L fields vary.
            WriteCommand(serialPort, sb.ToString());
        }
        private void Ship(SerialPort serialPort)
        {
            StringBuilder sb = new StringBuilder("IMGSHP");
            sb.Append("0C");	// gray scale
            sb.Append("8D");	// 8 bit data depth
            sb.Append("8F");	// 8 bit data format
            sb.Append(mRoiLeft.ToString() + "L");
            sb.Append(mRoiRight.ToString() + "R");
            sb.Append(mRoiUpper.ToString() + "T");
            sb.Append(mRoiLower.ToString() + "B");
            sb.Append("1S");
            sb.Append("100J");
            sb.Append("0W");
            sb.Append("!");
            // With the default product and FULL_SIZE, this sends
            // IMGSHP0C8D8F0L837R0T639B1S100J0W!.
            WriteCommand(serialPort, sb.ToString());
        }
        private bool SnapImage(SerialPort serialPort, bool isEnabledWaitTrigger)
        {
            WriteEchoBack("");
            Snap(serialPort, isEnabledWaitTrigger);
            int count = 0;
            string echoBack = ReadEchoBack();
            while (true)
            {
                if (mIsRequestedAbort)
                {
                    return false;
                }
                if (0 < echoBack.Length && 0 == String.Compare("IMGSNP", 0, echoBack, 0, 6))
                {
                    break;
                }
                // Without trigger wait, the echo is checked 22 times over about 2.1 s; with it,
                // the loop waits until an echo arrives or an abort is requested.
                if (!isEnabledWaitTrigger && 20 < count)
                {
                    return false;
                }
                count++;
                Thread.Sleep(100);
                echoBack = ReadEchoBack();
            }
            return true;
        }
        private bool ShipImage(SerialPort serialPort)
        {
            WriteEchoBack("");
            // Raised before the request is written, so a fast reply cannot clear it before it is
            // set.
            mIsImageCapture = true;
            Ship(serialPort);
            int count = 0;
            // Uses the Roi property, not the computed bounds: FULL_SIZE allows 22 sleeps of 100 ms
            // (about 2.2 s), and other sizes allow 7 (about 0.7 s).
            int countLimit = (RoiType.FULL_SIZE == Roi ? 20 : 5);

            while (mIsImageCapture)
            {
                Thread.Sleep(100);
                if (mIsRequestedAbort || countLimit < count)
                {
                    return false;
                }
                count++;
            }
            return true;
        }
        private void WriteEchoBack(string echoBack)
        {
            mEchoBack = echoBack;
        }
        private string ReadEchoBack()
        {
            return mEchoBack;
        }
        private bool Read(SerialPort serialPort)
        {
            // Both are reset on every call, so a chunk that is not a complete image leaves
            // mIsBitmap false and ReceiveData takes the text path.
            mReceivedMessage = "";
            mIsBitmap = false;
            // At most 1024 bytes are taken per DataReceived event; longer text arrives over
            // several calls, each decoded separately.
            byte[] response = new byte[1024];
            int numBytesRead = 0;
            try
            {
                numBytesRead = serialPort.Read(response, 0, 1024);
            }
            catch (Exception)
            {
                return false;
            }

            string s = "";
            // A framed reply starts with SYNC, 0xFE, a four-byte little-endian length and then CR;
            // for example, length bytes 10 27 00 00 give 0x2710 = 10000 payload bytes.
            if (CHAR_SYNC == response[0] && 0xfe == response[1] && CHAR_CR == response[6])
            {
                int offset = 7;
                int numBytesExpected = (response[5] << 24) + (response[4] << 16) + (response[3] << 8) + response[2];
                // Only the first eight characters of this text are used, to tell an image payload
                // from other replies.
                string command = Encoding.GetEncoding("Shift_JIS").GetString(response, offset, numBytesRead - offset);
                if (0 == String.Compare("IMGSHP2P", 0, command, 0, 8))
                {
                    // The declared length counts payload bytes after the CR. Those that came in
                    // the first chunk start the buffer, and the rest are read after them.
                    int numBytesLeft = numBytesExpected - (numBytesRead - offset);
                    byte[] bmpBuffer = new byte[numBytesExpected];
                    Array.Copy(response, offset, bmpBuffer, 0, numBytesRead - offset);
                    // Blocks until the payload is complete; abort or a closed port ends it early.
                    while (0 < numBytesLeft)
                    {
                        if (mIsRequestedAbort)
                        {
                            return false;
                        }
                        try
                        {
                            numBytesLeft -= serialPort.Read(bmpBuffer, bmpBuffer.Length - numBytesLeft, numBytesLeft);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                    // The image data begin after the first GS byte; if none is found, the index
                    // reaches the end, the remaining buffer is empty and no bitmap is made.
                    int index = 0;
                    while (index < bmpBuffer.Length)
                    {
                        if (CHAR_GS == bmpBuffer[index++])
                        {
                            break;
                        }
                    }
                    byte[] tempBuffer = new byte[bmpBuffer.Length - index];
                    Array.Copy(bmpBuffer, index, tempBuffer, 0, tempBuffer.Length);
                    bmpBuffer = tempBuffer;
                    // 0x42 0x4D is the ASCII BM signature that starts a BMP file.
                    if (2 <= tempBuffer.Length && 0x42 == bmpBuffer[0] && 0x4D == bmpBuffer[1])
                    {
                        lock (mLockObject)
                        {
                            if (null != mBitmapLast)
                            {
                                // The previous bitmap is disposed before decoding, so after a
                                // failed decode mBitmapLast is null and mIsBitmap stays false.
                                mBitmapLast.Dispose();
                            }
                            try
                            {
                                mBitmapLast = new Bitmap(new MemoryStream(bmpBuffer));
                                mIsBitmap = true;
                                mIsValidExposure = IsValidExposure(mBitmapLast);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(e.Message);
                                mBitmapLast = null;
                            }
                        }
                    }
                }
                else
                {
                    // Other framed replies decode the declared length, or the bytes that came if fewer.
                    s = Encoding.GetEncoding("Shift_JIS").GetString(response, offset, Math.Min(numBytesExpected, numBytesRead - offset));
                }
            }
            else
            {
                s += Encoding.GetEncoding("Shift_JIS").GetString(response, 0, numBytesRead);
            }

            mReceivedMessage = s;

            return true;
        }
        private void BuildMessage()
        {
            // The loop stops one character short of the end, so receivedMessage[i + 1] is always
            // valid; a control byte in the last position is ignored.
            string receivedMessage = mReceivedMessage;
            string echoBack = receivedMessage;
            for (int i = 0; i < receivedMessage.Length - 1; i++)
            {
                char c = receivedMessage[i];
                switch (c)
                {
                    // Each match overwrites both the echo and the message, so the last control
                    // byte in the text decides both.
                    case /* ACK */ (char)6:
                    case /* NAK */ (char)21:
                    case /* SOH */ (char)5:
                        char separator = receivedMessage[i + 1];
                        bool isSeparatorFound = ('.' == separator ||
                                                 '!' == separator ||
                                                 ',' == separator ||
                                                 ';' == separator) ;	// for SMART_AIM
                        // echo backから連続した２バイトは取り除かれる仕様なので、
                        // ２バイトを残しておく必要がある。
                        WriteEchoBack(receivedMessage.Substring(0, i));
                        // For example, IMGDFT, ACK, '.' gives echo IMGDFT and offset 8, so the
                        // message is empty; without a separator, the message is the whole text.
                        int offset = (isSeparatorFound ? i + 2 : 0);
                        echoBack = receivedMessage.Substring(offset, receivedMessage.Length - offset);
                        break;
                    default:
                        break;
                }
            }
            mMessage = echoBack;
        }
        private bool CaptureImageImple(bool isEnabledWaitTrigger, bool isEnabledSnapImage, bool isEnabledAutoExposure)
        {
            // XENON1900 may ship up to ten times when auto exposure rejects an image; other
            // products try once.
            int imageRetryMax = (ProductType.XENON1900 == Product ? 10 : 1);
            if (!SendCommand("IMGDFT!"))
            {
                return false;
            }
            // エイミング停止
            if (!mIsEnabledAiming && !SendCommand("SCNAIM0!"))
            {
                return false;
            }
            if (isEnabledSnapImage)
            {
                mState = (isEnabledWaitTrigger ? StateType.WAIT_TRIGGER : mState);
                if (!SnapImage(mSerialPort, isEnabledWaitTrigger))
                {
                    return false;
                }
            }
            for (int i = 0; i < imageRetryMax; ++i)
            {
                // For XENON1900 every try snaps again without trigger wait, so with snapping
                // enabled it snaps twice before its first ship; other products, limited to one
                // try, never take this branch.
                if (0 < i || ProductType.XENON1900 == Product)
                {
                    if (isEnabledSnapImage && !SnapImage(mSerialPort, false))
                    {
                        return false;
                    }
                }
                if (isEnabledSnapImage && !SendCommand("SNPLED0!"))
                {
                    return false;
                }
                mState = StateType.SHIP_IMAGE;

                // A ship timeout or abort ends the capture, so the exposure check below always
                // reads the flag of the image just received.
                if (!ShipImage(mSerialPort))
                {
                    return false;
                }
                // A dark image under auto exposure leads to another try; when the tries run out,
                // the method still returns true with the last image.
                if (isEnabledAutoExposure && !mIsValidExposure)
                {
                    continue;
                }
                break;
            }
            return true;
        }
        private void mSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the port's event thread, so Read, BuildMessage and the flag updates happen
            // there and not on the caller's thread.
            ReceiveData((SerialPort)sender);
        }
    }
}
