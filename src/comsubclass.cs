/*
 * Static helpers in three groups: range clamps for numeric settings, index-to-value tables for
 * keys and colours, and hashing and encryption used by AccountClass. makeMd5 and getFileIndex turn
 * the account inputs into a file name. EncryptString and DecryptString protect the record text
 * with Rijndael, and EncryptFile and DecryptFile do the same for whole files. Every encrypt or
 * decrypt call derives the key and IV again through GenerateKeyFromPassword, so the same password
 * gives the same key and IV each time, which is what lets the matching decrypt call reverse the
 * data.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Media;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace BunpassClient
{
	///----------------------------------------------------------------
	///ＩＤ・パスワードリスト操作・暗号化関数群
	///----------------------------------------------------------------
    class ComsubClass
    {
		/// <summary>
		/// Salt for the key derivation; changing it derives different keys, so anything encrypted
		/// earlier would no longer decrypt.
		/// </summary>
		private const string BDEF_AESSOLT = "AES_SALT_PLACEHOLDER";
		///----------------------------------------------------------------
		///送信待機時間ルーチン
		///----------------------------------------------------------------
		public static int checkSendwait(int p1) {
			// Values outside 100 to 3000 are replaced by 1000; for example, 50 becomes 1000 and
			// 3000 is kept as it is.
			if (( p1 < 100 ) || (p1 > 3000)) {
				p1 = 1000;
			}
			return p1;
		}
		///----------------------------------------------------------------
		///クリアー時間ルーチン
		///----------------------------------------------------------------
		public static int checkCleartime(int p1) {
			// Seconds are clamped to 5 to 60 and returned in milliseconds: 30 gives 30000, and 4
			// falls back to 10, giving 10000.
			if (( p1 < 5 ) || (p1 > 60)) {
				p1 = 10;
			}
			return p1*1000;
		}
		///----------------------------------------------------------------
		///仮想キーコードの取得
		///----------------------------------------------------------------
		public static int getKeycode(int p1) {
			// Valid indices are 0 to 9, the same as getKeyString; any other index returns 0.
			int ret = 0;
			switch(p1) {
				case 0:
					ret = 0x50;
					break;
				case 1:
					ret = 0x4F;
					break;
				case 2:
					ret = 0x49;
					break;
				case 3:
					ret = 0x4C;
					break;
				case 4:
					ret = 0x4B;
					break;
				case 5:
					ret = 0x4A;
					break;
				case 6:
					ret = 0x76;
					break;
				case 7:
					ret = 0x77;
					break;
				case 8:
					ret = 0x78;
					break;
				case 9:
					ret = 0x79;
					break;
			}
			return ret;
		}
		///----------------------------------------------------------------
		///キー文字列
		///----------------------------------------------------------------
		public static string getKeyString(int p1) {
			// Any index outside 0 to 9 returns an empty string.
			string ret = "";
			switch(p1) {
				case 0:
					ret = "P";
					break;
				case 1:
					ret = "O";
					break;
				case 2:
					ret = "I";
					break;
				case 3:
					ret = "L";
					break;
				case 4:
					ret = "K";
					break;
				case 5:
					ret = "J";
					break;
				case 6:
					ret = "F7";
					break;
				case 7:
					ret = "F8";
					break;
				case 8:
					ret = "F9";
					break;
				case 9:
					ret = "F10";
					break;
			}
			return ret;
		}
		///----------------------------------------------------------------
		///colorcode
		///----------------------------------------------------------------
		public static Color getColorcode(int p1) {
			// An index outside 0 to 9 falls back to White, the same as index 0.
			Color ret = Color.White;
			switch(p1) {
				case 0:
					ret = Color.White;
					break;
				case 1:
					ret = Color.Azure;
					break;
				case 2:
					ret = Color.Aquamarine;
					break;
				case 3:
					ret = Color.GreenYellow;
					break;
				case 4:
					ret = Color.LightYellow;
					break;
				case 5:
					ret = Color.Linen;
					break;
				case 6:
					ret = Color.MistyRose;
					break;
				case 7:
					ret = Color.LightPink;
					break;
				case 8:
					ret = Color.LightGray;
					break;
				case 9:
					ret = Color.PowderBlue;
					break;
			}
			return ret;
		}
		///----------------------------------------------------------------
		///文字列からMD5ハッシュ文字列を返す
		///----------------------------------------------------------------
		public static string makeMd5(string p1) {
			//MD5オブジェクトを作成
			System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			
			//文字列をbyte型配列に変換
			byte[] srcdata = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(p1));

			//byte型配列を16進数の文字列に変換
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// The 16 hash bytes become 32 lowercase hex characters; getFileIndex reads exactly
			// that many.
			foreach (byte b in srcdata)
			{
				sb.Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
		///----------------------------------------------------------------
		///16進数を足していって26で割ったあまりを返す
		///----------------------------------------------------------------
		public static int getFileIndex(string p1) {
			int ret = 0;

			// Sums the first 32 hex digits, so the total is between 0 and 480. A shorter input or
			// a non-hex character throws. Example: all 'f' gives 32*15 = 480, and 480 % 26 = 12.
			for (int i = 0; i < 32; i++) {
				string s = p1.Substring(i,1);
				int a = Convert.ToInt32(s,16);
				ret += a;
			}
			return ret%26;
		}

        ///----------------------------------------------------------------
        ///記号削除
        ///----------------------------------------------------------------
        public static string eraseMark(string p1) {
            // Removes only these 13 characters; other symbols such as '?' or '^' are kept.
            p1 = p1.Replace("!", "");
            p1 = p1.Replace("#", "");
            p1 = p1.Replace("$", "");
            p1 = p1.Replace("%", "");
            p1 = p1.Replace("&", "");
            p1 = p1.Replace("(", "");
            p1 = p1.Replace(")", "");
            p1 = p1.Replace("=", "");
            p1 = p1.Replace("@", "");
            p1 = p1.Replace("-", "");
            p1 = p1.Replace("+", "");
            p1 = p1.Replace("*", "");
            p1 = p1.Replace("/", "");
            return p1;
        }

		///----------------------------------------------------------------
		///文字列をパスワードを使用して暗号化する
		///----------------------------------------------------------------
		public static string EncryptString(string sourceString, string password)
		{
			// With RijndaelManaged defaults (256-bit key, 128-bit block, CBC, PKCS7), the key is
			// 32 bytes and the IV 16 bytes. Because the IV comes from the password, the same text
			// and password always give the same Base64 output.
			RijndaelManaged rijn=new RijndaelManaged();
			//パスワードから共有キーと初期化ベクタを作成
			byte[] key,iv;
			GenerateKeyFromPassword(
				password,rijn.KeySize,out key,rijn.BlockSize,out iv);
			rijn.Key=key;
			rijn.IV=iv;

			//文字列をbyte型配列に変換する
			byte[] strBytes=System.Text.Encoding.UTF8.GetBytes(sourceString);
			
			//対称暗号化オブジェクトの作成
			ICryptoTransform encryptor=rijn.CreateEncryptor();
			//byte型配列を暗号化する
			byte[] encBytes=encryptor.TransformFinalBlock(
				strBytes,0,strBytes.Length);
			//リソースを解放する
			encryptor.Dispose();

			//byte型配列を文字列に変換して返す
			return System.Convert.ToBase64String(encBytes);
		}

		///----------------------------------------------------------------
		///Base64で暗号化された文字列を復号化する
		///----------------------------------------------------------------
		public static string DecryptString(string sourceString, string password)
		{
			//返す復号化された文字列
			string decStr="";
			// Any failure, including invalid Base64, a null source from an empty file, or a
			// padding error from a wrong password, is caught and returns "". AccountClass treats
			// that as no data.
			byte[] decBytes=null;

			//文字列をパスワードから共有キーと初期化ベクタを作成
			RijndaelManaged rijn=new RijndaelManaged();
			//パスワードから共有キーと初期化ベクタを作成
			byte[] key,iv;
			GenerateKeyFromPassword(
				password,rijn.KeySize,out key,rijn.BlockSize,out iv);
			rijn.Key=key;
			rijn.IV=iv;

			//対称暗号化オブジェクトの作成
			ICryptoTransform decryptor=rijn.CreateDecryptor();
			try {
				//byte型配列に変換する
				byte[] strBytes=System.Convert.FromBase64String(sourceString);
				
				//byte型配列を復号化する
				decBytes=decryptor.TransformFinalBlock(
					strBytes,0,strBytes.Length);
				//復号化された文字列を取得する
				decStr=System.Text.Encoding.UTF8.GetString(decBytes);
			}
			catch (System.Exception) {
				//復号化に失敗した時はデータが壊れていると判断し空で返却
				decStr = "";
			}
			//リソースを解放する
			decryptor.Dispose();

			return decStr;
		}

		/// <summary>
		/// The key and the IV are taken one after the other from a single PBKDF2 stream: first
		/// keySize/8 bytes, then blockSize/8 bytes. Reordering these calls, or changing the
		/// iteration count, makes existing ciphertext undecryptable.
		/// </summary>
		private static void GenerateKeyFromPassword(
			string password,int keySize,out byte[] key,
			int blockSize,out byte[] iv)
		{
			//パスワードから共有キーと初期化ベクタを作成
			//塩（ハッシュ文字列）を決めておく
			byte[] salt=System.Text.Encoding.UTF8.GetBytes(BDEF_AESSOLT);
			Rfc2898DeriveBytes deriveBytes=
				new Rfc2898DeriveBytes(password,salt);
			//反復処理回数を指定する デフォルトで1000回
			deriveBytes.IterationCount=1000;
			key=deriveBytes.GetBytes(keySize / 8);
			iv=deriveBytes.GetBytes(blockSize / 8);
		}

		///---------------------------------------------------------------
		///ファイルを暗号化する
		///---------------------------------------------------------------
		public static bool EncryptFile(
			string sourceFile, string destFile, string password)
		{
			// Reads the source in 1024-byte chunks and returns false on any exception. The
			// destination is created and truncated before the source is opened, so a missing
			// source still leaves an empty destination file.
			bool ret = false;
			RijndaelManaged rijn=new RijndaelManaged();
			//パスワードから共有キーと初期化ベクタを作成
			byte[] key,iv;
			GenerateKeyFromPassword(
				password,rijn.KeySize,out key,rijn.BlockSize,out iv);
			rijn.Key=key;
			rijn.IV=iv;

            ICryptoTransform encryptor = null;
            CryptoStream cryptStrm = null;
            FileStream srcFileStrm = null;
            FileStream destFileStrm = null;
            try {
                //暗号化されるファイルを開く
                destFileStrm = new System.IO.FileStream(destFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                encryptor = rijn.CreateEncryptor();
                cryptStrm = new CryptoStream(destFileStrm, encryptor, CryptoStreamMode.Write);
                srcFileStrm = new System.IO.FileStream(sourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                byte[] buff = new byte[1024];
                int readSize;
                while ((readSize = srcFileStrm.Read(buff, 0, buff.Length)) > 0)
                {
                    cryptStrm.Write(buff, 0, readSize);
                }
                ret = true;
            }
            catch (System.Exception)
            {
                //暗号化に失敗した時
                ret = false;
            }
            finally
            {
                //閉じる
                if (srcFileStrm != null) srcFileStrm.Close();
                // Closing the CryptoStream writes the final padded block into destFileStrm, so it
                // must run before destFileStrm is closed.
                if (cryptStrm != null) cryptStrm.Close();
                //リソースを解放する
                if (encryptor != null) encryptor.Dispose();
                if (destFileStrm != null) destFileStrm.Close();
            }
			return ret;
		}

		///---------------------------------------------------------------
		///暗号化されたファイルを復号化する
		///---------------------------------------------------------------
		public static bool DecryptFile(
			string sourceFile, string destFile, string password)
		{
			bool ret = false;
			RijndaelManaged rijn=new RijndaelManaged();
			//パスワードから共有キーと初期化ベクタを作成
			byte[] key,iv;
			GenerateKeyFromPassword(
				password,rijn.KeySize,out key,rijn.BlockSize,out iv);
			rijn.Key=key;
			rijn.IV=iv;

            System.IO.FileStream srcFileStrm = null;
            System.IO.FileStream destFileStrm = null;
            CryptoStream cryptStrm = null;
            ICryptoTransform decryptor = null;
            // The destination is opened before any data is decrypted, so a wrong password or
            // corrupt input can leave a partial output file while the method returns false.
            try {
                //暗号化されたファイルを開く
                srcFileStrm = new System.IO.FileStream(sourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                decryptor = rijn.CreateDecryptor();
                cryptStrm = new CryptoStream(srcFileStrm, decryptor, CryptoStreamMode.Read);
                //復号化されたファイルを保存するファイルを開く
                destFileStrm = new System.IO.FileStream(destFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                byte[] buff = new byte[1024];
                int readSize;
                while ((readSize = cryptStrm.Read(buff, 0, buff.Length)) > 0)
                {
                    destFileStrm.Write(buff, 0, readSize);
                }
                ret = true;
            }
            catch (System.Exception)
            {
                //復号化に失敗した時
                ret = false;
            }
            finally
            {
                // Exceptions thrown while closing are swallowed, so the return value reflects only
                // the copy loop.
                try
                {
                    if (destFileStrm != null) destFileStrm.Close();
                    if (srcFileStrm != null) srcFileStrm.Close();
                    //リソースを解放する
                    if (decryptor != null) decryptor.Dispose();
                    if (cryptStrm != null) cryptStrm.Close();
                }
                catch (System.Exception)
                {
                    //後始末での例外は無視する
                }
            }
            return ret;
		}

    }
}
