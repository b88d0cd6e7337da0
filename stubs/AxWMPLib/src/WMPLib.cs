// Stand-in for the Windows Media Player ActiveX control, written for this program: the media, playlist
// and controls interfaces of WMPLib that the program calls.
namespace WMPLib
{
    /// <summary>A media item: a file and the name shown for it.</summary>
    public interface IWMPMedia
    {
        string name { get; }
    }

    public interface IWMPPlaylist
    {
        int count { get; }

        void appendItem(IWMPMedia pIWMPMedia);
    }

    public interface IWMPControls
    {
        void play();
    }
}
