namespace CA.CallControl
{
    partial class CWindowsMediaPlayer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CWindowsMediaPlayer));
            this.ntiIncomingNotify = new System.Windows.Forms.NotifyIcon(this.components);
            this.timerBalloon = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ntiIncomingNotify
            // 
            this.ntiIncomingNotify.Icon = ((System.Drawing.Icon)(resources.GetObject("ntiIncomingNotify.Icon")));
            this.ntiIncomingNotify.BalloonTipClosed += new System.EventHandler(this.ntiIncomingNotify_BalloonTipClosed);
            this.ntiIncomingNotify.BalloonTipClicked += new System.EventHandler(this.ntiIncomingNotify_BalloonTipClicked);
            // 
            // timerBalloon
            // 
            this.timerBalloon.Interval = 500;
            this.timerBalloon.Tick += new System.EventHandler(this.timerBalloon_Tick);
            // 
            // CWindowsMediaPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(80, 28);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CWindowsMediaPlayer";
            this.Text = "CWindowsMediaPlayer";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NotifyIcon ntiIncomingNotify;
        private System.Windows.Forms.Timer timerBalloon;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer;
    }
}
