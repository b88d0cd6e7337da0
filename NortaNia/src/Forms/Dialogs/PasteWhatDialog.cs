/*
 * Paste-options dialog in which four radio buttons pick a PasteType and two check boxes pick
 * skip-blank and same-size pasting. Each property reads or writes its controls directly and keeps
 * no state of its own. button1 closes the dialog with an OK DialogResult and button2 with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NortaNia.Model;
using SyroRex.WinForm.Dialogs;
namespace NortaNia.Forms.Dialogs
{
	/// <summary>
	/// 选择性粘贴对话框
	/// </summary>
	public class PasteWhatDialog : DialogBase
	{
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radioButtonFormat;
		public System.Windows.Forms.RadioButton radioButtonText;
		public System.Windows.Forms.RadioButton radioButtonFormula;
		public System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.Button button1;
		public System.Windows.Forms.CheckBox checkBoxSameSize;
		public System.Windows.Forms.CheckBox checkBoxSkipBlank;
		private System.Windows.Forms.Button button2;

		private System.ComponentModel.IContainer components = null;		
		public PasteWhatDialog()
		{
			// This must run first, because every property below reads or writes controls that it
			// creates.
			InitializeComponent();
			// The designer checks no radio button, so without this default the PasteType getter
			// would throw.
			PasteType = PasteType.All;
			SameSize = true;
		}		
		public PasteType PasteType
		{
			get
			{
				if(radioButtonAll.Checked)
				{
					return PasteType.All;
				}
				else if(radioButtonText.Checked)
				{
					return PasteType.TextAndNumber;
				}
				else if(radioButtonFormat.Checked)
				{
					return PasteType.Format;
				}
				else if(radioButtonFormula.Checked)
				{
					return PasteType.Formula;
				}
				else
				{
					// Reached only when none of the four radio buttons is checked.
					throw new InvalidOperationException();
				}
			}
			set
			{
				switch(value)
				{
					case PasteType.All:
						// The four buttons share groupBox1, so checking one unchecks the others.
						radioButtonAll.Checked = true;
						break;
					case PasteType.Formula:
						radioButtonFormula.Checked = true;
						break;
					case PasteType.Format:
						radioButtonFormat.Checked = true;
						break;
					case PasteType.TextAndNumber:
						radioButtonText.Checked = true;
						break;
					default:
						// A value outside the four members, for example (PasteType)7, is rejected
						// before any button changes.
						throw new ArgumentOutOfRangeException();
				}
			}
		}
		/// <summary>
		/// 是否等大小粘贴
		/// </summary>
		public bool SameSize
		{
			get
			{
				return checkBoxSameSize.Checked;
			}
			set
			{
				checkBoxSameSize.Checked = value;
			}
		}
		/// <summary>
		/// 是否跳过空单元
		/// </summary>
		public bool SkipBlank
		{
			get
			{
				return checkBoxSkipBlank.Checked;
			}
			set
			{
				checkBoxSkipBlank.Checked = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonFormat = new System.Windows.Forms.RadioButton();
			this.radioButtonText = new System.Windows.Forms.RadioButton();
			this.radioButtonFormula = new System.Windows.Forms.RadioButton();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.checkBoxSameSize = new System.Windows.Forms.CheckBox();
			this.checkBoxSkipBlank = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioButtonFormat,
																					this.radioButtonText,
																					this.radioButtonFormula,
																					this.radioButtonAll});
			this.groupBox1.Location = new System.Drawing.Point(24, 21);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(183, 111);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "粘贴内容";
			// 
			// radioButtonFormat
			// 
			this.radioButtonFormat.Location = new System.Drawing.Point(8, 80);
			this.radioButtonFormat.Name = "radioButtonFormat";
			this.radioButtonFormat.Size = new System.Drawing.Size(72, 24);
			this.radioButtonFormat.TabIndex = 3;
			this.radioButtonFormat.Text = "单元格式";
			// 
			// radioButtonText
			// 
			this.radioButtonText.Location = new System.Drawing.Point(8, 59);
			this.radioButtonText.Name = "radioButtonText";
			this.radioButtonText.Size = new System.Drawing.Size(88, 24);
			this.radioButtonText.TabIndex = 2;
			this.radioButtonText.Text = "文本和数值";
			// 
			// radioButtonFormula
			// 
			this.radioButtonFormula.Location = new System.Drawing.Point(8, 37);
			this.radioButtonFormula.Name = "radioButtonFormula";
			this.radioButtonFormula.Size = new System.Drawing.Size(72, 24);
			this.radioButtonFormula.TabIndex = 1;
			this.radioButtonFormula.Text = "单元公式";
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.Location = new System.Drawing.Point(8, 16);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.Size = new System.Drawing.Size(88, 24);
			this.radioButtonAll.TabIndex = 0;
			this.radioButtonAll.Text = "全部";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(237, 38);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(71, 26);
			this.button1.TabIndex = 16;
			this.button1.Text = "确定";
			 
			// 
			// checkBoxSameSize
			// 
			this.checkBoxSameSize.Location = new System.Drawing.Point(32, 163);
			this.checkBoxSameSize.Name = "checkBoxSameSize";
			this.checkBoxSameSize.Size = new System.Drawing.Size(104, 24);
			this.checkBoxSameSize.TabIndex = 15;
			this.checkBoxSameSize.Text = "等大小粘贴";
			// 
			// checkBoxSkipBlank
			// 
			this.checkBoxSkipBlank.Location = new System.Drawing.Point(32, 136);
			this.checkBoxSkipBlank.Name = "checkBoxSkipBlank";
			this.checkBoxSkipBlank.Size = new System.Drawing.Size(104, 24);
			this.checkBoxSkipBlank.TabIndex = 14;
			this.checkBoxSkipBlank.Text = "跳过空单元";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(237, 75);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(71, 26);
			this.button2.TabIndex = 17;
			this.button2.Text = "取消";
			// 
			// PasteWhatDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(333, 209);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.button1,
																		  this.checkBoxSameSize,
																		  this.checkBoxSkipBlank,
																		  this.button2});

			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasteWhatDialog";
			this.ShowIcon = false;
			this.Text = "选择性粘贴";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
