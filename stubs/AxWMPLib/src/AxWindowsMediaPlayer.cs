// Stand-in for the Windows Media Player ActiveX control, written for this program. It keeps the
// playlist and the current item; playing sound and pictures is a device's job, so "playing" shows
// the current item's name on a dark screen.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : UserControl, ISupportInitialize
    {
        private readonly Playlist _playlist = new Playlist();
        private readonly Controls _controls;
        private string _url;

        public AxWindowsMediaPlayer()
        {
            _controls = new Controls(this);
            BackColor = Color.Black;
            ForeColor = Color.White;
            DoubleBuffered = true;
        }

        /// <summary>Kept for the designer; the stand-in has no state of its own to restore.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWMPPlaylist currentPlaylist
        {
            get { return _playlist; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWMPControls Ctlcontrols
        {
            get { return _controls; }
        }

        /// <summary>The file to play; setting it stops what plays and makes it the current item.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string URL
        {
            get { return _url ?? ""; }
            set
            {
                _url = value;
                // Setting URL leaves the item stopped in this stub, while the real control, with
                // its default autoStart setting, starts playing a newly set URL; IsPlaying, which
                // the real control does not have, stands in for its play state.
                IsPlaying = false;
                currentMedia = string.IsNullOrEmpty(value) ? null : _playlist.Find(value) ?? newMedia(value);
                Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWMPMedia currentMedia { get; private set; }

        /// <summary>Whether the current item plays.</summary>
        [Browsable(false)]
        public bool IsPlaying { get; private set; }

        public IWMPMedia newMedia(string bstrURL)
        {
            return new Media(bstrURL);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var text = currentMedia == null ? "" : (IsPlaying ? "正在播放：" : "已停止：") + currentMedia.name;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        private class Media : IWMPMedia
        {
            public Media(string url)
            {
                sourceURL = url;
                name = Path.GetFileNameWithoutExtension(url.Replace('\\', '/'));
            }

            public string name { get; private set; }

            public string sourceURL { get; private set; }
        }

        private class Playlist : IWMPPlaylist
        {
            private readonly List<Media> _items = new List<Media>();

            public int count
            {
                get { return _items.Count; }
            }

            public IWMPMedia get_Item(int lIndex)
            {
                return _items[lIndex];
            }

            public void appendItem(IWMPMedia pIWMPMedia)
            {
                _items.Add((Media)pIWMPMedia);
            }

            public Media Find(string url)
            {
                return _items.Find(m => m.sourceURL == url);
            }
        }

        private class Controls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer _player;

            public Controls(AxWindowsMediaPlayer player)
            {
                _player = player;
            }

            /// <summary>Plays the current item; with none, the playlist's first.</summary>
            public void play()
            {
                if (_player.currentMedia == null && _player._playlist.count > 0)
                    _player.currentMedia = _player._playlist.get_Item(0);
                _player.IsPlaying = _player.currentMedia != null;
                _player.Invalidate();
            }
        }
    }
}
