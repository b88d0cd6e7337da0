/*
 * Shows a caller-supplied message above two buttons, and routes both buttons to handlers inherited
 * from DialogBase. The constructor builds the controls first and then replaces the label's default
 * text with the given message. The OK button goes through EnterHandler and the cancel button
 * through EscHandler, so the base class decides how the dialog closes.
 */
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using GarroRa.Commands;
using GarroRa.DbContexts;
using GarroRa.Models;
using System;
using System.Drawing;
using System.Windows.Forms;
using SyroRex.WinForm.UserControls;
using GarroRa.Controls;
using GarroRa.Resources.Manager;

namespace GarroRa.Forms.Common
{
    public class CannotPrintTipsDialog : DialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private Panel ButtonPanel;
        private Button CancelButton;
        private Button OkButton;
        private Label TextLabel;

        /// <summary>
        /// The label text is set after InitializeComponent, because that call writes its own
        /// default message into the label and would overwrite an earlier value.
        /// </summary>
        public CannotPrintTipsDialog(string tipsText, bool checkRandom = false)
        {
            InitializeComponent();

            this.TextLabel.Text = tipsText;
        }

        /// <summary>
        /// 点击了确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // The OK click runs the same EnterHandler that DialogBase provides.
            this.EnterHandler();
        }

        /// <summary>
        /// 点击了取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // The cancel click runs the same EscHandler that DialogBase provides.
            this.EscHandler();
        }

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
            this.ButtonPanel = new Panel();
            this.CancelButton = new Button();
            this.OkButton = new Button();
            this.TextLabel = new Label();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.BackColor = SystemColors.Control;
            this.ButtonPanel.Controls.Add(this.CancelButton);
            this.ButtonPanel.Controls.Add(this.OkButton);
            this.ButtonPanel.Dock = DockStyle.Bottom;
            this.ButtonPanel.Location = new Point(0, 69);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new Size(274, 50);
            this.ButtonPanel.TabIndex = 5;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelButton.Location = new Point(166, 13);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(80, 25);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "取消";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkButton.Location = new Point(28, 13);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(80, 25);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "点击续费";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // TextLabel
            // 
            this.TextLabel.Dock = DockStyle.Top;
            this.TextLabel.Font = new Font("宋体", 13F);
            this.TextLabel.Location = new Point(0, 0);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new Size(274, 70);
            this.TextLabel.TabIndex = 6;
            this.TextLabel.Text = "试用期间不能打印!";
            this.TextLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CannotPrintTipsDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(274, 119);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.TextLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CannotPinrtTipsDialog";
            this.ShowIcon = false;
            this.Text = "温馨提示";
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
