/*
 * Plays tutorial videos from the teacher folder under the application's startup path. After
 * building the UI, the constructor runs ReadPlayList. ReadPlayList adds every file in that folder
 * to both the ListBox and the player's current playlist, then starts the first one.
 * Double-clicking an item plays it through PlayTeacherIndex.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxWMPLib;
using SyroRex.WinForm.Dialogs;
using WMPLib;

namespace GarroRa.Forms.Common
{
    public partial class NewTeachingDialog : DialogBase
    {
        //教程播放列表
        private const string TeacherPath = @"\teacher";

        public NewTeachingDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because loading uses the list box and player that
            // it creates.
            ReadPlayList();
        }

        /// <summary>
        ///     教程列表实体类
        /// </summary>
        public class SongsInfo
        {
            public SongsInfo(FileInfo fileInfo)
            {
                FileName = fileInfo.Name;
                FilePath = fileInfo.FullName;
            }

            public string FileName { get; set; }
            public string FilePath { get; set; }

            /// <summary>
            /// The ListBox displays items through ToString, so the file name appears in the list.
            /// </summary>
            public override string ToString()
            {
                return FileName;
            }
        }

        /// <summary>
        ///     计算播放列表
        /// </summary>
        /// <param name="fileInfo"></param>
        private void AddSongsToList(FileInfo fileInfo)
        {
            // Each file gets one entry in the ListBox and one in the player playlist, in the same
            // order.
            var songsInfo = new SongsInfo(fileInfo);
            lstNewTeacherPlayList.Items.Add(songsInfo);

            var media = awmNewTeacher.newMedia(songsInfo.FilePath);
            awmNewTeacher.currentPlaylist.appendItem(media);
        }

        /// <summary>
        /// 读写播放文件
        /// </summary>
        private void ReadPlayList()
        {
            var teacherPath = Application.StartupPath + TeacherPath;
            // Any exception, such as DirectoryNotFoundException for a missing folder, is caught
            // and ignored, so the dialog opens with the entries added before it.
            try
            {
                var directory = new DirectoryInfo(teacherPath);
                var files = directory.GetFiles();
                if (files != null && files.Length != 0)
                {
                    lstNewTeacherPlayList.BeginUpdate();
                    foreach (var songFile in directory.GetFiles())
                    {
                        AddSongsToList(songFile);
                    }
                    lstNewTeacherPlayList.EndUpdate();
                    // Playback starts at index 0 only when at least one file was found.
                    PlayTeacherIndex(0);
                }
            }
            catch (Exception)
            {
                
            }
        }


        private void LstNewTeacherPlayList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //获取双击的播放列表项
            var index = lstNewTeacherPlayList.IndexFromPoint(e.Location);
            // IndexFromPoint returns -1 when the double-click is not on an item, and
            // PlayTeacherIndex ignores -1.
            PlayTeacherIndex(index);
        }

        /// <summary>
        /// 播放教程
        /// </summary>
        /// <param name="index"></param>
        private void PlayTeacherIndex(int index)
        {
            if (index == -1)
                return;
            // Plays by setting URL to the stored path, then moves the list selection to the played
            // index.
            awmNewTeacher.URL = ((SongsInfo)lstNewTeacherPlayList.Items[index]).FilePath;
            awmNewTeacher.Ctlcontrols.play();

            lstNewTeacherPlayList.SelectedIndex = index;
        }
    }
}
