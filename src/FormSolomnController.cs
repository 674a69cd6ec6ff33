/*
 * Drives a serial-port reader through one ImageCapture object: the user picks a port, connects,
 * and images are captured on a background thread while received images and text are shown on the
 * form. Connect opens the port and clicks the capture button, whose handler calls
 * StartImageCapture, which runs LoopCaptureImage on a new thread. That loop copies the current UI
 * settings into mImageCapture and calls CaptureImage until its flags say stop. Data from the
 * device arrives in mSerialPort_DataReceived off the UI thread, so drawing, text and button
 * changes go through helpers that re-post themselves with BeginInvoke or Invoke. The bool fields
 * are written by the UI thread and read by the capture thread, mLockObject guards the bitmap
 * handoff, and StopImageCapture must finish before the port is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace JalbeTix.DotNet
{
  public partial class FormSolomnController : Form
  {
    /// <summary>
    /// Keep-running flag for the capture loop; StopImageCapture clears it, and the loop checks it
    /// only before each pass, so a pass already in CaptureImage finishes first.
    /// </summary>
    private bool mIsEnabledLoopCaptureImage;
    /// <summary>
    /// When true, a successful capture does not end the loop; when false, the first capture that
    /// returns true stops it.
    /// </summary>
    private bool mIsEnabledLoopInfinity;
    private bool mIsEnabledWaitTrigger;
    /// <summary>
    /// Besides going to CaptureImage, this decides in mSerialPort_DataReceived whether a bitmap
    /// must pass IsValidExposure before it is shown.
    /// </summary>
    private bool mIsEnabledAutoExposure;
    /// <summary>
    /// Set to false by the radio handler while the decode-triggered mode is selected; passed as the
    /// second argument of every CaptureImage call.
    /// </summary>
    private bool mIsEnabledSnapImage = true;
    /// <summary>
    /// Replaced only when null or Stopped, so StartImageCapture never starts a second loop while
    /// one is running.
    /// </summary>
    private Thread mThreadImageCapture;
    private ImageCapture mImageCapture;
    /// <summary>
    /// Folder of the last save; null until the first save, so the dialog opens on the desktop at
    /// first.
    /// </summary>
    private string mSelectedPath;
    /// <summary>
    /// The callback delegates below let each UI helper re-invoke itself on the UI thread with the
    /// same arguments.
    /// </summary>
    private delegate void EnableButtonCallback(Button btn, bool isEnabled);
    private delegate void WriteTextBoxCallback(
      RichTextBox richTextBox,
      string str,
      bool isToAdd);
    private delegate string ReadTextBoxCallback(RichTextBox textBox);
    private delegate void DrawPictureBoxCallback(Bitmap bmp);
    /// <summary>
    /// Held both while the receive handler reads mImageCapture.Bitmap and while the PictureBox
    /// image is swapped, so the two never overlap.
    /// </summary>
    private object mLockObject = new object();


    /// <summary>
    /// コンストラクタ
    /// </summary>
    public FormSolomnController()
    {
      InitializeComponent();

      // GetPortList is static, so the list is filled before the ImageCapture instance exists.
      ImageCapture.GetPortList(mListBoxSerialPort);
      mImageCapture = new ImageCapture();
      // The handler is raised by the serial port, not on the UI thread, which is why every UI
      // update it makes goes through a marshalling helper.
      mImageCapture.AddSerialDataReceivedEventHandler(
        mSerialPort_DataReceived);
    }

    /// <summary>
    /// デストラクタ
    /// </summary>
    ~FormSolomnController()
    {
      // Runs the same shutdown as FormClosing.
      ClosePort();
    }

    /// <summary>
    /// ポートを解放する
    /// </summary>
    private void ClosePort()
    {
      try
      {
        // The loop thread is stopped and joined before Close, so no CaptureImage call is using the
        // port when it closes.
        StopImageCapture();
        EnableButton(
          mButtonCaptureImage,
          !mRadioButtonImageDecoded.Checked);
        // Errors from stopping or closing are shown in a message box rather than thrown to the
        // caller.
        mImageCapture.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// ポートと接続する
    /// 接続すると 可能であれば 自動でカラー撮影する
    /// Mikaシリーズはコマンドを送っても反応しない
    /// </summary>
    /// <returns>接続が成功した場合 true</returns>
    private bool Connect()
    {
      // No selected port returns false, which sends mButtonConnect_Click into its failure branch.
      if (mListBoxSerialPort.SelectedIndex < 0)
      {
        return false;
      }

      string portName = 
        (string)mListBoxSerialPort.Items[mListBoxSerialPort.SelectedIndex];

      // Success is read back from IsOpen rather than from the Open call.
      mImageCapture.Open(portName);

      mTextBoxMessage.Text = portName;
      mTextBoxMessage.Text += mImageCapture.IsOpen ?
        "に接続されています。" : "の接続に失敗しました。";

      if (mImageCapture.IsOpen)
      {
        // Raises mButtonCaptureImage_Click as if the user had clicked, so the selected capture
        // mode decides what starts after connecting.
        mButtonCaptureImage.PerformClick();
      }

      return mImageCapture.IsOpen;
    }

    /// <summary>
    /// ループ撮影
    /// </summary>
    private void LoopCaptureImage()
    {
      // Checked once per loop start, before the loop body overwrites Product with the value from
      // Product().
      if (ImageCapture.ProductType.MIKA == mImageCapture.Product)
      {
        mImageCapture.SendCommand("PLGDBG0!");
      }

      while (mIsEnabledLoopCaptureImage)
      {
        try
        {
          // カメラの状態を 露光間隔やトリガーの有無に変更する
          mImageCapture.Product = Product();
          mImageCapture.Roi = Roi();
          mImageCapture.IsEnabledAiming = mCheckBoxAiming.Checked;
          mImageCapture.IsEnabledLed = mCheckBoxLed.Checked;

          // The loop ends when a capture returns true and the mode is not continuous, or on an
          // exception, which is shown. A false return retries while the loop flag stays set.
          if (
            mImageCapture.CaptureImage(
              mIsEnabledWaitTrigger,
              mIsEnabledSnapImage,
              mIsEnabledAutoExposure)
              &&
             mIsEnabledLoopInfinity == false)
          {
            break;
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
          break;
        }
      }

      // Runs on the capture thread after the loop ends, so the button is re-enabled through the
      // marshalling helper; it stays disabled in decode-triggered mode.
      EnableButton(
        mButtonCaptureImage,
        !mRadioButtonImageDecoded.Checked);
    }

    /// <summary>
    /// 製品名を取得する
    /// </summary>
    /// <returns>製品名</returns>
    private ImageCapture.ProductType Product()
    {
      // The product is fixed and does not depend on any control.
      return ImageCapture.ProductType.XENON1900;
    }

    /// <summary>
    /// ROI 
    /// </summary>
    private ImageCapture.RoiType Roi()
    {
      // Quarter size only when its radio is checked; any other state falls back to full size.
      if (mRadioButtonImageFull.Checked)
      {
        return ImageCapture.RoiType.FULL_SIZE;
      }
      else if (mRadioButtonImageQuarter.Checked)
      {
        return ImageCapture.RoiType.QUARTER_SIZE;
      }

      return ImageCapture.RoiType.FULL_SIZE;
    }

    /// <summary>
    /// 撮像スレッドを起動する
    /// </summary>
    /// <param name="isContinuousCapture">連続撮像</param>
    /// <param name="isEnabledWaitTrigger">ウェイトを有効にする true</param>
    /// <param name="isEnabledAutoExposure">自動露出を行う</param>
    private void StartImageCapture(
      bool isContinuousCapture,
      bool isEnabledWaitTrigger,
      bool isEnabledAutoExposure)
    {
      // If a loop is still running the call does nothing and the flags keep their old values, e.g.
      // a decode event arriving during a continuous loop starts no new capture.
      if (null == mThreadImageCapture ||
        ThreadState.Stopped == mThreadImageCapture.ThreadState)
      {
        // Flags are set before Start so the new thread sees them on its first pass.
        mIsEnabledLoopCaptureImage = true;
        mIsEnabledLoopInfinity = isContinuousCapture;
        mIsEnabledWaitTrigger = isEnabledWaitTrigger;
        mIsEnabledAutoExposure = isEnabledAutoExposure;
        mThreadImageCapture = new Thread(LoopCaptureImage);
        mThreadImageCapture.Start();
      }
    }

    /// <summary>
    /// 撮影を停止する
    /// </summary>
    private void StopImageCapture()
    {
      // Cleared first so the loop begins no further pass.
      mIsEnabledLoopCaptureImage = false;
      if (null != mThreadImageCapture)
      {
        // While the device waits for a trigger the loop thread is inside CaptureImage, so an abort
        // is requested and the modal FormTrigger is shown, repeatedly, until State leaves
        // WAIT_TRIGGER; only then does Join wait for the thread.
        while (ImageCapture.StateType.WAIT_TRIGGER == mImageCapture.State)
        {
          mImageCapture.IsRequestedAbort = true;
          FormTrigger formTrigger = new FormTrigger(mImageCapture);
          formTrigger.ShowDialog();
          formTrigger.Dispose();
        }

        mThreadImageCapture.Join();
        // Reset after the thread has ended so the next capture does not start with an abort
        // pending.
        mImageCapture.IsRequestedAbort = false;
      }
    }

    /// <summary>
    /// ボタンの有効・無効を切り替える
    /// </summary>
    /// <param name="btn">Buttonオブジェクト</param>
    /// <param name="isEnabled">ボタンの有効・無効</param>
    private void EnableButton(Button btn, bool isEnabled)
    {
      // From a worker thread the call is posted to the UI thread and returns at once without
      // waiting for the change.
      if (btn.InvokeRequired)
      {
        EnableButtonCallback f = new EnableButtonCallback(EnableButton);
        object[] args = { btn, isEnabled };
        BeginInvoke(f, args);
      }
      else
      {
        btn.Enabled = isEnabled;
      }
    }

    /// <summary>
    /// テキストボックスに文字列を書き込む
    /// </summary>
    /// <param name="richTextBox">テキストボックス</param>
    /// <param name="str">文字列</param>
    /// <param name="isToAdd">テキストを追加する</param>
    private void WriteTextBox(RichTextBox richTextBox, string str, bool isToAdd)
    {
      // Posted asynchronously, so the caller does not wait for the text to appear.
      if (richTextBox.InvokeRequired)
      {
        WriteTextBoxCallback f = new WriteTextBoxCallback(WriteTextBox);
        object[] args = { richTextBox, str, isToAdd };
        BeginInvoke(f, args);
      }
      else
      {
        // isToAdd false replaces the contents, true appends.
        if (false == isToAdd)
        {
          richTextBox.Text = "";
        }

        // Control characters 0x00 to 0x1F and 0x7F are written as bracketed names in green,
        // everything else in black, e.g. "AB\x02" shows AB in black and [STX] in green.
        Color defaultColor = Color.Green;
        // Tracks whether the last character handled (CR or VT) counts as ending the line; if not,
        // a line break is added after the string.
        bool isAppended = false;
        for (int i = 0; i < str.Length; i++)
        {
          isAppended = false;
          switch (str[i])
          {
            case '\x00':
              AppendText(richTextBox, defaultColor, "[NUL]");
              break;

            case '\x01':
              AppendText(richTextBox, defaultColor, "[SOH]");
              break;

            case '\x02':
              AppendText(richTextBox, defaultColor, "[STX]");
              break;

            case '\x03':
              AppendText(richTextBox, defaultColor, "[ETX]");
              break;

            case '\x04':
              AppendText(richTextBox, defaultColor, "[EOT]");
              break;

            case '\x05':
              AppendText(richTextBox, defaultColor, "[ENQ]");
              break;

            case '\x06':
              AppendText(richTextBox, defaultColor, "[ACK]");
              break;

            case '\x07':
              AppendText(richTextBox, defaultColor, "[BEL]");
              break;

            case '\x08':
              AppendText(richTextBox, defaultColor, "[BS]");
              break;

            case '\x09':
              AppendText(richTextBox, defaultColor, "[HT]");
              break;

            case '\x0A':
              AppendText(richTextBox, defaultColor, "[LF]");
              break;

            case '\x0B':
              isAppended = true;
              AppendText(richTextBox, defaultColor, "[VT]");
              break;

            case '\x0C':
              AppendText(richTextBox, defaultColor, "[FF]");
              break;

            case '\x0D':
              isAppended = true;
              // CR followed by LF becomes one token and i++ skips the LF, e.g. "AB\r\n" gives AB,
              // then [CR][LF] and a line break, with no extra break at the end.
              if (i + 1 < str.Length && '\x0A' == str[i + 1])
              {
                AppendText(richTextBox, defaultColor, "[CR][LF]" + Environment.NewLine);
                i++;
              }
              else
              {
                AppendText(richTextBox, defaultColor, "[CR]" + Environment.NewLine);
              }
              break;

            case '\x0E':
              AppendText(richTextBox, defaultColor, "[SO]");
              break;

            case '\x0F':
              AppendText(richTextBox, defaultColor, "[SI]");
              break;

            case '\x10':
              AppendText(richTextBox, defaultColor, "[DLS]");
              break;

            case '\x11':
              AppendText(richTextBox, defaultColor, "[DC1]");
              break;

            case '\x12':
              AppendText(richTextBox, defaultColor, "[DC2]");
              break;

            case '\x13':
              AppendText(richTextBox, defaultColor, "[DC3]");
              break;

            case '\x14':
              AppendText(richTextBox, defaultColor, "[DC4]");
              break;

            case '\x15':
              AppendText(richTextBox, defaultColor, "[NAK]");
              break;

            case '\x16':
              AppendText(richTextBox, defaultColor, "[SYN]");
              break;

            case '\x17':
              AppendText(richTextBox, defaultColor, "[ETB]");
              break;

            case '\x18':
              AppendText(richTextBox, defaultColor, "[CAN]");
              break;

            case '\x19':
              AppendText(richTextBox, defaultColor, "[EM]");
              break;

            case '\x1A':
              AppendText(richTextBox, defaultColor, "[SUB]");
              break;

            case '\x1B':
              AppendText(richTextBox, defaultColor, "[ESC]");
              break;

            case '\x1C':
              AppendText(richTextBox, defaultColor, "[FS]");
              break;

            case '\x1D':
              AppendText(richTextBox, defaultColor, "[GS]");
              break;

            case '\x1E':
              AppendText(richTextBox, defaultColor, "[RS]");
              break;

            case '\x1F':
              AppendText(richTextBox, defaultColor, "[US]");
              break;

            case '\x7F':
              AppendText(richTextBox, defaultColor, "[DEL]");
              break;

            default:
              AppendText(richTextBox, Color.Black, str[i].ToString());
              break;
          }
        }

        // An empty string adds nothing, so clearing with "" leaves the box empty.
        if (0 < str.Length && false == isAppended)
        {
          AppendText(richTextBox, Color.Black, Environment.NewLine);
        }

        // Caret is moved to the end and scrolled into view so the newest text stays visible.
        richTextBox.SelectionStart = richTextBox.TextLength;
        richTextBox.Focus();
        richTextBox.ScrollToCaret();
      }
    }

    /// <summary>
    /// 最後に色付きテキストを追加する
    /// </summary>
    /// <param name="box">テキストボックス</param>
    /// <param name="color">色</param>
    /// <param name="text">文字列</param>
    private static void AppendText(RichTextBox box, Color color, string text)
    {
      // The appended range is measured from TextLength before and after, selected to set its
      // color, then the selection is collapsed.
      int start = box.TextLength;
      box.AppendText(text);
      int end = box.TextLength;

      box.Select(start, end - start);
      box.SelectionColor = color;
      box.SelectionLength = 0; // clear
    }

    /// <summary>
    /// テキストボックスに文字列を書き込む
    /// </summary>
    /// <param name="richTextBox">テキストボックス</param>
    /// <param name="str">文字列</param>
    private void WriteTextBox(RichTextBox richTextBox, string str)
    {
      // Replaces the box contents.
      WriteTextBox(richTextBox, str, false);
    }

    /// <summary>
    /// Appends to the box contents.
    /// </summary>
    private void AddTextBox(RichTextBox richTextBox, string str)
    {
      WriteTextBox(richTextBox, str, true);
    }

    /// <summary>
    /// テキストボックスから文字列を読み出す
    /// </summary>
    /// <param name="textBox">テキストボックス</param>
    /// <returns>文字列</returns>
    private string ReadTextBox(RichTextBox textBox)
    {
      // Uses Invoke rather than BeginInvoke because the caller needs the returned text.
      if (textBox.InvokeRequired)
      {
        ReadTextBoxCallback f = new ReadTextBoxCallback(ReadTextBox);
        object[] args = { textBox };
        return (string)Invoke(f, args);
      }
      else
      {
        return string.Copy(textBox.Text);
      }
    }

    /// <summary>
    /// Takes ownership of bmp: it is disposed on the UI thread after being cloned into the
    /// PictureBox.
    /// </summary>
    private void DrawPictureBox(Bitmap bmp)
    {
      // From another thread the bitmap is posted to the UI thread and this call returns without
      // waiting.
      if (mPictureBoxBitmap.InvokeRequired)
      {
        DrawPictureBoxCallback f = new DrawPictureBoxCallback(DrawPictureBox);
        object[] args = { bmp };
        BeginInvoke(f, args);
      }
      else
      {
        lock (mLockObject)
        {
          // The PictureBox gets its own copy of the bitmap, separate from the object that
          // mImageCapture.Bitmap returned. That object and the image shown before are released.
          Image imageLast = mPictureBoxBitmap.Image;
          mPictureBoxBitmap.Image = (Bitmap)bmp.Clone();
          bmp.Dispose();
          if (null != imageLast)
          {
            imageLast.Dispose();
          }
        }
      }
    }

    /// <summary>
    /// Decoded and then Trigger are checked, each raising the radio handler, so the form starts in
    /// trigger mode with the capture button enabled and mIsEnabledSnapImage true.
    /// </summary>
    private void FormSolomnController_Load(object sender, EventArgs e)
    {
      mRadioButtonImageDecoded.Checked = true;
      mRadioButtonImageTrigger.Checked = true;

      // The check boxes take the device object's current aiming and LED settings.
      mCheckBoxAiming.Checked = mImageCapture.IsEnabledAiming;
      mCheckBoxLed.Checked = mImageCapture.IsEnabledLed;

      mGroupBoxAiming.Enabled = false;
      mGroupBoxLed.Enabled = true;

      mTextBoxComment.Text = "Xenon1900 USB-COMのみサポートしています。";

    }

    /// <summary>
    /// 接続ボタンをクリックしたとき
    /// </summary>
    /// <param name="sender">this</param>
    /// <param name="e">e</param>
    private void mButtonConnect_Click(object sender, EventArgs e)
    {
      // The button text doubles as the connection state: only "接続" tries to connect, so a click in
      // any other state, or a failed connect, runs ClosePort and resets the controls.
      Button btn = (Button)sender;
      bool isSucceeded = false;

      if ("接続" == btn.Text)
      {
        isSucceeded = Connect();
      }

      if (isSucceeded)
      {
        btn.Text = "切断";
        mListBoxSerialPort.Enabled = false;
        mButtonUpdate.Enabled = false;
      }
      else
      {
        ClosePort();
        btn.Text = "接続";
        mListBoxSerialPort.Enabled = true;
        mButtonUpdate.Enabled = true;

        mTextBoxMessage.Text = "接続されていません。";
      }

      // Aiming controls are enabled only while connected; LED controls stay enabled either way.
      mGroupBoxAiming.Enabled = isSucceeded;
      mGroupBoxLed.Enabled = true;

    }

    /// <summary>
    /// 通信ポートからデータ受信
    /// </summary>
    /// <param name="sender">this</param>
    /// <param name="e">e</param>
    private void mSerialPort_DataReceived(object sender,
      SerialDataReceivedEventArgs e)
    {
      // A ready bitmap is fetched under the lock; with auto exposure on (trigger mode), a bitmap
      // failing IsValidExposure is disposed and never shown.
      if (mImageCapture.IsBitmap)
      {
        Bitmap bmpLatest;

        try
        {
          lock (mLockObject)
          {
            bmpLatest = mImageCapture.Bitmap;
          }

          if (!mIsEnabledAutoExposure ||
            ImageCapture.IsValidExposure(bmpLatest))
          {
            DrawPictureBox(bmpLatest);
          }
          else
          {
            bmpLatest.Dispose();
          }
        }
        catch (Exception)
        {
          // Any exception while fetching or drawing is reduced to a fixed message.
          MessageBox.Show("Exception is caught here!");
        }
      }

      // Received text is appended to the result box; in decode-triggered mode each non-empty
      // message starts a one-shot capture with no wait and no auto exposure.
      string str = mImageCapture.Message;
      if (0 < str.Length)
      {
        AddTextBox(mRichTextBoxDecodeResult, str);

        // デコード成功時に画像撮影
        if (mRadioButtonImageDecoded.Checked)
        {
          StartImageCapture(false, false, false);
        }
      }
    }

    /// <summary>
    /// 撮影
    /// </summary>
    private void mButtonCaptureImage_Click(object sender, EventArgs e)
    {
      // Capturing needs an open port; nothing else changes when it is closed.
      if (false == mImageCapture.IsOpen)
      {
        MessageBox.Show("デバイスに接続してください。");
        return;
      }

      Button btn = (Button)sender;
      // In continuous and trigger modes the button toggles between start and stop by its text;
      // while running, mode, connect and port-refresh controls are locked, and both wait-trigger
      // and auto exposure follow the trigger radio.
      if (mRadioButtonImageContinuous.Checked ||
        mRadioButtonImageTrigger.Checked)
      {
        if ("撮影" == btn.Text)
        {
          btn.Text = "停止";
          mGroupBoxImageCapture.Enabled = false;
          mButtonConnect.Enabled = false;
          mButtonUpdate.Enabled = false;
          StartImageCapture(true, mRadioButtonImageTrigger.Checked,
            mRadioButtonImageTrigger.Checked);
        }
        else
        {
          // the order matters!!
          StopImageCapture();
          // StopImageCapture joins the thread on the UI thread, so the controls come back only
          // after the loop has ended.
          btn.Text = "撮影";
          mGroupBoxImageCapture.Enabled = true;
          mButtonConnect.Enabled = true;
          mButtonUpdate.Enabled = true;
        }
      }
      else if (mRadioButtonImageOnce.Checked)
      {
        // One-shot mode: every click starts a single capture, and the button keeps its start text.
        btn.Text = "撮影";
        mGroupBoxImageCapture.Enabled = true;
        StartImageCapture(false, false, false);
      }
    }

    /// <summary>
    /// 画面を閉じるとき
    /// </summary>
    private void FormSolomnController_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stops the loop and closes the port before the form goes away.
      ClosePort();
    }

    private void mButtonUpdate_Click(object sender, EventArgs e)
    {
      // Refills the list with the current port names.
      ImageCapture.GetPortList(mListBoxSerialPort);
    }

    private void mButtonSaveImage_Click(object sender, EventArgs e)
    {
      SaveFileDialog dialog = new SaveFileDialog();
      // Starts in the last saved folder, or the desktop before any save.
      dialog.InitialDirectory = null == mSelectedPath ?
        Environment.GetFolderPath(Environment.SpecialFolder.Desktop) :
        mSelectedPath;
      dialog.Title = "Bitmap image";
      dialog.FileName = "temp.bmp";
      dialog.Filter = "Bitmap File|*.bmp";

      if (DialogResult.OK == dialog.ShowDialog() &&
        "" != dialog.FileName)
      {
        // The folder is remembered even when there is no image to save.
        mSelectedPath = System.IO.Path.GetDirectoryName(dialog.FileName);

        if (null == mPictureBoxBitmap.Image)
        {
          MessageBox.Show("保存する画像を撮影してください。");
          return;
        }

        // A clone is saved and then disposed, leaving the displayed image untouched.
        Bitmap bmp = (Bitmap)mPictureBoxBitmap.Image.Clone();
        bmp.Save(dialog.FileName);
        bmp.Dispose();
      }
    }

    private void mButtonClear_Click(object sender, EventArgs e)
    {
      // Clears the result box; the empty string adds no line break.
      WriteTextBox(mRichTextBoxDecodeResult, "");
    }

    private void mRadioButtonImage_CheckedChanged(object sender, EventArgs e)
    {
      // Every radio in the capture group runs this; decode-triggered mode disables manual capture
      // and the snap flag.
      mButtonCaptureImage.Enabled = !mRadioButtonImageDecoded.Checked;
      mIsEnabledSnapImage = !mRadioButtonImageDecoded.Checked;
    }

    private void mToolStripMenuItemVersion_Click(object sender, EventArgs e)
    {
      try
      {
        // Any exception from creating or showing the version dialog is shown in a message box.
        FormVersion dlg = new FormVersion("JalbeTix.DotNet.version.dalbevel.txt");
        dlg.ShowDialog();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }

    }

    private void mCheckBoxAiming_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void mTextBoxDecodeResult_TextChanged(object sender, EventArgs e)
    {

    }
  }
}
