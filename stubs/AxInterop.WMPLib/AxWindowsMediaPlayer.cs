// Stands in for AxInterop.WMPLib.dll, the Windows Media Player ActiveX control: a plain control that keeps the URL and play state and raises the player's events in its order, without sound.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);
    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public class _WMPOCXEvents_MediaErrorEvent
    {
    }

    /// <summary>
    /// Setting URL starts playing it (as the player's autoStart does): the state goes to
    /// Transitioning, then on the next timer tick to Playing, or for a file that does not exist
    /// MediaError is raised and the state goes to Ready. After PLAY_LENGTH_MS of playing the
    /// state goes to MediaEnded, then Stopped. Clearing URL closes the media (Undefined). Every
    /// change of state raises PlayStateChange after playState holds the new state. Events come
    /// from a Windows Forms timer, so they run on the UI thread's message loop.
    /// </summary>
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        /// <summary>
        /// How long opening the media takes (Transitioning), in ms.
        /// </summary>
        private const int OPEN_DELAY_MS = 100;

        /// <summary>
        /// How long any media plays before it ends, in ms; nothing is decoded here.
        /// </summary>
        private const int PLAY_LENGTH_MS = 3000;

        private string url = "";
        private WMPPlayState state = WMPPlayState.wmppsUndefined;
        private readonly Timer timer = new Timer();
        private readonly PlayerControls controls;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;
        public event EventHandler ErrorEvent;

        public AxWindowsMediaPlayer()
        {
            controls = new PlayerControls(this);
            timer.Tick += new EventHandler(timer_Tick);
        }

        public AxHost.State OcxState { get; set; }

        public string URL
        {
            get { return url; }
            set
            {
                timer.Stop();
                url = value ?? "";
                if (url == "")
                    ChangeState(WMPPlayState.wmppsUndefined);
                else
                    Open();
            }
        }

        public WMPPlayState playState
        {
            get { return state; }
        }

        public IWMPControls Ctlcontrols
        {
            get { return controls; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        private void Open()
        {
            timer.Interval = OPEN_DELAY_MS;
            timer.Start();
            ChangeState(WMPPlayState.wmppsTransitioning);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            if (state == WMPPlayState.wmppsTransitioning)
            {
                if (!File.Exists(url))
                {
                    if (MediaError != null)
                        MediaError(this, new _WMPOCXEvents_MediaErrorEvent());
                    if (state == WMPPlayState.wmppsTransitioning)
                        ChangeState(WMPPlayState.wmppsReady);
                    return;
                }
                timer.Interval = PLAY_LENGTH_MS;
                timer.Start();
                ChangeState(WMPPlayState.wmppsPlaying);
            }
            else if (state == WMPPlayState.wmppsPlaying)
            {
                ChangeState(WMPPlayState.wmppsMediaEnded);
                if (state == WMPPlayState.wmppsMediaEnded)
                    ChangeState(WMPPlayState.wmppsStopped);
            }
        }

        private void ChangeState(WMPPlayState newState)
        {
            if (state == newState)
                return;
            state = newState;
            if (PlayStateChange != null)
                PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)newState));
        }

        /// <summary>
        /// play() opens the URL again unless it is empty or already opening or playing; stop()
        /// stops opening or playing media.
        /// </summary>
        private class PlayerControls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer player;

            public PlayerControls(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                if (player.url != "" && player.state != WMPPlayState.wmppsPlaying && player.state != WMPPlayState.wmppsTransitioning)
                    player.Open();
            }

            public void stop()
            {
                if (player.state == WMPPlayState.wmppsPlaying || player.state == WMPPlayState.wmppsTransitioning)
                {
                    player.timer.Stop();
                    player.ChangeState(WMPPlayState.wmppsStopped);
                }
            }
        }
    }
}
