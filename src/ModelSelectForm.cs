/*
 * Dialog that asks how a model is to be handled: pick a file, or try a forced analysis with three
 * numeric limits. Checking either radio button switches whether the limits group can be edited,
 * and callers read the choice and the limits through the properties once the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PmmSplitter
{
	internal class ModelSelectForm:Form
	{
		private IContainer components;
		private RadioButton rd1_SelectFile;
		private RadioButton rd2_Verify;
		private GroupBox grpVerify;
		private Button btnOK;
		private Button btnCancel;
		private Label label1;
		private Label label3;
		private Label label2;
		private TextBox txtMaxIK;
		private TextBox txtMaxSkin;
		private TextBox txtMaxBone;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region ---Hide

		private void InitializeComponent()
		{
			rd1_SelectFile = new System.Windows.Forms.RadioButton();
			rd2_Verify = new System.Windows.Forms.RadioButton();
			grpVerify = new System.Windows.Forms.GroupBox();
			txtMaxIK = new System.Windows.Forms.TextBox();
			txtMaxSkin = new System.Windows.Forms.TextBox();
			txtMaxBone = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			grpVerify.SuspendLayout();
			this.SuspendLayout();
			// 
			// rd1_SelectFile
			// 
			rd1_SelectFile.AutoSize = true;
			rd1_SelectFile.Checked = true;
			rd1_SelectFile.Location = new System.Drawing.Point( 21 , 24 );
			rd1_SelectFile.Name = "rd1_SelectFile";
			rd1_SelectFile.Size = new System.Drawing.Size( 133 , 16 );
			rd1_SelectFile.TabIndex = 0;
			rd1_SelectFile.TabStop = true;
			rd1_SelectFile.Text = "PMDファイルを選択する";
			rd1_SelectFile.UseVisualStyleBackColor = true;
			rd1_SelectFile.CheckedChanged += new System.EventHandler( this.rd1_SelectFile_CheckedChanged );
			// 
			// rd2_Verify
			// 
			rd2_Verify.AutoSize = true;
			rd2_Verify.Location = new System.Drawing.Point( 21 , 57 );
			rd2_Verify.Name = "rd2_Verify";
			rd2_Verify.Size = new System.Drawing.Size( 250 , 16 );
			rd2_Verify.TabIndex = 1;
			rd2_Verify.Text = "強制解析を試行する(失敗する場合が多いです)";
			rd2_Verify.UseVisualStyleBackColor = true;
			rd2_Verify.CheckedChanged += new System.EventHandler( this.rd2_Verify_CheckedChanged );
			// 
			// grpVerify
			// 
			grpVerify.Controls.Add( this.txtMaxIK );
			grpVerify.Controls.Add( this.txtMaxSkin );
			grpVerify.Controls.Add( this.txtMaxBone );
			grpVerify.Controls.Add( this.label3 );
			grpVerify.Controls.Add( this.label2 );
			grpVerify.Controls.Add( this.label1 );
			grpVerify.Enabled = false;
			grpVerify.Location = new System.Drawing.Point( 21 , 90 );
			grpVerify.Name = "grpVerify";
			grpVerify.Size = new System.Drawing.Size( 232 , 100 );
			grpVerify.TabIndex = 2;
			grpVerify.TabStop = false;
			grpVerify.Text = "解析パラメータ";
			// 
			// txtMaxIK
			// 
			txtMaxIK.Location = new System.Drawing.Point( 115 , 72 );
			txtMaxIK.Name = "txtMaxIK";
			txtMaxIK.Size = new System.Drawing.Size( 82 , 19 );
			txtMaxIK.TabIndex = 5;
			txtMaxIK.Text = "10";
			txtMaxIK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtMaxSkin
			// 
			txtMaxSkin.Location = new System.Drawing.Point( 115 , 47 );
			txtMaxSkin.Name = "txtMaxSkin";
			txtMaxSkin.Size = new System.Drawing.Size( 82 , 19 );
			txtMaxSkin.TabIndex = 4;
			txtMaxSkin.Text = "50";
			txtMaxSkin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtMaxBone
			// 
			txtMaxBone.Location = new System.Drawing.Point( 115 , 22 );
			txtMaxBone.Name = "txtMaxBone";
			txtMaxBone.Size = new System.Drawing.Size( 82 , 19 );
			txtMaxBone.TabIndex = 3;
			txtMaxBone.Text = "256";
			txtMaxBone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point( 44 , 75 );
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size( 54 , 12 );
			label3.TabIndex = 2;
			label3.Text = "MaxIK数 :";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point( 30 , 50 );
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size( 68 , 12 );
			label2.TabIndex = 1;
			label2.Text = "Max表情数 :";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point( 25 , 25 );
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size( 73 , 12 );
			label1.TabIndex = 0;
			label1.Text = "Maxボーン数 :";
			// 
			// btnOK
			// 
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.Location = new System.Drawing.Point( 115 , 208 );
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size( 75 , 23 );
			btnOK.TabIndex = 3;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Enabled = false;
			btnCancel.Location = new System.Drawing.Point( 196 , 208 );
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size( 75 , 23 );
			btnCancel.TabIndex = 4;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// ModelSelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 284 , 243 );
			this.Controls.Add( btnCancel );
			this.Controls.Add( btnOK );
			this.Controls.Add( grpVerify );
			this.Controls.Add( rd2_Verify );
			this.Controls.Add( rd1_SelectFile );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModelSelectForm";
			this.ShowInTaskbar = false;
			this.Text = "選択方式";
			grpVerify.ResumeLayout( false );
			grpVerify.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}



		#endregion


		#region ---Reg

		public bool IsSelectFile
		{
			get
			{
				return rd1_SelectFile.Checked;
			}
		}

		public bool IsVerify
		{
			get
			{
				return rd2_Verify.Checked;
			}
		}

		/// <summary>
		/// Each read parses the box text again, and int.Parse throws FormatException for
		/// non-numeric text such as an empty box, so callers must catch it; the default text gives
		/// 256.
		/// </summary>
		public int MaxBoneCount
		{
			get { return int.Parse( txtMaxBone.Text ); }
		}
		public int MaxSkinCount
		{
			get { return int.Parse( txtMaxSkin.Text ); }
		}
		public int MaxIKCount
		{
			get { return int.Parse( txtMaxIK.Text ); }
		}

		#endregion

		public ModelSelectForm()
		{
			InitializeComponent();
			rd1_SelectFile.Checked = true;
		}

		private void rd1_SelectFile_CheckedChanged( object sender , EventArgs e )
		{
			grpVerify.Enabled = false;
		}
		private void rd2_Verify_CheckedChanged( object sender , EventArgs e )
		{
			grpVerify.Enabled = true;
		}
	}
}
