/*
 * Two dialog forms edit one account record. AccountForm wraps an AccountClass built from p1 and p2
 * and sets its captions from resources. On Load it fills the text boxes from the record when the
 * record is valid. OK writes the edited fields back and saves with p1, while a confirmed Delete
 * removes the record. MemoForm is a larger modal editor for the memo text that reports back
 * through getStatus and getMemo.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BunpassClient
{
	public class AccountForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label001;
		private System.Windows.Forms.GroupBox groupBox101;
		private System.Windows.Forms.Label label103;
		private System.Windows.Forms.TextBox textBoxURL;
		private System.Windows.Forms.Label label102;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxID1;
		private System.Windows.Forms.TextBox textBoxID2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label203;
		private System.Windows.Forms.GroupBox groupBox201;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxPASS;
		private System.Windows.Forms.Label label204;
		private System.Windows.Forms.Label label202;
		private System.Windows.Forms.GroupBox groupBox301;
		private System.Windows.Forms.TextBox textBoxMEMO;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCANCEL;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Label label401;
		private System.Windows.Forms.TextBox textBoxPASS2;
		private System.Windows.Forms.Label label205;
		private System.Windows.Forms.LinkLabel linkLabel_Memo;
		private System.Windows.Forms.LinkLabel linkLabel_FileOpen;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The record being edited, created once in the constructor; all load, save, delete and
		/// folder actions go through it.
		/// </summary>
		private AccountClass AccountData;
		/// <summary>
		/// Holds p1, which is shown read-only in textBoxPASS and passed to save.
		/// </summary>
		private string AccountPassword = "" ;
		/// <summary>
		/// Key code p3, turned into a readable key name on Load for the hotkey label.
		/// </summary>
		private int HotkeyCode;

		public AccountForm(string p1,string p2,int p3)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			HotkeyCode = p3;
			this.Text                = Properties.Resources.RES_ACTTLT;
			this.label001.Text       = Properties.Resources.RES_ACT001;
			this.groupBox101.Text    = Properties.Resources.RES_ACT101;
			this.label102.Text       = Properties.Resources.RES_ACT102;
			this.label103.Text       = Properties.Resources.RES_ACT103;
			this.groupBox201.Text    = Properties.Resources.RES_ACT201;
			this.label202.Text       = Properties.Resources.RES_ACT202;
			this.label203.Text       = Properties.Resources.RES_ACT203;
			this.label204.Text       = Properties.Resources.RES_ACT204;
			this.label205.Text       = Properties.Resources.RES_ACT205;
			this.groupBox301.Text    = Properties.Resources.RES_ACT301;
			this.buttonOK.Text       = Properties.Resources.RES_ACTBTN1;
			this.buttonCANCEL.Text   = Properties.Resources.RES_ACTBTN2;
			this.buttonDelete.Text   = Properties.Resources.RES_ACTBTN3;
			
			// The record must exist before label401 is set, because that label's text embeds
			// getFilename.
			AccountData              = new AccountClass(p1,p2);
			this.label401.Text       = Properties.Resources.RES_ACT401.Replace("%1",AccountData.getFilename());
			AccountPassword          = p1;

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
			this.groupBox101 = new System.Windows.Forms.GroupBox();
			this.label103 = new System.Windows.Forms.Label();
			this.textBoxURL = new System.Windows.Forms.TextBox();
			this.label102 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxID1 = new System.Windows.Forms.TextBox();
			this.textBoxID2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label203 = new System.Windows.Forms.Label();
			this.groupBox201 = new System.Windows.Forms.GroupBox();
			this.textBoxPASS2 = new System.Windows.Forms.TextBox();
			this.label205 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxPASS = new System.Windows.Forms.TextBox();
			this.label204 = new System.Windows.Forms.Label();
			this.label202 = new System.Windows.Forms.Label();
			this.groupBox301 = new System.Windows.Forms.GroupBox();
			this.linkLabel_Memo = new System.Windows.Forms.LinkLabel();
			this.textBoxMEMO = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCANCEL = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.label401 = new System.Windows.Forms.Label();
			this.linkLabel_FileOpen = new System.Windows.Forms.LinkLabel();
			this.groupBox101.SuspendLayout();
			this.groupBox201.SuspendLayout();
			this.groupBox301.SuspendLayout();
			this.SuspendLayout();
			// 
			// label001
			// 
			this.label001.AutoSize = true;
			this.label001.Location = new System.Drawing.Point(12, 9);
			this.label001.Name = "label001";
			this.label001.Size = new System.Drawing.Size(252, 12);
			this.label001.TabIndex = 0;
			this.label001.Text = "ログイン登録情報は、全て暗号化して保存されます。";
			// 
			// groupBox101
			// 
			this.groupBox101.Controls.Add(this.label103);
			this.groupBox101.Controls.Add(this.textBoxURL);
			this.groupBox101.Controls.Add(this.label102);
			this.groupBox101.Location = new System.Drawing.Point(12, 34);
			this.groupBox101.Name = "groupBox101";
			this.groupBox101.Size = new System.Drawing.Size(308, 90);
			this.groupBox101.TabIndex = 1;
			this.groupBox101.TabStop = false;
			this.groupBox101.Text = "サイト情報";
			// 
			// label103
			// 
			this.label103.AutoSize = true;
			this.label103.Location = new System.Drawing.Point(17, 68);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(147, 12);
			this.label103.TabIndex = 4;
			this.label103.Text = "※「OK」押下時に自動で起動";
			// 
			// textBoxURL
			// 
			this.textBoxURL.AllowDrop = true;
			this.textBoxURL.Location = new System.Drawing.Point(17, 39);
			this.textBoxURL.MaxLength = 256;
			this.textBoxURL.Name = "textBoxURL";
			this.textBoxURL.Size = new System.Drawing.Size(285, 19);
			this.textBoxURL.TabIndex = 3;
			this.textBoxURL.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxURL_DragDrop);
			this.textBoxURL.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxURL_DragEnter);
			// 
			// label102
			// 
			this.label102.AutoSize = true;
			this.label102.Location = new System.Drawing.Point(15, 24);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(264, 12);
			this.label102.TabIndex = 2;
			this.label102.Text = "URL or ファイル名(絶対パス) 　※↓ドラッグ&&ドロップ可";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(22, 12);
			this.label2.TabIndex = 7;
			this.label2.Text = "ID1";
			// 
			// textBoxID1
			// 
			this.textBoxID1.Location = new System.Drawing.Point(41, 51);
			this.textBoxID1.MaxLength = 64;
			this.textBoxID1.Name = "textBoxID1";
			this.textBoxID1.Size = new System.Drawing.Size(208, 19);
			this.textBoxID1.TabIndex = 8;
			// 
			// textBoxID2
			// 
			this.textBoxID2.Location = new System.Drawing.Point(41, 76);
			this.textBoxID2.MaxLength = 64;
			this.textBoxID2.Name = "textBoxID2";
			this.textBoxID2.Size = new System.Drawing.Size(208, 19);
			this.textBoxID2.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(22, 12);
			this.label3.TabIndex = 10;
			this.label3.Text = "ID2";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(251, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(34, 12);
			this.label4.TabIndex = 9;
			this.label4.Text = "+TAB";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(251, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(34, 12);
			this.label5.TabIndex = 12;
			this.label5.Text = "+TAB";
			// 
			// label203
			// 
			this.label203.AutoSize = true;
			this.label203.Location = new System.Drawing.Point(17, 101);
			this.label203.Name = "label203";
			this.label203.Size = new System.Drawing.Size(202, 12);
			this.label203.TabIndex = 13;
			this.label203.Text = "※必要のないＩＤは、入力しないで下さい。";
			// 
			// groupBox201
			// 
			this.groupBox201.Controls.Add(this.textBoxPASS2);
			this.groupBox201.Controls.Add(this.label205);
			this.groupBox201.Controls.Add(this.label10);
			this.groupBox201.Controls.Add(this.textBoxPASS);
			this.groupBox201.Controls.Add(this.label204);
			this.groupBox201.Controls.Add(this.label202);
			this.groupBox201.Controls.Add(this.label4);
			this.groupBox201.Controls.Add(this.label203);
			this.groupBox201.Controls.Add(this.textBoxID1);
			this.groupBox201.Controls.Add(this.label5);
			this.groupBox201.Controls.Add(this.label3);
			this.groupBox201.Controls.Add(this.label2);
			this.groupBox201.Controls.Add(this.textBoxID2);
			this.groupBox201.Location = new System.Drawing.Point(12, 133);
			this.groupBox201.Name = "groupBox201";
			this.groupBox201.Size = new System.Drawing.Size(308, 178);
			this.groupBox201.TabIndex = 5;
			this.groupBox201.TabStop = false;
			this.groupBox201.Text = "自動ログイン情報";
			// 
			// textBoxPASS2
			// 
			this.textBoxPASS2.Location = new System.Drawing.Point(69, 146);
			this.textBoxPASS2.MaxLength = 64;
			this.textBoxPASS2.Name = "textBoxPASS2";
			this.textBoxPASS2.Size = new System.Drawing.Size(180, 19);
			this.textBoxPASS2.TabIndex = 17;
			this.textBoxPASS2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label205
			// 
			this.label205.AutoSize = true;
			this.label205.Location = new System.Drawing.Point(17, 149);
			this.label205.Name = "label205";
			this.label205.Size = new System.Drawing.Size(51, 12);
			this.label205.TabIndex = 16;
			this.label205.Text = "固定の時";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(251, 137);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 12);
			this.label10.TabIndex = 17;
			this.label10.Text = "+ENTER";
			// 
			// textBoxPASS
			// 
			this.textBoxPASS.Location = new System.Drawing.Point(69, 121);
			this.textBoxPASS.MaxLength = 64;
			this.textBoxPASS.Name = "textBoxPASS";
			this.textBoxPASS.ReadOnly = true;
			this.textBoxPASS.Size = new System.Drawing.Size(180, 19);
			this.textBoxPASS.TabIndex = 15;
			this.textBoxPASS.TabStop = false;
			this.textBoxPASS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label204
			// 
			this.label204.AutoSize = true;
			this.label204.Location = new System.Drawing.Point(17, 124);
			this.label204.Name = "label204";
			this.label204.Size = new System.Drawing.Size(52, 12);
			this.label204.TabIndex = 14;
			this.label204.Text = "パスワード";
			// 
			// label202
			// 
			this.label202.AutoSize = true;
			this.label202.Location = new System.Drawing.Point(6, 26);
			this.label202.Name = "label202";
			this.label202.Size = new System.Drawing.Size(138, 12);
			this.label202.TabIndex = 6;
			this.label202.Text = "ホットキー： CTRL + ALT + ";
			// 
			// groupBox301
			// 
			this.groupBox301.Controls.Add(this.linkLabel_Memo);
			this.groupBox301.Controls.Add(this.textBoxMEMO);
			this.groupBox301.Location = new System.Drawing.Point(12, 317);
			this.groupBox301.Name = "groupBox301";
			this.groupBox301.Size = new System.Drawing.Size(308, 91);
			this.groupBox301.TabIndex = 19;
			this.groupBox301.TabStop = false;
			this.groupBox301.Text = "メモ";
			// 
			// linkLabel_Memo
			// 
			this.linkLabel_Memo.AutoSize = true;
			this.linkLabel_Memo.Location = new System.Drawing.Point(288, 21);
			this.linkLabel_Memo.Name = "linkLabel_Memo";
			this.linkLabel_Memo.Size = new System.Drawing.Size(11, 12);
			this.linkLabel_Memo.TabIndex = 21;
			this.linkLabel_Memo.TabStop = true;
			this.linkLabel_Memo.Text = "+";
			this.linkLabel_Memo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Memo_LinkClicked);
			// 
			// textBoxMEMO
			// 
			this.textBoxMEMO.Location = new System.Drawing.Point(17, 18);
			this.textBoxMEMO.MaxLength = 4096;
			this.textBoxMEMO.Multiline = true;
			this.textBoxMEMO.Name = "textBoxMEMO";
			this.textBoxMEMO.Size = new System.Drawing.Size(268, 61);
			this.textBoxMEMO.TabIndex = 20;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(12, 415);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 22;
			this.buttonOK.Text = "登録";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCANCEL
			// 
			this.buttonCANCEL.Location = new System.Drawing.Point(96, 415);
			this.buttonCANCEL.Name = "buttonCANCEL";
			this.buttonCANCEL.Size = new System.Drawing.Size(75, 23);
			this.buttonCANCEL.TabIndex = 23;
			this.buttonCANCEL.Text = "キャンセル";
			this.buttonCANCEL.UseVisualStyleBackColor = true;
			this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(245, 415);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(75, 23);
			this.buttonDelete.TabIndex = 24;
			this.buttonDelete.Text = "削除";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// label401
			// 
			this.label401.AutoSize = true;
			this.label401.Location = new System.Drawing.Point(12, 445);
			this.label401.Name = "label401";
			this.label401.Size = new System.Drawing.Size(258, 12);
			this.label401.TabIndex = 25;
			this.label401.Text = "ファイル名： Fa1885c6ac3a45a3f1127baca28cb3d59";
			// 
			// linkLabel_FileOpen
			// 
			this.linkLabel_FileOpen.AutoSize = true;
			this.linkLabel_FileOpen.Location = new System.Drawing.Point(300, 445);
			this.linkLabel_FileOpen.Name = "linkLabel_FileOpen";
			this.linkLabel_FileOpen.Size = new System.Drawing.Size(11, 12);
			this.linkLabel_FileOpen.TabIndex = 26;
			this.linkLabel_FileOpen.TabStop = true;
			this.linkLabel_FileOpen.Text = "+";
			this.linkLabel_FileOpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_FileOpen_LinkClicked);
			// 
			// AccountForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(332, 466);
			this.ControlBox = false;
			this.Controls.Add(this.linkLabel_FileOpen);
			this.Controls.Add(this.label401);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonCANCEL);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBox301);
			this.Controls.Add(this.label001);
			this.Controls.Add(this.groupBox101);
			this.Controls.Add(this.groupBox201);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AccountForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ログイン情報登録";
			this.Load += new System.EventHandler(this.AccountForm_Load);
			this.groupBox101.ResumeLayout(false);
			this.groupBox101.PerformLayout();
			this.groupBox201.ResumeLayout(false);
			this.groupBox201.PerformLayout();
			this.groupBox301.ResumeLayout(false);
			this.groupBox301.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Copies the five editable fields into the record and saves it with p1, then closes.
		/// textBoxPASS is read-only and is not copied back.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			AccountData.setURL(   textBoxURL.Text     );
			AccountData.setID1(   textBoxID1.Text     );
			AccountData.setID2(   textBoxID2.Text     );
			AccountData.setPASS2( textBoxPASS2.Text   );
			AccountData.setMEMO(  textBoxMEMO.Text    );
			AccountData.save(AccountPassword);
			Close();
		}

		private void buttonCANCEL_Click(object sender, System.EventArgs e)
		{
			Close();		
		}


		/// <summary>
		/// Marks text and file drops as Copy and anything else as None, so DragDrop only receives
		/// those two formats. Text is checked first, so a drop offering both is treated as text.
		/// </summary>
		private void textBoxURL_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else{
				e.Effect = DragDropEffects.None;
			}
		}

		private void textBoxURL_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.Text))
			{
				textBoxURL.Text = e.Data.GetData(DataFormats.Text).ToString();
			}
			else if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Only the first dropped path is used; any further files in the same drop are
				// ignored.
				string[] buf = (string[])e.Data.GetData(DataFormats.FileDrop,false);
				textBoxURL.Text = buf[0];
			}
		}

		private void AccountForm_Load(object sender, System.EventArgs e)
		{
			string buf = ComsubClass.getKeyString(HotkeyCode) ;
			// This overwrites the unreplaced text set in the constructor, because Load runs after
			// it. %1 becomes the key name for HotkeyCode.
			this.label202.Text = Properties.Resources.RES_ACT202.Replace("%1",buf);
			// Shows the p1 value in the read-only box on every open, whether or not the record is
			// valid.
			this.textBoxPASS.Text = AccountPassword;
			// For a record that is not valid, the fields keep the empty text the designer gave
			// them, so the form starts blank.
			if(AccountData.isValid()){
				textBoxURL.Text     = AccountData.getURL();
				textBoxID1.Text     = AccountData.getID1();
				textBoxID2.Text     = AccountData.getID2();
				textBoxPASS2.Text   = AccountData.getPASS2();
				textBoxMEMO.Text    = AccountData.getMEMO();
			} 
		}

		/// <summary>
		/// Deletes only after the warning box returns OK; Cancel leaves the record untouched and
		/// the form open.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult tmp = MessageBox.Show(Properties.Resources.RES_ACTBTN3_MSG,Properties.Resources.RES_WARCAPTION,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
			if(tmp == DialogResult.OK)
			{
				AccountData.delete();
				Close();
			}

		}

		/// <summary>
		/// Hides this form while the modal memo editor is open and passes it the trimmed memo. The
		/// memo box is replaced only if the editor reports OK, so Cancel keeps the current text.
		/// </summary>
		private void linkLabel_Memo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try{
				this.Visible = false;
				MemoForm f = new MemoForm(this.textBoxMEMO.Text.Trim());
				f.ShowDialog();
				if(f.getStatus()){
					this.textBoxMEMO.Text = f.getMemo();
				}
				f.Dispose();
				this.Visible = true;
			} catch (Exception){
				;
			}
		
		}

		/// <summary>
		/// Asks the shell to open the record's directory path. If that throws, this form is hidden
		/// while the error box is shown.
		/// </summary>
		private void linkLabel_FileOpen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(AccountData.getDirPath());
			}
			catch(Exception)
			{
				this.Visible = false;
				MessageBox.Show(Properties.Resources.ERR_MSG002,Properties.Resources.RES_ERRCAPTION,MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Visible = true;
			}
		}
	}

	/// <summary>
	/// Modal memo editor: the caller passes the initial text, shows the form, then reads getStatus
	/// and getMemo afterwards.
	/// </summary>
	public class MemoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox_memo;
		private System.Windows.Forms.Button buttonCANCEL;
		private System.Windows.Forms.Button buttonOK;


		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays false unless OK is pressed, so Cancel reports no change.
		/// </summary>
		private bool status = false ;
		private string memo = "";

		public MemoForm(string p1)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Only stored here; the text box is filled from it on Load.
			memo = p1;
		}

		private void MemoForm_Load(object sender, System.EventArgs e)
		{
			this.textBox_memo.Text = memo;			
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The result is trimmed, matching the trimmed text the caller passes in.
			memo = this.textBox_memo.Text.Trim();			
			status = true;
			Close();
		}

		private void buttonCANCEL_Click(object sender, System.EventArgs e)
		{
			status = false;
			Close();
		}

		/// <summary>
		/// True only when the dialog was closed with OK.
		/// </summary>
		public bool getStatus()
		{
			return status;
		}

		/// <summary>
		/// Returns the trimmed edited text after OK, otherwise the text passed to the constructor.
		/// </summary>
		public string getMemo()
		{
			return memo;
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
			this.textBox_memo = new System.Windows.Forms.TextBox();
			this.buttonCANCEL = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox_memo
			// 
			this.textBox_memo.Location = new System.Drawing.Point(12, 12);
			this.textBox_memo.MaxLength = 4096;
			this.textBox_memo.Multiline = true;
			this.textBox_memo.Name = "textBox_memo";
			this.textBox_memo.Size = new System.Drawing.Size(508, 416);
			this.textBox_memo.TabIndex = 0;
			// 
			// buttonCANCEL
			// 
			this.buttonCANCEL.Location = new System.Drawing.Point(96, 435);
			this.buttonCANCEL.Name = "buttonCANCEL";
			this.buttonCANCEL.Size = new System.Drawing.Size(75, 23);
			this.buttonCANCEL.TabIndex = 14;
			this.buttonCANCEL.Text = "キャンセル";
			this.buttonCANCEL.UseVisualStyleBackColor = true;
			this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(12, 435);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 13;
			this.buttonOK.Text = "登録";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// MemoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(532, 466);
			this.ControlBox = false;
			this.Controls.Add(this.textBox_memo);
			this.Controls.Add(this.buttonCANCEL);
			this.Controls.Add(this.buttonOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MemoForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "メモ登録";
			this.Load += new System.EventHandler(this.MemoForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


	}
}
