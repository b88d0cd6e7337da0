namespace GarroRa.Forms.Common
{
    partial class NewTeachingDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTeachingDialog));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.awmNewTeacher = new AxWMPLib.AxWindowsMediaPlayer();
            this.lstNewTeacherPlayList = new System.Windows.Forms.ListBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.awmNewTeacher)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.awmNewTeacher);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lstNewTeacherPlayList);
            this.splitContainer1.Size = new System.Drawing.Size(1072, 654);
            this.splitContainer1.SplitterDistance = 871;
            this.splitContainer1.TabIndex = 0;
            // 
            // awmNewTeacher
            // 
            this.awmNewTeacher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.awmNewTeacher.Enabled = true;
            this.awmNewTeacher.Location = new System.Drawing.Point(0, 0);
            this.awmNewTeacher.Name = "awmNewTeacher";
            this.awmNewTeacher.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("awmNewTeacher.OcxState")));
            this.awmNewTeacher.Size = new System.Drawing.Size(871, 654);
            this.awmNewTeacher.TabIndex = 0;
            // 
            // lstNewTeacherPlayList
            // 
            this.lstNewTeacherPlayList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstNewTeacherPlayList.FormattingEnabled = true;
            this.lstNewTeacherPlayList.ItemHeight = 12;
            this.lstNewTeacherPlayList.Location = new System.Drawing.Point(0, 0);
            this.lstNewTeacherPlayList.Name = "lstNewTeacherPlayList";
            this.lstNewTeacherPlayList.Size = new System.Drawing.Size(197, 654);
            this.lstNewTeacherPlayList.TabIndex = 0;
            this.lstNewTeacherPlayList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstNewTeacherPlayList_MouseDoubleClick);
            // 
            // NewTeachingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 654);
            this.Controls.Add(this.splitContainer1);
            this.Name = "NewTeachingDialog";
            this.Text = "新手教学";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.awmNewTeacher)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private AxWMPLib.AxWindowsMediaPlayer awmNewTeacher;
        private System.Windows.Forms.ListBox lstNewTeacherPlayList;
    }
}
