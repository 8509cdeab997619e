/*
 * Main screen that takes a password, a keyword and a hotkey choice, then opens one of two modal
 * dialogs. The account button passes all three values to AccountForm. The file button asks for one
 * or more files and passes them to ProgressForm with the password and a save-location flag. The
 * two dialogs share no state with this form except what they are given when they are created.
 */
using System;
using System.Windows.Forms;

namespace BunpassClient
{
	/// <summary>
	/// メイン画面。ログイン情報登録とファイルの暗号化・復号化を開く。
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label001;
		private System.Windows.Forms.TextBox textBoxPASS;
		private System.Windows.Forms.Label label002;
		private System.Windows.Forms.TextBox textBoxKEY;
		private System.Windows.Forms.Label label003;
		private System.Windows.Forms.ComboBox comboBoxHOTKEY;
		private System.Windows.Forms.Button buttonAccount;
		private System.Windows.Forms.CheckBox checkBoxSAVEDIR;
		private System.Windows.Forms.Button buttonFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// The designer sets Japanese default texts, so these resource assignments must come
			// after InitializeComponent to replace them.
			this.Text                 = Properties.Resources.RES_MAINTLT;
			this.label001.Text        = Properties.Resources.RES_MAIN001;
			this.label002.Text        = Properties.Resources.RES_MAIN002;
			this.label003.Text        = Properties.Resources.RES_MAIN003;
			this.buttonAccount.Text   = Properties.Resources.RES_MAINBTN1;
			this.checkBoxSAVEDIR.Text = Properties.Resources.RES_MAIN004;
			this.buttonFile.Text      = Properties.Resources.RES_MAINBTN2;

			// ホットキーの一覧（インデックスがホットキーコード）
			for (int i = 0; i < 10; i++)
			{
				// Ten entries with codes 0 to 9; the selected index is passed to AccountForm as
				// the hotkey code.
				this.comboBoxHOTKEY.Items.Add(ComsubClass.getKeyString(i));
			}
			// Selecting the first entry means SelectedIndex is never -1 when the account button is
			// clicked.
			this.comboBoxHOTKEY.SelectedIndex = 0;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label001 = new System.Windows.Forms.Label();
			this.textBoxPASS = new System.Windows.Forms.TextBox();
			this.label002 = new System.Windows.Forms.Label();
			this.textBoxKEY = new System.Windows.Forms.TextBox();
			this.label003 = new System.Windows.Forms.Label();
			this.comboBoxHOTKEY = new System.Windows.Forms.ComboBox();
			this.buttonAccount = new System.Windows.Forms.Button();
			this.checkBoxSAVEDIR = new System.Windows.Forms.CheckBox();
			this.buttonFile = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// label001
			// 
			this.label001.AutoSize = true;
			this.label001.Location = new System.Drawing.Point(12, 15);
			this.label001.Name = "label001";
			this.label001.Size = new System.Drawing.Size(52, 12);
			this.label001.TabIndex = 0;
			this.label001.Text = "パスワード";
			// 
			// textBoxPASS
			// 
			this.textBoxPASS.Location = new System.Drawing.Point(90, 12);
			this.textBoxPASS.MaxLength = 64;
			this.textBoxPASS.Name = "textBoxPASS";
			this.textBoxPASS.Size = new System.Drawing.Size(190, 19);
			this.textBoxPASS.TabIndex = 1;
			// 
			// label002
			// 
			this.label002.AutoSize = true;
			this.label002.Location = new System.Drawing.Point(12, 40);
			this.label002.Name = "label002";
			this.label002.Size = new System.Drawing.Size(52, 12);
			this.label002.TabIndex = 2;
			this.label002.Text = "キーワード";
			// 
			// textBoxKEY
			// 
			this.textBoxKEY.Location = new System.Drawing.Point(90, 37);
			this.textBoxKEY.MaxLength = 64;
			this.textBoxKEY.Name = "textBoxKEY";
			this.textBoxKEY.Size = new System.Drawing.Size(190, 19);
			this.textBoxKEY.TabIndex = 3;
			// 
			// label003
			// 
			this.label003.AutoSize = true;
			this.label003.Location = new System.Drawing.Point(12, 65);
			this.label003.Name = "label003";
			this.label003.Size = new System.Drawing.Size(52, 12);
			this.label003.TabIndex = 4;
			this.label003.Text = "ホットキー";
			// 
			// comboBoxHOTKEY
			// 
			this.comboBoxHOTKEY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHOTKEY.Location = new System.Drawing.Point(90, 62);
			this.comboBoxHOTKEY.Name = "comboBoxHOTKEY";
			this.comboBoxHOTKEY.Size = new System.Drawing.Size(80, 20);
			this.comboBoxHOTKEY.TabIndex = 5;
			// 
			// buttonAccount
			// 
			this.buttonAccount.Location = new System.Drawing.Point(12, 90);
			this.buttonAccount.Name = "buttonAccount";
			this.buttonAccount.Size = new System.Drawing.Size(268, 23);
			this.buttonAccount.TabIndex = 6;
			this.buttonAccount.Text = "ログイン情報登録";
			this.buttonAccount.UseVisualStyleBackColor = true;
			this.buttonAccount.Click += new System.EventHandler(this.buttonAccount_Click);
			// 
			// checkBoxSAVEDIR
			// 
			this.checkBoxSAVEDIR.AutoSize = true;
			this.checkBoxSAVEDIR.Location = new System.Drawing.Point(12, 127);
			this.checkBoxSAVEDIR.Name = "checkBoxSAVEDIR";
			this.checkBoxSAVEDIR.Size = new System.Drawing.Size(180, 16);
			this.checkBoxSAVEDIR.TabIndex = 7;
			this.checkBoxSAVEDIR.Text = "ファイルと同じ場所に保存";
			this.checkBoxSAVEDIR.UseVisualStyleBackColor = true;
			// 
			// buttonFile
			// 
			this.buttonFile.Location = new System.Drawing.Point(12, 149);
			this.buttonFile.Name = "buttonFile";
			this.buttonFile.Size = new System.Drawing.Size(268, 23);
			this.buttonFile.TabIndex = 8;
			this.buttonFile.Text = "ファイルの暗号化・復号化";
			this.buttonFile.UseVisualStyleBackColor = true;
			this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Multiselect = true;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 184);
			this.Controls.Add(this.buttonFile);
			this.Controls.Add(this.checkBoxSAVEDIR);
			this.Controls.Add(this.buttonAccount);
			this.Controls.Add(this.comboBoxHOTKEY);
			this.Controls.Add(this.label003);
			this.Controls.Add(this.textBoxKEY);
			this.Controls.Add(this.label002);
			this.Controls.Add(this.textBoxPASS);
			this.Controls.Add(this.label001);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "ログイン情報・ファイル暗号化";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void buttonAccount_Click(object sender, System.EventArgs e)
		{
			// パスワード、キーワード、ホットキーコードでログイン情報を開く
			AccountForm f = new AccountForm(textBoxPASS.Text, textBoxKEY.Text, comboBoxHOTKEY.SelectedIndex);
			// ShowDialog does not dispose the form, so it is disposed here once the dialog closes.
			f.ShowDialog(this);
			f.Dispose();
		}

		private void buttonFile_Click(object sender, System.EventArgs e)
		{
			// 選んだファイルを暗号化・復号化する（チェック時はファイルと同じ場所、他はデスクトップに保存）
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// Only the password is passed here, not the keyword; the third argument is 1 when
				// the box is checked and 0 otherwise.
				ProgressForm f = new ProgressForm(openFileDialog1.FileNames, textBoxPASS.Text, checkBoxSAVEDIR.Checked ? 1 : 0);
				f.ShowDialog(this);
				f.Dispose();
			}
		}
	}
}
