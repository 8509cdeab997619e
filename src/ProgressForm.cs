/*
 * Shows progress while a list of paths is encrypted or decrypted one at a time. On load it picks
 * an output folder, creates a time-stamped subfolder, opens a Shift_JIS result log and starts the
 * timer. The first tick stops the timer and runs the whole batch on the UI thread: paths ending in
 * .enc are decrypted with that suffix dropped, and other non-directory paths are encrypted with it
 * added. Outcomes go to the log as tab-separated lines. The Cancel button only sets a flag, which
 * the loop checks after pumping messages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using BunpassClient.Properties;

namespace BunpassClient
{
	/// <summary>
	/// 処理中のプログレス処理表示
	/// </summary>
	public class ProgressForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label_filename;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label_Status;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label_Caption;

		/// <summary>
		/// メッセージ接頭辞
		/// </summary>
		private const String BDEF_COUNTFMT = "%1/%2 ";

		/// <summary>
		/// 拡張子
		/// </summary>
		private const String BDEF_EXT = ".enc";

		/// <summary>
		/// 保存ディレクトリプレフィックス
		/// </summary>
		private const String BDEF_RESULT = "result";

		private String[] files;
		private String password = "";
		private String procCount = "";
		/// <summary>
		/// Counts skipped existing outputs plus failed encryptions or decryptions; directories are
		/// not counted.
		/// </summary>
		private int errCount;
		private bool cancel;
		/// <summary>
		/// 0 selects the desktop; any other value selects the folder of the first path.
		/// </summary>
		private int savedir;
		private String saveDirName = "";
		private StreamWriter swResult = null;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="p1">paths</param>
		/// <param name="p2">password</param>
		public ProgressForm(String[] p1, String p2, int p3)
		{
			InitializeComponent();
			this.Text = Resources.RES_PROG000;
			button_Cancel.Text = Resources.RES_PROG003;
			files = p1;
			password = p2;
			// With 3 files this yields "%1/3 ", and the loop later turns it into "2/3 " for the
			// second file.
			procCount = BDEF_COUNTFMT.Replace("%2", files.Length.ToString());
			savedir = p3;
		}

		/// <summary>
		/// フォーム初期化
		/// </summary>
		private void ProgressForm_Load(object sender, System.EventArgs e)
		{
			label_Caption.Text = procCount.Replace("%1", "1") + Resources.RES_PROG001;
			label_filename.Text = "";
			label_Status.Text = "";
			String work = "";
			if ( savedir == 0 )
			{
				work = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
			}
			else
			{
				work = System.IO.Path.GetDirectoryName( files[0] );
			}
			// A run at 14:30:05 gets a folder named result143005. Two runs in the same second
			// share a folder, and CreateDirectory accepts an existing one; outputs already there
			// are then skipped as errors.
			saveDirName = work + @"\" + BDEF_RESULT + System.DateTime.Now.ToString("HHmmss") ;
			System.IO.Directory.CreateDirectory( saveDirName );

			try
			{
				// If the log cannot be opened, swResult stays null, and every write checks for
				// null, so processing continues without a log.
				swResult = new StreamWriter( saveDirName + @"\result.txt" , false, Encoding.GetEncoding("shift_jis") );
			}
			catch( Exception )
			{
				swResult = null;
			}

			timer1.Start();
		}

		/// <summary>
		/// タイマー発火
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes the batch run once; the loop then blocks the UI thread apart
			// from the DoEvents call below.
			timer1.Stop();

			errCount = 0;

			try
			{
				for ( int ii = 0; ii < files.Length ; ii++ )
				{
					// Lets a pending Cancel click run its handler before the flag is checked.
					System.Windows.Forms.Application.DoEvents();

					if ( cancel )
					{
						label_Status.Text = Resources.RES_PROG002;
						label_Status.Update();
						break;
					}
					label_Caption.Text = procCount.Replace("%1", (ii+1).ToString()) + Resources.RES_PROG001;
					label_Caption.Update();
					label_filename.Text = Path.GetFileName( files[ ii ] );
					label_filename.Update();

					// String.Equals is ordinal and case-sensitive, so a file ending in ".ENC"
					// takes the encrypt branch.
					if ( Path.GetExtension( files[ ii ] ).Equals( BDEF_EXT ) )
					{
						String fwrk = saveDirName + @"\" + Path.GetFileNameWithoutExtension( files[ ii ] );
						// Existing outputs are never overwritten; the file is logged as an error
						// instead.
						if ( File.Exists( fwrk ) )
						{
							// ファイル上書きしない
							errCount++;
							String ww = Path.GetFileName( fwrk ) + "\t" + Resources.ERR_MSG006 ;

							if ( swResult != null )
							{
								swResult.WriteLine( ww );
							}
						}
						else
						{
							if ( !ComsubClass.DecryptFile( files[ ii ], fwrk, password ) )
							{
								errCount++;
								// Removes whatever the failed decryption left at the output path.
								File.Delete( fwrk );
								String ww = Path.GetFileName( fwrk ) + "\t" + Resources.ERR_MSG005;

								if ( swResult != null )
								{
									swResult.WriteLine( ww );
								}
							}
							else
							{
								String ww = Path.GetFileName( fwrk ) + "\t" + Resources.RES_PROG004 ;

								if ( swResult != null )
								{
									swResult.WriteLine( ww );
								}
							}
						}
					}
					else
					{
						System.IO.FileAttributes fa = File.GetAttributes( files[ ii ] );
						// Directories are skipped without a log line.
						if ( ( fa & System.IO.FileAttributes.Directory ) != System.IO.FileAttributes.Directory )
						{
							String fwrk  = saveDirName + @"\" + Path.GetFileName( files[ ii ] ) + BDEF_EXT;
							if ( File.Exists( fwrk ) )
							{
								// ファイル上書きしない
								errCount++;
								String ww = Path.GetFileName( fwrk ) + "\t" + Resources.ERR_MSG006 ;

								if ( swResult != null )
								{
									swResult.WriteLine( ww );
								}
							}
							else
							{
								if ( !ComsubClass.EncryptFile( files[ ii ], fwrk, password ) )
								{
									errCount++;
									String ww = Path.GetFileName( fwrk ) + "\t" + Resources.ERR_MSG004 ;
									
									if ( swResult != null )
									{
										swResult.WriteLine( ww );
									}
								}
								else
								{
									String ww = Path.GetFileName( fwrk ) + "\t" + Resources.RES_PROG004 ;
									
									if ( swResult != null )
									{
										swResult.WriteLine( ww );
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				// The log closes even if a file call throws; such an exception still propagates,
				// so the status update and Close below are skipped.
				if ( swResult != null )
				{
					swResult.Close();
				}
			}

			// 中止した時は中止メッセージを残す
			if ( !cancel && errCount == 0 )
			{
				label_Status.ForeColor = System.Drawing.Color.Black;
				label_Status.Text = Resources.RES_PROG004;
				label_Status.Update();
			}
			else if ( !cancel )
			{
				label_Status.ForeColor = System.Drawing.Color.Red;
				label_Status.Text = errCount.ToString() + Resources.RES_PROG005;
				label_Status.Update();
			}

			// Blocks for 2.5 seconds so the final status is readable before the form closes.
			System.Threading.Thread.Sleep(2500);
			Close();
		}

		/// <summary>
		/// 中止
		/// </summary>
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			cancel = true;
		}

		/// <summary>
		/// 後処理
		/// </summary>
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
		/// 初期化
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			label_filename = new System.Windows.Forms.Label();
			timer1 = new System.Windows.Forms.Timer(components);
			label_Status = new System.Windows.Forms.Label();
			button_Cancel = new System.Windows.Forms.Button();
			label_Caption = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// label_filename
			// 
			label_filename.Location = new System.Drawing.Point( 13, 31 );
			label_filename.Name = "label_filename";
			label_filename.Size = new System.Drawing.Size( 215, 18 );
			label_filename.TabIndex = 2;
			label_filename.Text = "Sample08181152949.zip";
			label_filename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// timer1
			// 
			timer1.Tick += new System.EventHandler(timer1_Tick);
			// 
			// label_Status
			// 
			label_Status.ForeColor = System.Drawing.Color.Red;
			label_Status.Location = new System.Drawing.Point( 13, 63 );
			label_Status.Name = "label_Status";
			label_Status.Size = new System.Drawing.Size( 279, 12 );
			label_Status.TabIndex = 3;
			label_Status.Text = "OK";
			label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_Cancel
			// 
			button_Cancel.Location = new System.Drawing.Point( 244, 29 );
			button_Cancel.Name = "button_Cancel";
			button_Cancel.Size = new System.Drawing.Size( 50, 23 );
			button_Cancel.TabIndex = 4;
			button_Cancel.Text = "中止";
			button_Cancel.UseVisualStyleBackColor = true;
			button_Cancel.Click += new System.EventHandler(button_Cancel_Click);
			// 
			// label_Caption
			// 
			label_Caption.Location = new System.Drawing.Point( 13, 9 );
			label_Caption.Name = "label_Caption";
			label_Caption.Size = new System.Drawing.Size( 215, 18 );
			label_Caption.TabIndex = 5;
			label_Caption.Text = "1 / 15 を処理中";
			label_Caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProgressForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size( 304, 84 );
			ControlBox = false;
			Controls.Add( label_Caption );
			Controls.Add( button_Cancel );
			Controls.Add( label_Status );
			Controls.Add( label_filename );
			Name = "ProgressForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "暗号化処理";
			Load += new System.EventHandler(ProgressForm_Load);
			ResumeLayout(false);
		}
		#endregion
	}
}
