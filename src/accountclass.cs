/*
 * Stores one account record (URL, two IDs, a password and a memo) in an encrypted file under the
 * data folder, whose name is derived from the two constructor arguments. The constructor hashes
 * p1, the salt and p2 with ComsubClass.makeMd5, uses ComsubClass.getFileIndex to pick a letter
 * prefix, and loads the file if it already exists. The load decrypts with p1 and fills the fields.
 * The setters change only memory until save is called with a password.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Media;

namespace BunpassClient
{
	///----------------------------------------------------------------
	///一行単位のデータを管理するクラス
	///----------------------------------------------------------------
	class AccountClass {
        //データ保存ディレクトリ
        private const string BDEF_DATADIR = "data";
        //判定ソルト
        private const string BDEF_SOLTSTR = "FILENAME_SALT_PLACEHOLDER";
        /// <summary>
        /// Indexed by getFileIndex, whose result is 0 to 25, so the letter prefix always stays
        /// within these 26 entries.
        /// </summary>
        private char[] BDEF_FIRSTFILENAME = {
            'A','B','C','D','E','F','G','H','I','J','K','L','M',
            'N','O','P','Q','R','S','T','U','V','W','X','Y','Z'
        };

		//validチェック
		private bool valid;
		//入力データ
		private string filename = "";
		private string filepath = "";
		private string url = "";
		private string id1 = "";
		private string id2 = "";
		private string pass2 = "";
        private string memo = "";

		//コンストラクタ
		public AccountClass(string p1,string p2) {
			//保存フォルダ
			if (!System.IO.Directory.Exists(BDEF_DATADIR)) 
                System.IO.Directory.CreateDirectory(BDEF_DATADIR);

			// Every field starts empty, so when there is no file or decryption fails, each getter
			// returns an empty string.
			valid = false;	//初期化
			url = "";
			id1 = "";
			id2 = "";
			pass2 = "";
            memo = "";

            //ファイル検索用文字列作成
			string md5 = ComsubClass.makeMd5(p1 + BDEF_SOLTSTR + p2);
            //先頭１文字を取得
			int fileindex = ComsubClass.getFileIndex(md5);

            //ファイル名保存
            this.filename = BDEF_FIRSTFILENAME[fileindex] + md5;
            // This is a relative path, so it resolves against the process's current directory, as
            // the data folder created above does.
            this.filepath = System.IO.Path.Combine(BDEF_DATADIR, this.filename);

            //ファイルの存在確認
            if (File.Exists(this.filepath)) {
				// valid becomes true as soon as the file exists, before decryption, so a corrupt
				// file still gives a valid object with empty fields.
				valid = true;
				//カレントフォルダのファイルから読み取る
				StreamReader tr = new StreamReader(filepath);
				//ファイル読み込み
				string tmp1 = tr.ReadLine();
				//ファイルクローズ
				tr.Close();
                //暗号化を解く
                tmp1 = ComsubClass.DecryptString(tmp1, p1);
                //復号化に成功したら保存配列に格納する
                if (tmp1 != "") {
                    string[] str;
                    // save writes five fields, each ending in '\0', so a saved record splits into
                    // six parts; the sixth part is empty and falls into the default case. A record
                    // with fewer parts leaves the remaining fields empty.
                    str = tmp1.Split('\0');
                    for (int i = 0; i < str.Length; i++){
                        switch (i) {
                            case 0:
                                url = str[0];
                                break;
                            case 1:
                                id1 = str[1];
                                break;
                            case 2:
                                id2 = str[2];
                                break;
                            case 3:
                                pass2 = str[3];
                                break;
                            case 4:
                                memo = str[4];
                                break;
                            default:
                                break;
                        }
                    }
                }
			}
		}

		/// <summary>
		/// This reflects only whether the file existed at construction; save and delete do not
		/// update it.
		/// </summary>
		public bool isValid() { return this.valid; }
		public string getURL() { return this.url.Trim(); }
		public string getID1() { return this.id1.Trim(); }
		public string getID2() { return this.id2.Trim(); }
		public string getPASS2() { return this.pass2.Trim(); }
        public string getMEMO() { return this.memo.Trim(); }
		public string getFilename() { return this.filename; }
        public string getDirPath() { return System.IO.Path.GetDirectoryName(this.filepath); }
        
        /// <summary>
        /// Setters and getters both trim, so surrounding whitespace is never stored or returned.
        /// </summary>
        public void setURL(string p1) { url = p1.Trim(); }
		public void setID1(string p1) { id1 = p1.Trim(); }
		public void setID2(string p1) { id2 = p1.Trim(); }
		public void setPASS2(string p1) { pass2 = p1.Trim(); }
        public void setMEMO(string p1) { memo = p1.Trim(); }
        //セーブ
        public void save(string p1) {
            // The layout must match the split order in the constructor: url, id1, id2, pass2,
            // memo.
            string str = "";
            str = this.url + "\0";
            str += this.id1 + "\0";
            str += this.id2 + "\0";
            str += this.pass2 + "\0";
            str += this.memo + "\0";
            //暗号化する
            string encStr = ComsubClass.EncryptString(str, p1);
            // false overwrites the file instead of appending. The constructor decrypts with its
            // own p1, so a record saved here with a different password reads back as empty fields.
            StreamWriter sw = new StreamWriter(this.filepath, false);
            sw.Write(encStr);
            sw.Close();
        }
        //削除
        public void delete() {
            // Only the file is removed; the in-memory fields and valid keep their values.
            if (File.Exists(this.filepath)) {
                //ファイルの削除
                File.Delete(this.filepath);
            }
        }

	}
}
