/*
 * Drives the main form and ImageCapture against a serial imager on a pseudo-terminal. The port is
 * either the scripted imager process, which answers commands and turns typed lines into trigger
 * pulls or barcodes, or RawPort, which writes exact bytes. Form tests reach private controls by
 * field name, click buttons and pump UI messages until a condition holds. The form or capture sits
 * inside the port's using, so it is disposed before the port.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace JalbeTix.DotNet.Tests
{
    public class ImagerTests
    {
        static T Field<T>(object owner, string name)
        {
            return VersionTests.Field<T>(owner, name);
        }

        /// <summary>
        /// Pumps messages once after Show so the form's Load work has run before a test reads its
        /// controls.
        /// </summary>
        static FormSolomnController ShowForm()
        {
            FormSolomnController form = new FormSolomnController();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ConnectStartsTriggerCaptureAndEachPullShowsAnImageOfTheChosenSize()
        {
            using (ImagerStandInProcess imager = new ImagerStandInProcess())
            using (FormSolomnController form = ShowForm())
            {
                // The imager's constructor waits for its greeting, which comes once its port
                // exists, so the port is there when the form is built.
                Assert.Equal(ImagerStandInProcess.PortName, Field<ListBox>(form, "mListBoxSerialPort").SelectedItem);
                Field<Button>(form, "mButtonConnect").PerformClick();
                Assert.Equal(ImagerStandInProcess.PortName + "に接続されています。", Field<TextBox>(form, "mTextBoxMessage").Text);
                // The capture button now offers to stop, because connecting starts trigger capture
                // at once.
                Assert.Equal("停止", Field<Button>(form, "mButtonCaptureImage").Text);

                PictureBox picture = Field<PictureBox>(form, "mPictureBoxBitmap");
                imager.WaitForSnap();
                // The size chosen while a snap waits applies from the next pull on.
                Field<RadioButton>(form, "mRadioButtonImageQuarter").Checked = true;
                imager.Type("");
                ImagerStandInProcess.PumpUntil(() => null != picture.Image);
                Assert.Equal(new Size(838, 640), picture.Image.Size);
                Image first = picture.Image;
                imager.WaitForSnap();
                imager.Type("");
                // Image is already set from the first pull, so the wait is for its width to
                // change.
                ImagerStandInProcess.PumpUntil(() => 838 != picture.Image.Width);
                // The imager's bitmap spans right-left+1 columns by bottom-top+1 rows of the
                // region the IMGSHP command names, so 420x321 is the span of the quarter region.
                Assert.Equal(new Size(420, 321), picture.Image.Size);

                ImageCapture capture = Field<ImageCapture>(form, "mImageCapture");
                form.Close();
                Assert.False(capture.IsOpen);
                // The window let go of the image that it showed before.
                Assert.Throws<ArgumentException>(() => first.Width);
            }
        }

        [Fact]
        public void WithTheLedOffTriggerModeShowsNoDarkFrameWhileContinuousModeDoes()
        {
            using (ImagerStandInProcess imager = new ImagerStandInProcess())
            using (FormSolomnController form = ShowForm())
            {
                // Unchecked before connecting, so the snaps ask for the LED off; the imager then
                // divides its checkerboard's 224 and 96 by four, giving pixels of 56 and 24, under
                // the 100 the exposure check needs.
                Field<CheckBox>(form, "mCheckBoxLed").Checked = false;
                Field<Button>(form, "mButtonConnect").PerformClick();
                ImageCapture capture = Field<ImageCapture>(form, "mImageCapture");
                int shipped = 0;
                // The handler runs on the port's event thread, hence Interlocked; it counts only
                // events for which capture.IsBitmap holds.
                capture.AddSerialDataReceivedEventHandler((sender, e) =>
                {
                    if (capture.IsBitmap)
                    {
                        Interlocked.Increment(ref shipped);
                    }
                });
                imager.WaitForSnap();
                imager.Type("");
                // Auto exposure snaps again for each dark frame, ten times in all, then waits anew.
                imager.WaitForSnap();
                Assert.Equal(10, shipped);
                PictureBox picture = Field<PictureBox>(form, "mPictureBoxBitmap");
                Assert.Null(picture.Image);

                Button captureButton = Field<Button>(form, "mButtonCaptureImage");
                // The first click stops trigger capture; the second, after continuous mode is
                // picked, starts capture again.
                captureButton.PerformClick();
                Field<RadioButton>(form, "mRadioButtonImageContinuous").Checked = true;
                captureButton.PerformClick();
                ImagerStandInProcess.PumpUntil(() => null != picture.Image);
                Assert.False(ImageCapture.IsValidExposure((Bitmap)picture.Image));
                form.Close();
            }
        }

        [Fact]
        public void StopEndsTheTriggerWaitAndTheImagerThenSendsItsBarcode()
        {
            using (ImagerStandInProcess imager = new ImagerStandInProcess())
            using (FormSolomnController form = ShowForm())
            {
                Button connectButton = Field<Button>(form, "mButtonConnect");
                connectButton.PerformClick();
                imager.WaitForSnap();
                Button captureButton = Field<Button>(form, "mButtonCaptureImage");
                // With a snap waiting, this click shows FormTrigger, whose "T" frame makes the
                // imager complete the snap, so the state is IDLE once the click returns.
                captureButton.PerformClick();
                ImageCapture capture = Field<ImageCapture>(form, "mImageCapture");
                Assert.Equal(ImageCapture.StateType.IDLE, capture.State);
                Assert.Equal("撮影", captureButton.Text);

                // FormTrigger has pulled the trigger, so the next line is a barcode in view.
                RichTextBox decodeResult = Field<RichTextBox>(form, "mRichTextBoxDecodeResult");
                // No snap waits now, so the imager sends this line as a barcode with CR after it,
                // not as a trigger pull.
                imager.Type("AB\tC");
                ImagerStandInProcess.PumpUntil(() => 0 < decodeResult.TextLength);
                Assert.Equal("AB[HT]C[CR]" + Environment.NewLine, decodeResult.Text);
                Field<Button>(form, "mButtonClear").PerformClick();
                Assert.Equal("", decodeResult.Text);

                // A second click on connect disconnects and closes the capture's port.
                connectButton.PerformClick();
                Assert.False(capture.IsOpen);
                Assert.Equal("接続されていません。", Field<TextBox>(form, "mTextBoxMessage").Text);
                form.Close();
            }
        }
    
        /// <summary>
        /// Each line arrives with the CR the imager appends. In the third case the last marker,
        /// U+0015 (NAK), is followed by ',' and only C remains; in the second, Q after the ACK is
        /// no separator, so the whole line is kept.
        /// </summary>
        [Theory]
        [InlineData("AB\u0006.xyz", "xyz\r")]
        [InlineData("AB\u0006Q", "AB\u0006Q\r")]
        [InlineData("A\u0006.B\u0015,C", "C\r")]
        public void ImagerTextBecomesTheMessageAfterItsLastMarkerAndSeparator(string line, string message)
        {
            using (ImagerStandInProcess imager = new ImagerStandInProcess())
            {
                ImageCapture capture = new ImageCapture();
                capture.Open(ImagerStandInProcess.PortName);
                imager.Type(line);
                ImagerStandInProcess.PumpUntil(() => null != capture.Message);
                Assert.Equal(message, capture.Message);
                capture.Close();
            }
        }

        [Fact]
        public void AFramedTextReplyIsOnlyTheBytesThatCame()
        {
            using (RawPort port = new RawPort())
            {
                ImageCapture capture = new ImageCapture();
                // The header has the layout of the imager's image frames: 0x16, 0xFE, a four-byte
                // little-endian length, then CR.
                capture.Open(RawPort.PortName);
                // It declares 16 bytes, of which 3 came.
                port.Write("\u0016\u00fe\u0010\0\0\0\rABC");
                ImagerStandInProcess.PumpUntil(() => null != capture.Message);
                Assert.Equal("ABC", capture.Message);
                capture.Close();
            }
        }

        [Fact]
        public void ClosingDuringAnImageTransferEndsTheReadAndTheEventGoesOn()
        {
            using (RawPort port = new RawPort())
            {
                ImageCapture capture = new ImageCapture();
                int handled = 0;
                capture.AddSerialDataReceivedEventHandler((sender, e) => Interlocked.Increment(ref handled));
                capture.Open(RawPort.PortName);
                // It declares 100 bytes, of which the tag came, so the read waits for the rest.
                port.Write("\u0016\u00fe\u0064\0\0\0\rIMGSHP2P");
                // Lets the read reach its wait for the missing bytes before Close.
                Thread.Sleep(500);
                capture.Close();
                ImagerStandInProcess.PumpUntil(() => 1 == handled);
            }
        }

        [Fact]
        public async Task ACaptureWhoseImageNeverComesFails()
        {
            using (RawPort port = new RawPort())
            {
                ImageCapture capture = new ImageCapture();
                capture.Roi = ImageCapture.RoiType.QUARTER_SIZE;
                capture.Open(RawPort.PortName);
                // CaptureImage blocks until the imager answers, so it runs on another thread while
                // this one plays the imager.
                Task<bool> captured = Task.Run(() => capture.CaptureImage(false, false, false));
                port.WaitFor("IMGDFT!");
                // Echo, ACK and "!" is the reply shape the imager gives to a menu command.
                port.Write("IMGDFT\u0006!");
                // The image that IMGSHP asks for never comes.
                port.WaitFor("IMGSHP");
                Assert.False(await captured);
                capture.Close();
            }
        }

        [Fact]
        public void ExposureIsJudgedOnTheCentralHalfAboveMean100()
        {
            Assert.False(ImageCapture.IsValidExposure(null));
            using (Bitmap bmp = new Bitmap(64, 64))
            {
                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    graphics.Clear(Color.White);
                    // The black square covers pixels 16 to 47 both ways, the central half of the
                    // 64x64 image.
                    graphics.FillRectangle(Brushes.Black, 16, 16, 32, 32);
                }
                Assert.False(ImageCapture.IsValidExposure(bmp));
                // Only pixel (16,16), the square's corner, changes from here on; 100 fails and 101
                // passes, so the white border has no effect.
                bmp.SetPixel(16, 16, Color.FromArgb(100, 100, 100));
                Assert.False(ImageCapture.IsValidExposure(bmp));
                bmp.SetPixel(16, 16, Color.FromArgb(101, 101, 101));
                Assert.True(ImageCapture.IsValidExposure(bmp));
            }
        }

        /// <summary>
        /// A line break ends the expected text when the input holds CR or LF, as in the first two
        /// cases, and not in the third, which has neither.
        /// </summary>
        [Theory]
        [InlineData("AB\r\n", "AB[CR][LF]\n")]
        [InlineData("A\nB", "A[LF]B\n")]
        [InlineData("\u0002X\u000B", "[STX]X[VT]")]
        public void DecodeResultNamesControlCharactersAndEndsTheLine(string text, string shown)
        {
            using (FormSolomnController form = ShowForm())
            {
                RichTextBox decodeResult = Field<RichTextBox>(form, "mRichTextBoxDecodeResult");
                // AddTextBox is private, so it is called by reflection with the target box and the
                // text.
                typeof(FormSolomnController).GetMethod("AddTextBox", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { decodeResult, text });
                Assert.Equal(shown.Replace("\n", Environment.NewLine), decodeResult.Text);
                form.Close();
            }
        }
    }
}
