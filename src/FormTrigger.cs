/*
 * Asks the imager to leave its wait for a trigger: on load it sends "T" through the ImageCapture
 * passed in, and a timer checks that object's State, closing the form once it is no longer
 * WAIT_TRIGGER.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalbeTix.DotNet
{
    public class FormTrigger : Form
    {
        private System.ComponentModel.IContainer components;
        Label mLabelMessage;
        Timer mTimerState;
        private ImageCapture mImageCapture;
        /// <summary>
        /// Pulls the imager's trigger through imageCapture so that it leaves its wait, and closes
        /// itself as soon as imageCapture no longer waits for a trigger.
        /// </summary>
        public FormTrigger(ImageCapture imageCapture)
            : base()
        {
            InitializeComponent();
            mImageCapture = imageCapture;
        }
        private void FormTrigger_Load(object sender, EventArgs e)
        {
            mImageCapture.SendCommand("T");
        }
        private void mTimerState_Tick(object sender, EventArgs e)
        {
            // Any state but WAIT_TRIGGER closes the form; with ControlBox off, the form offers no
            // other way to close it.
            if (ImageCapture.StateType.WAIT_TRIGGER != mImageCapture.State)
            {
                Close();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns mTimerState, so this also stops its ticks.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mLabelMessage = new System.Windows.Forms.Label();
            this.mTimerState = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // mLabelMessage
            // 
            this.mLabelMessage.AutoSize = true;
            this.mLabelMessage.Location = new System.Drawing.Point(25, 23);
            this.mLabelMessage.Name = "mLabelMessage";
            this.mLabelMessage.Size = new System.Drawing.Size(200, 15);
            this.mLabelMessage.TabIndex = 0;
            this.mLabelMessage.Text = "トリガー待ちを解除しています。";
            // 
            // mTimerState
            // 
            this.mTimerState.Enabled = true;
            this.mTimerState.Tick += new System.EventHandler(this.mTimerState_Tick);
            // 
            // FormTrigger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.ControlBox = false;
            this.Controls.Add(this.mLabelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormTrigger";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "トリガー";
            this.Load += new System.EventHandler(this.FormTrigger_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
