/*
 * Dialog for adding sheet pages. A number box sets how many, one radio pair picks blank or copied
 * content, and a second radio group picks where the pages go. Each property maps straight onto its
 * controls. The designer defaults are one page, blank, placed last. SubmitButton closes the dialog
 * with an OK DialogResult and CacelButton with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SyroRex.WinForm.Dialogs;

namespace NortaNia.Forms.Dialogs
{
	/// <summary>
	/// 表页添加对话框
	/// </summary>
	public class SheetAddDialog : DialogBase
	{
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton CopyCurrentPageRadioButton;
		public System.Windows.Forms.RadioButton BlankPageRadioButton;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.NumericUpDown AmountNumbericUpDown;
		private System.Windows.Forms.Button SubmitButton;
		private System.Windows.Forms.Button CacelButton;
		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.RadioButton CurrentAfterRadioButton;
		public System.Windows.Forms.RadioButton CurrentBeforeRadioButton;
		public System.Windows.Forms.RadioButton LastRadioButton;
		private System.ComponentModel.IContainer components = null;
		public enum InsertPosition
		{
			[Obsolete]First,//不再使用，因为插入方式变动，目前只支持三种情况。
			CurrentBefore,
			CurrentAfter,
			Last
		}
		public SheetAddDialog()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// 新增的表页数
		/// </summary>
		public int Amount
		{
			get
			{
				// Value is a decimal that the designer limits keep between 1 and 10000. Floor
				// drops any fraction, so 3.0 gives 3.
				return Convert.ToInt32(Math.Floor(AmountNumbericUpDown.Value));
			}
			set
			{
				// The int widens to decimal, and NumericUpDown throws ArgumentOutOfRangeException
				// for values outside 1 to 10000, such as 0.
				AmountNumbericUpDown.Value = value;
			}
		}
		/// <summary>
		/// 是否以当前页为模板增加
		/// </summary>
		public bool CopyCurrentPage
		{
			get
			{
				return CopyCurrentPageRadioButton.Checked;
			}
			set
			{
				// Both buttons share groupBox1, so checking either one unchecks the other.
				if(value)
				{
					CopyCurrentPageRadioButton.Checked = true;
				}
				else
				{
					BlankPageRadioButton.Checked = true;
				}
			}
		}
		
		/// <summary>
		/// 新增表页的位置
		/// </summary>
		public InsertPosition Position
		{
			get
			{
				if(CurrentBeforeRadioButton.Checked)
				{
					return InsertPosition.CurrentBefore;
				}
				else if(CurrentAfterRadioButton.Checked)
				{
					return InsertPosition.CurrentAfter;
				}
				else
				{
					// Falls back to Last whenever neither current-page button is checked, so First
					// is never returned.
					return InsertPosition.Last;
				}
			}
			set
			{
				switch(value)
				{
					case InsertPosition.CurrentBefore:
						CurrentBeforeRadioButton.Checked = true;
						break;
					case InsertPosition.CurrentAfter:
						CurrentAfterRadioButton.Checked = true;
						break;
					// Last lands here, and so do the obsolete First and any cast value outside the
					// enum.
					default:
						LastRadioButton.Checked = true;
						break;
				}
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
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.CopyCurrentPageRadioButton = new System.Windows.Forms.RadioButton();
			this.BlankPageRadioButton = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.AmountNumbericUpDown = new System.Windows.Forms.NumericUpDown();
			this.SubmitButton = new System.Windows.Forms.Button();
			this.CacelButton = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.CurrentAfterRadioButton = new System.Windows.Forms.RadioButton();
			this.CurrentBeforeRadioButton = new System.Windows.Forms.RadioButton();
			this.LastRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AmountNumbericUpDown)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.CopyCurrentPageRadioButton,
																					this.BlankPageRadioButton,
																					this.label1,
																					this.AmountNumbericUpDown});
			this.groupBox1.Location = new System.Drawing.Point(25, 27);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 106);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "新表页的内容";
			// 
			// CopyCurrentPageRadioButton
			// 
			this.CopyCurrentPageRadioButton.ForeColor = System.Drawing.Color.Black;
			this.CopyCurrentPageRadioButton.Location = new System.Drawing.Point(82, 64);
			this.CopyCurrentPageRadioButton.Name = "CopyCurrentPageRadioButton";
			this.CopyCurrentPageRadioButton.Size = new System.Drawing.Size(120, 24);
			this.CopyCurrentPageRadioButton.TabIndex = 1;
			this.CopyCurrentPageRadioButton.Text = "以当前页为模板";
			// 
			// BlankPageRadioButton
			// 
			this.BlankPageRadioButton.Checked = true;
			this.BlankPageRadioButton.ForeColor = System.Drawing.Color.Black;
			this.BlankPageRadioButton.Location = new System.Drawing.Point(18, 64);
			this.BlankPageRadioButton.Name = "BlankPageRadioButton";
			this.BlankPageRadioButton.Size = new System.Drawing.Size(58, 24);
			this.BlankPageRadioButton.TabIndex = 0;
			this.BlankPageRadioButton.TabStop = true;
			this.BlankPageRadioButton.Text = "空页";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(16, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "插入表页";
			// 
			// AmountNumbericUpDown
			// 
			this.AmountNumbericUpDown.Location = new System.Drawing.Point(82, 31);
			this.AmountNumbericUpDown.Maximum = new System.Decimal(new int[] {
																				  10000,
																				  0,
																				  0,
																				  0});
			this.AmountNumbericUpDown.Minimum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.AmountNumbericUpDown.Name = "AmountNumbericUpDown";
			this.AmountNumbericUpDown.Size = new System.Drawing.Size(101, 21);
			this.AmountNumbericUpDown.TabIndex = 8;
			this.AmountNumbericUpDown.Value = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			// 
			// SubmitButton
			// 
			this.SubmitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SubmitButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.SubmitButton.ForeColor = System.Drawing.Color.Black;
			this.SubmitButton.Location = new System.Drawing.Point(74, 228);
			this.SubmitButton.Name = "SubmitButton";
			this.SubmitButton.Size = new System.Drawing.Size(75, 23);
			this.SubmitButton.TabIndex = 15;
			this.SubmitButton.Text = "确定";

			// 
			// CacelButton
			// 
			this.CacelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CacelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CacelButton.ForeColor = System.Drawing.Color.Black;
			this.CacelButton.Location = new System.Drawing.Point(191, 228);
			this.CacelButton.Name = "CacelButton";
			this.CacelButton.Size = new System.Drawing.Size(75, 23);
			this.CacelButton.TabIndex = 16;
			this.CacelButton.Text = "取消";

			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.CurrentAfterRadioButton,
																					this.CurrentBeforeRadioButton,
																					this.LastRadioButton});
			this.groupBox2.Location = new System.Drawing.Point(25, 139);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 69);
			this.groupBox2.TabIndex = 17;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "新表页的位置";
			// 
			// CurrentAfterRadioButton
			// 
			this.CurrentAfterRadioButton.AutoSize = true;
			this.CurrentAfterRadioButton.ForeColor = System.Drawing.Color.Black;
			this.CurrentAfterRadioButton.Location = new System.Drawing.Point(172, 29);
			this.CurrentAfterRadioButton.Name = "CurrentAfterRadioButton";
			this.CurrentAfterRadioButton.Size = new System.Drawing.Size(83, 16);
			this.CurrentAfterRadioButton.TabIndex = 3;
			this.CurrentAfterRadioButton.Text = "当前页后面";
			// 
			// CurrentBeforeRadioButton
			// 
			this.CurrentBeforeRadioButton.AutoSize = true;
			this.CurrentBeforeRadioButton.ForeColor = System.Drawing.Color.Black;
			this.CurrentBeforeRadioButton.Location = new System.Drawing.Point(83, 29);
			this.CurrentBeforeRadioButton.Name = "CurrentBeforeRadioButton";
			this.CurrentBeforeRadioButton.Size = new System.Drawing.Size(83, 16);
			this.CurrentBeforeRadioButton.TabIndex = 2;
			this.CurrentBeforeRadioButton.Text = "当前页前面";
			// 
			// LastRadioButton
			// 
			this.LastRadioButton.AutoSize = true;
			this.LastRadioButton.Checked = true;
			this.LastRadioButton.ForeColor = System.Drawing.Color.Black;
			this.LastRadioButton.Location = new System.Drawing.Point(18, 29);
			this.LastRadioButton.Name = "LastRadioButton";
			this.LastRadioButton.Size = new System.Drawing.Size(59, 16);
			this.LastRadioButton.TabIndex = 1;
			this.LastRadioButton.TabStop = true;
			this.LastRadioButton.Text = "最后面";
			// 
			// SheetAddDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(343, 282);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox2,
																		  this.groupBox1,
																		  this.SubmitButton,
																		  this.CacelButton});

			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SheetAddDialog";
			this.ShowIcon = false;
			this.Text = "新增表页";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AmountNumbericUpDown)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
