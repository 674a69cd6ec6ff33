namespace JalbeTix.DotNet
{
  partial class FormSolomnController
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSolomnController));
      this.mButtonConnect = new System.Windows.Forms.Button();
      this.mButtonUpdate = new System.Windows.Forms.Button();
      this.mListBoxSerialPort = new System.Windows.Forms.ListBox();
      this.mButtonSaveImage = new System.Windows.Forms.Button();
      this.mGroupBoxImageSize = new System.Windows.Forms.GroupBox();
      this.mRadioButtonImageQuarter = new System.Windows.Forms.RadioButton();
      this.mRadioButtonImageFull = new System.Windows.Forms.RadioButton();
      this.mPictureBoxBitmap = new System.Windows.Forms.PictureBox();
      this.mMenuStripMain = new System.Windows.Forms.MenuStrip();
      this.mToolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.mToolStripMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
      this.mGroupBoxImageCapture = new System.Windows.Forms.GroupBox();
      this.mRadioButtonImageTrigger = new System.Windows.Forms.RadioButton();
      this.mRadioButtonImageDecoded = new System.Windows.Forms.RadioButton();
      this.mRadioButtonImageOnce = new System.Windows.Forms.RadioButton();
      this.mRadioButtonImageContinuous = new System.Windows.Forms.RadioButton();
      this.mTextBoxMessage = new System.Windows.Forms.TextBox();
      this.mButtonClear = new System.Windows.Forms.Button();
      this.mButtonCaptureImage = new System.Windows.Forms.Button();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.mRichTextBoxDecodeResult = new System.Windows.Forms.RichTextBox();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.mTextBoxComment = new System.Windows.Forms.TextBox();
      this.mGroupBoxLed = new System.Windows.Forms.GroupBox();
      this.mCheckBoxLed = new System.Windows.Forms.CheckBox();
      this.mGroupBoxAiming = new System.Windows.Forms.GroupBox();
      this.mCheckBoxAiming = new System.Windows.Forms.CheckBox();
      this.mGroupBoxImageSize.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mPictureBoxBitmap)).BeginInit();
      this.mMenuStripMain.SuspendLayout();
      this.mGroupBoxImageCapture.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this.mGroupBoxLed.SuspendLayout();
      this.mGroupBoxAiming.SuspendLayout();
      this.SuspendLayout();
      // 
      // mButtonConnect
      // 
      this.mButtonConnect.Location = new System.Drawing.Point(14, 3);
      this.mButtonConnect.Name = "mButtonConnect";
      this.mButtonConnect.Size = new System.Drawing.Size(114, 46);
      this.mButtonConnect.TabIndex = 0;
      this.mButtonConnect.Text = "接続";
      this.mButtonConnect.UseVisualStyleBackColor = true;
      this.mButtonConnect.Click += new System.EventHandler(this.mButtonConnect_Click);
      // 
      // mButtonUpdate
      // 
      this.mButtonUpdate.Location = new System.Drawing.Point(15, 62);
      this.mButtonUpdate.Name = "mButtonUpdate";
      this.mButtonUpdate.Size = new System.Drawing.Size(114, 46);
      this.mButtonUpdate.TabIndex = 1;
      this.mButtonUpdate.Text = "ポートの更新";
      this.mButtonUpdate.UseVisualStyleBackColor = true;
      this.mButtonUpdate.Click += new System.EventHandler(this.mButtonUpdate_Click);
      // 
      // mListBoxSerialPort
      // 
      this.mListBoxSerialPort.FormattingEnabled = true;
      this.mListBoxSerialPort.ItemHeight = 15;
      this.mListBoxSerialPort.Location = new System.Drawing.Point(135, 62);
      this.mListBoxSerialPort.Name = "mListBoxSerialPort";
      this.mListBoxSerialPort.Size = new System.Drawing.Size(236, 49);
      this.mListBoxSerialPort.TabIndex = 2;
      // 
      // mButtonSaveImage
      // 
      this.mButtonSaveImage.Location = new System.Drawing.Point(245, 162);
      this.mButtonSaveImage.Name = "mButtonSaveImage";
      this.mButtonSaveImage.Size = new System.Drawing.Size(105, 46);
      this.mButtonSaveImage.TabIndex = 3;
      this.mButtonSaveImage.Text = "画像の保存";
      this.mButtonSaveImage.UseVisualStyleBackColor = true;
      this.mButtonSaveImage.Click += new System.EventHandler(this.mButtonSaveImage_Click);
      // 
      // mGroupBoxImageSize
      // 
      this.mGroupBoxImageSize.Controls.Add(this.mRadioButtonImageQuarter);
      this.mGroupBoxImageSize.Controls.Add(this.mRadioButtonImageFull);
      this.mGroupBoxImageSize.Location = new System.Drawing.Point(17, 278);
      this.mGroupBoxImageSize.Name = "mGroupBoxImageSize";
      this.mGroupBoxImageSize.Size = new System.Drawing.Size(154, 84);
      this.mGroupBoxImageSize.TabIndex = 4;
      this.mGroupBoxImageSize.TabStop = false;
      this.mGroupBoxImageSize.Text = "画像サイズ";
      // 
      // mRadioButtonImageQuarter
      // 
      this.mRadioButtonImageQuarter.AutoSize = true;
      this.mRadioButtonImageQuarter.Location = new System.Drawing.Point(17, 55);
      this.mRadioButtonImageQuarter.Name = "mRadioButtonImageQuarter";
      this.mRadioButtonImageQuarter.Size = new System.Drawing.Size(52, 19);
      this.mRadioButtonImageQuarter.TabIndex = 1;
      this.mRadioButtonImageQuarter.Text = "1/4";
      this.mRadioButtonImageQuarter.UseVisualStyleBackColor = true;
      // 
      // mRadioButtonImageFull
      // 
      this.mRadioButtonImageFull.AutoSize = true;
      this.mRadioButtonImageFull.Checked = true;
      this.mRadioButtonImageFull.Location = new System.Drawing.Point(17, 21);
      this.mRadioButtonImageFull.Name = "mRadioButtonImageFull";
      this.mRadioButtonImageFull.Size = new System.Drawing.Size(50, 19);
      this.mRadioButtonImageFull.TabIndex = 0;
      this.mRadioButtonImageFull.TabStop = true;
      this.mRadioButtonImageFull.Text = "フル";
      this.mRadioButtonImageFull.UseVisualStyleBackColor = true;
      // 
      // mPictureBoxBitmap
      // 
      this.mPictureBoxBitmap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.mPictureBoxBitmap.Dock = System.Windows.Forms.DockStyle.Top;
      this.mPictureBoxBitmap.Location = new System.Drawing.Point(0, 0);
      this.mPictureBoxBitmap.Name = "mPictureBoxBitmap";
      this.mPictureBoxBitmap.Size = new System.Drawing.Size(873, 600);
      this.mPictureBoxBitmap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.mPictureBoxBitmap.TabIndex = 6;
      this.mPictureBoxBitmap.TabStop = false;
      // 
      // mMenuStripMain
      // 
      this.mMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mToolStripMenuItemHelp});
      this.mMenuStripMain.Location = new System.Drawing.Point(0, 0);
      this.mMenuStripMain.Name = "mMenuStripMain";
      this.mMenuStripMain.Size = new System.Drawing.Size(1280, 24);
      this.mMenuStripMain.TabIndex = 7;
      this.mMenuStripMain.Text = "menuStrip1";
      // 
      // mToolStripMenuItemHelp
      // 
      this.mToolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mToolStripMenuItemVersion});
      this.mToolStripMenuItemHelp.Name = "mToolStripMenuItemHelp";
      this.mToolStripMenuItemHelp.Size = new System.Drawing.Size(54, 20);
      this.mToolStripMenuItemHelp.Text = "ヘルプ";
      // 
      // mToolStripMenuItemVersion
      // 
      this.mToolStripMenuItemVersion.Name = "mToolStripMenuItemVersion";
      this.mToolStripMenuItemVersion.Size = new System.Drawing.Size(160, 22);
      this.mToolStripMenuItemVersion.Text = "バージョン情報";
      this.mToolStripMenuItemVersion.Click += new System.EventHandler(this.mToolStripMenuItemVersion_Click);
      // 
      // mGroupBoxImageCapture
      // 
      this.mGroupBoxImageCapture.Controls.Add(this.mRadioButtonImageTrigger);
      this.mGroupBoxImageCapture.Controls.Add(this.mRadioButtonImageDecoded);
      this.mGroupBoxImageCapture.Controls.Add(this.mRadioButtonImageOnce);
      this.mGroupBoxImageCapture.Controls.Add(this.mRadioButtonImageContinuous);
      this.mGroupBoxImageCapture.Location = new System.Drawing.Point(16, 162);
      this.mGroupBoxImageCapture.Name = "mGroupBoxImageCapture";
      this.mGroupBoxImageCapture.Size = new System.Drawing.Size(155, 101);
      this.mGroupBoxImageCapture.TabIndex = 8;
      this.mGroupBoxImageCapture.TabStop = false;
      this.mGroupBoxImageCapture.Text = "撮影モード";
      // 
      // mRadioButtonImageTrigger
      // 
      this.mRadioButtonImageTrigger.AutoSize = true;
      this.mRadioButtonImageTrigger.Checked = true;
      this.mRadioButtonImageTrigger.Location = new System.Drawing.Point(17, 50);
      this.mRadioButtonImageTrigger.Name = "mRadioButtonImageTrigger";
      this.mRadioButtonImageTrigger.Size = new System.Drawing.Size(72, 19);
      this.mRadioButtonImageTrigger.TabIndex = 3;
      this.mRadioButtonImageTrigger.TabStop = true;
      this.mRadioButtonImageTrigger.Text = "トリガー";
      this.mRadioButtonImageTrigger.UseVisualStyleBackColor = true;
      this.mRadioButtonImageTrigger.CheckedChanged += new System.EventHandler(this.mRadioButtonImage_CheckedChanged);
      // 
      // mRadioButtonImageDecoded
      // 
      this.mRadioButtonImageDecoded.AutoSize = true;
      this.mRadioButtonImageDecoded.Location = new System.Drawing.Point(17, 75);
      this.mRadioButtonImageDecoded.Name = "mRadioButtonImageDecoded";
      this.mRadioButtonImageDecoded.Size = new System.Drawing.Size(118, 19);
      this.mRadioButtonImageDecoded.TabIndex = 2;
      this.mRadioButtonImageDecoded.Text = "デコード成功時";
      this.mRadioButtonImageDecoded.UseVisualStyleBackColor = true;
      this.mRadioButtonImageDecoded.Visible = false;
      this.mRadioButtonImageDecoded.CheckedChanged += new System.EventHandler(this.mRadioButtonImage_CheckedChanged);
      // 
      // mRadioButtonImageOnce
      // 
      this.mRadioButtonImageOnce.AutoSize = true;
      this.mRadioButtonImageOnce.Location = new System.Drawing.Point(96, 23);
      this.mRadioButtonImageOnce.Name = "mRadioButtonImageOnce";
      this.mRadioButtonImageOnce.Size = new System.Drawing.Size(53, 19);
      this.mRadioButtonImageOnce.TabIndex = 1;
      this.mRadioButtonImageOnce.Text = "１枚";
      this.mRadioButtonImageOnce.UseVisualStyleBackColor = true;
      this.mRadioButtonImageOnce.Visible = false;
      this.mRadioButtonImageOnce.CheckedChanged += new System.EventHandler(this.mRadioButtonImage_CheckedChanged);
      // 
      // mRadioButtonImageContinuous
      // 
      this.mRadioButtonImageContinuous.AutoSize = true;
      this.mRadioButtonImageContinuous.Location = new System.Drawing.Point(17, 22);
      this.mRadioButtonImageContinuous.Name = "mRadioButtonImageContinuous";
      this.mRadioButtonImageContinuous.Size = new System.Drawing.Size(58, 19);
      this.mRadioButtonImageContinuous.TabIndex = 0;
      this.mRadioButtonImageContinuous.Text = "連続";
      this.mRadioButtonImageContinuous.UseVisualStyleBackColor = true;
      this.mRadioButtonImageContinuous.CheckedChanged += new System.EventHandler(this.mRadioButtonImage_CheckedChanged);
      // 
      // mTextBoxMessage
      // 
      this.mTextBoxMessage.Location = new System.Drawing.Point(134, 3);
      this.mTextBoxMessage.Multiline = true;
      this.mTextBoxMessage.Name = "mTextBoxMessage";
      this.mTextBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.mTextBoxMessage.Size = new System.Drawing.Size(236, 53);
      this.mTextBoxMessage.TabIndex = 9;
      this.mTextBoxMessage.Text = "接続されていません。";
      // 
      // mButtonClear
      // 
      this.mButtonClear.Location = new System.Drawing.Point(254, 481);
      this.mButtonClear.Name = "mButtonClear";
      this.mButtonClear.Size = new System.Drawing.Size(105, 47);
      this.mButtonClear.TabIndex = 11;
      this.mButtonClear.Text = "クリア";
      this.mButtonClear.UseVisualStyleBackColor = true;
      this.mButtonClear.Click += new System.EventHandler(this.mButtonClear_Click);
      // 
      // mButtonCaptureImage
      // 
      this.mButtonCaptureImage.Enabled = false;
      this.mButtonCaptureImage.Location = new System.Drawing.Point(245, 223);
      this.mButtonCaptureImage.Name = "mButtonCaptureImage";
      this.mButtonCaptureImage.Size = new System.Drawing.Size(105, 45);
      this.mButtonCaptureImage.TabIndex = 15;
      this.mButtonCaptureImage.Text = "撮影";
      this.mButtonCaptureImage.UseVisualStyleBackColor = true;
      this.mButtonCaptureImage.Click += new System.EventHandler(this.mButtonCaptureImage_Click);
      // 
      // splitContainer1
      // 
      this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.AutoScroll = true;
      this.splitContainer1.Panel1.Controls.Add(this.mPictureBoxBitmap);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.mRichTextBoxDecodeResult);
      this.splitContainer1.Size = new System.Drawing.Size(898, 637);
      this.splitContainer1.SplitterDistance = 465;
      this.splitContainer1.TabIndex = 16;
      // 
      // mRichTextBoxDecodeResult
      // 
      this.mRichTextBoxDecodeResult.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mRichTextBoxDecodeResult.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.mRichTextBoxDecodeResult.Location = new System.Drawing.Point(0, 0);
      this.mRichTextBoxDecodeResult.Name = "mRichTextBoxDecodeResult";
      this.mRichTextBoxDecodeResult.Size = new System.Drawing.Size(894, 164);
      this.mRichTextBoxDecodeResult.TabIndex = 0;
      this.mRichTextBoxDecodeResult.Text = "";
      // 
      // splitContainer2
      // 
      this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer2.Location = new System.Drawing.Point(0, 24);
      this.splitContainer2.Name = "splitContainer2";
      // 
      // splitContainer2.Panel1
      // 
      this.splitContainer2.Panel1.Controls.Add(this.mTextBoxComment);
      this.splitContainer2.Panel1.Controls.Add(this.mGroupBoxLed);
      this.splitContainer2.Panel1.Controls.Add(this.mGroupBoxAiming);
      this.splitContainer2.Panel1.Controls.Add(this.mButtonClear);
      this.splitContainer2.Panel1.Controls.Add(this.mButtonConnect);
      this.splitContainer2.Panel1.Controls.Add(this.mButtonUpdate);
      this.splitContainer2.Panel1.Controls.Add(this.mButtonSaveImage);
      this.splitContainer2.Panel1.Controls.Add(this.mButtonCaptureImage);
      this.splitContainer2.Panel1.Controls.Add(this.mGroupBoxImageCapture);
      this.splitContainer2.Panel1.Controls.Add(this.mTextBoxMessage);
      this.splitContainer2.Panel1.Controls.Add(this.mListBoxSerialPort);
      this.splitContainer2.Panel1.Controls.Add(this.mGroupBoxImageSize);
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.AutoScroll = true;
      this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
      this.splitContainer2.Size = new System.Drawing.Size(1280, 637);
      this.splitContainer2.SplitterDistance = 378;
      this.splitContainer2.TabIndex = 17;
      // 
      // mTextBoxComment
      // 
      this.mTextBoxComment.BackColor = System.Drawing.SystemColors.Control;
      this.mTextBoxComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.mTextBoxComment.Location = new System.Drawing.Point(17, 548);
      this.mTextBoxComment.Multiline = true;
      this.mTextBoxComment.Name = "mTextBoxComment";
      this.mTextBoxComment.ReadOnly = true;
      this.mTextBoxComment.Size = new System.Drawing.Size(333, 77);
      this.mTextBoxComment.TabIndex = 19;
      // 
      // mGroupBoxLed
      // 
      this.mGroupBoxLed.Controls.Add(this.mCheckBoxLed);
      this.mGroupBoxLed.Location = new System.Drawing.Point(17, 369);
      this.mGroupBoxLed.Name = "mGroupBoxLed";
      this.mGroupBoxLed.Size = new System.Drawing.Size(154, 66);
      this.mGroupBoxLed.TabIndex = 18;
      this.mGroupBoxLed.TabStop = false;
      this.mGroupBoxLed.Text = "照明LED";
      // 
      // mCheckBoxLed
      // 
      this.mCheckBoxLed.AutoSize = true;
      this.mCheckBoxLed.Checked = true;
      this.mCheckBoxLed.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mCheckBoxLed.Location = new System.Drawing.Point(17, 27);
      this.mCheckBoxLed.Name = "mCheckBoxLed";
      this.mCheckBoxLed.Size = new System.Drawing.Size(59, 19);
      this.mCheckBoxLed.TabIndex = 0;
      this.mCheckBoxLed.Text = "有効";
      this.mCheckBoxLed.UseVisualStyleBackColor = true;
      this.mCheckBoxLed.CheckedChanged += new System.EventHandler(this.mCheckBoxAiming_CheckedChanged);
      // 
      // mGroupBoxAiming
      // 
      this.mGroupBoxAiming.Controls.Add(this.mCheckBoxAiming);
      this.mGroupBoxAiming.Location = new System.Drawing.Point(196, 369);
      this.mGroupBoxAiming.Name = "mGroupBoxAiming";
      this.mGroupBoxAiming.Size = new System.Drawing.Size(154, 67);
      this.mGroupBoxAiming.TabIndex = 17;
      this.mGroupBoxAiming.TabStop = false;
      this.mGroupBoxAiming.Text = "エーミング";
      this.mGroupBoxAiming.Visible = false;
      // 
      // mCheckBoxAiming
      // 
      this.mCheckBoxAiming.AutoSize = true;
      this.mCheckBoxAiming.Checked = true;
      this.mCheckBoxAiming.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mCheckBoxAiming.Location = new System.Drawing.Point(17, 27);
      this.mCheckBoxAiming.Name = "mCheckBoxAiming";
      this.mCheckBoxAiming.Size = new System.Drawing.Size(59, 19);
      this.mCheckBoxAiming.TabIndex = 16;
      this.mCheckBoxAiming.Text = "有効";
      this.mCheckBoxAiming.UseVisualStyleBackColor = true;
      this.mCheckBoxAiming.CheckedChanged += new System.EventHandler(this.mCheckBoxAiming_CheckedChanged);
      // 
      // FormSolomnController
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(1280, 661);
      this.Controls.Add(this.splitContainer2);
      this.Controls.Add(this.mMenuStripMain);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.mMenuStripMain;
      this.Name = "FormSolomnController";
      this.Text = "Solomon Controller";
      this.Load += new System.EventHandler(this.FormSolomnController_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSolomnController_FormClosing);
      this.mGroupBoxImageSize.ResumeLayout(false);
      this.mGroupBoxImageSize.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mPictureBoxBitmap)).EndInit();
      this.mMenuStripMain.ResumeLayout(false);
      this.mMenuStripMain.PerformLayout();
      this.mGroupBoxImageCapture.ResumeLayout(false);
      this.mGroupBoxImageCapture.PerformLayout();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel1.PerformLayout();
      this.splitContainer2.Panel2.ResumeLayout(false);
      this.splitContainer2.ResumeLayout(false);
      this.mGroupBoxLed.ResumeLayout(false);
      this.mGroupBoxLed.PerformLayout();
      this.mGroupBoxAiming.ResumeLayout(false);
      this.mGroupBoxAiming.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Button mButtonConnect;
    private System.Windows.Forms.Button mButtonUpdate;
    private System.Windows.Forms.ListBox mListBoxSerialPort;
    private System.Windows.Forms.Button mButtonSaveImage;
    private System.Windows.Forms.GroupBox mGroupBoxImageSize;
    private System.Windows.Forms.RadioButton mRadioButtonImageQuarter;
    private System.Windows.Forms.RadioButton mRadioButtonImageFull;
    private System.Windows.Forms.PictureBox mPictureBoxBitmap;
    private System.Windows.Forms.MenuStrip mMenuStripMain;
    private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItemHelp;
    private System.Windows.Forms.ToolStripMenuItem mToolStripMenuItemVersion;
    private System.Windows.Forms.GroupBox mGroupBoxImageCapture;
    private System.Windows.Forms.RadioButton mRadioButtonImageOnce;
    private System.Windows.Forms.RadioButton mRadioButtonImageContinuous;
    private System.Windows.Forms.TextBox mTextBoxMessage;
    private System.Windows.Forms.Button mButtonClear;
    private System.Windows.Forms.RadioButton mRadioButtonImageDecoded;
    private System.Windows.Forms.Button mButtonCaptureImage;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.GroupBox mGroupBoxLed;
    private System.Windows.Forms.CheckBox mCheckBoxLed;
    private System.Windows.Forms.GroupBox mGroupBoxAiming;
    private System.Windows.Forms.CheckBox mCheckBoxAiming;
    private System.Windows.Forms.RadioButton mRadioButtonImageTrigger;
    private System.Windows.Forms.RichTextBox mRichTextBoxDecodeResult;
    private System.Windows.Forms.TextBox mTextBoxComment;
  }
}
