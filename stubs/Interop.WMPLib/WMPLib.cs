// Stands in for Interop.WMPLib.dll, the COM interop types of the Windows Media Player control: its play states and its play/stop controls.
namespace WMPLib
{
    /// <summary>
    /// The player's state, with the numbers the player reports in PlayStateChange.
    /// </summary>
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8,
        wmppsTransitioning = 9,
        wmppsReady = 10,
        wmppsLast = 12
    }

    /// <summary>
    /// The player's transport controls (AxWindowsMediaPlayer.Ctlcontrols).
    /// </summary>
    public interface IWMPControls
    {
        void play();
        void stop();
    }
}
