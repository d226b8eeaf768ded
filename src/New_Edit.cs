/*
 * A modal form with five public text boxes, each beside a label that shows the box's own name, and
 * an OK and a Cancel button. AcceptButton and CancelButton tie Enter to OK and Escape to Cancel.
 * Only buttonOK_Click sets isOK, so closing the window in any other way leaves it false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 网站标签_继承的商业控件
{
	/// <summary>
	/// Bookmark dialog for NewItem. The caller sets the title (Text) and the fields, and reads
	/// isOK after ShowDialog: OK sets it true and closes, Cancel only closes.
	/// </summary>
	public class New_Edit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox 标签名称;
		public System.Windows.Forms.TextBox 标签图标;
		public System.Windows.Forms.TextBox 标签地址;
		public System.Windows.Forms.TextBox 标签类别;
		public System.Windows.Forms.TextBox 标签说明;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Starts false and nothing in the form resets it, so each dialog instance gives one
		/// answer; NewItem needs a new New_Edit for each question.
		/// </summary>
		public bool isOK=false;

		public New_Edit()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.标签名称 = new System.Windows.Forms.TextBox();
			this.标签图标 = new System.Windows.Forms.TextBox();
			this.标签地址 = new System.Windows.Forms.TextBox();
			this.标签类别 = new System.Windows.Forms.TextBox();
			this.标签说明 = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.Text = "标签名称";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.Text = "标签图标";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.Text = "标签地址";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 95);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.Text = "标签类别";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 123);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.Text = "标签说明";
			// 
			// 标签名称
			// 
			this.标签名称.Location = new System.Drawing.Point(72, 8);
			this.标签名称.Name = "标签名称";
			this.标签名称.Size = new System.Drawing.Size(200, 21);
			this.标签名称.TabIndex = 0;
			// 
			// 标签图标
			// 
			this.标签图标.Location = new System.Drawing.Point(72, 36);
			this.标签图标.Name = "标签图标";
			this.标签图标.Size = new System.Drawing.Size(200, 21);
			this.标签图标.TabIndex = 1;
			// 
			// 标签地址
			// 
			this.标签地址.Location = new System.Drawing.Point(72, 64);
			this.标签地址.Name = "标签地址";
			this.标签地址.Size = new System.Drawing.Size(200, 21);
			this.标签地址.TabIndex = 2;
			// 
			// 标签类别
			// 
			this.标签类别.Location = new System.Drawing.Point(72, 92);
			this.标签类别.Name = "标签类别";
			this.标签类别.Size = new System.Drawing.Size(200, 21);
			this.标签类别.TabIndex = 3;
			// 
			// 标签说明
			// 
			this.标签说明.Location = new System.Drawing.Point(72, 120);
			this.标签说明.Name = "标签说明";
			this.标签说明.Size = new System.Drawing.Size(200, 21);
			this.标签说明.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(112, 152);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "确定";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(197, 152);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// New_Edit
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(280, 184);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.标签名称);
			this.Controls.Add(this.标签图标);
			this.Controls.Add(this.标签地址);
			this.Controls.Add(this.标签类别);
			this.Controls.Add(this.标签说明);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "New_Edit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.isOK=true;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
