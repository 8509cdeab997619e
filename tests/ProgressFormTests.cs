/*
 * Tests ProgressForm by running it modally with save flag 1 on files in the test folder. It then
 * finds the result folder next to the first file and reads result.txt as Shift_JIS. Each log line
 * is an output name, a tab and a status text. The tests cover an encrypt and decrypt round trip,
 * skipped folders, a wrong password, a missing input, an output that already exists, and
 * cancelling.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BunpassClient.Properties;
using Xunit;

namespace BunpassClient.Tests
{
	public class ProgressFormTests : TestBase
	{
		private static string Run(string password, params string[] files)
		{
			// 保存先は一つ目のファイルと同じ場所（savedir 1）
			string parent = Path.GetDirectoryName(files[0]);
			new ProgressForm(files, password, 1).ShowDialog();
			// Takes the first result* folder; each test's folder is new, so only one result folder
			// exists per parent.
			return Directory.GetDirectories(parent, "result*")[0];
		}

		private static string[] Log(string dir)
		{
			return File.ReadAllLines(Path.Combine(dir, "result.txt"), Encoding.GetEncoding("shift_jis"));
		}

		private string MakeFile(string name, string text)
		{
			string path = Path.Combine(Dir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void FilesAreEncryptedThenDecryptedAndFoldersSkipped()
		{
			string a = MakeFile("a.txt", "first file");
			string b = MakeFile("b.txt", "second file");
			Directory.CreateDirectory(Path.Combine(Dir, "sub"));

			string enc = Run("pw", a, b, Path.Combine(Dir, "sub"));
			// Encryption appends .enc. The folder produces neither a file nor a log line.
			Assert.Equal(new[] { "a.txt.enc", "b.txt.enc", "result.txt" },
				Directory.GetFiles(enc).Select(Path.GetFileName).OrderBy(n => n));
			Assert.Equal(new[] { "a.txt.enc\t" + Resources.RES_PROG004, "b.txt.enc\t" + Resources.RES_PROG004 }, Log(enc));
			Assert.NotEqual(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(enc, "a.txt.enc")));

			// Inputs ending in .enc are decrypted, and the .enc is dropped from the output name.
			string dec = Run("pw", Path.Combine(enc, "a.txt.enc"), Path.Combine(enc, "b.txt.enc"));
			Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(dec, "a.txt")));
			Assert.Equal(File.ReadAllBytes(b), File.ReadAllBytes(Path.Combine(dec, "b.txt")));
		}

		[Fact]
		public void WrongPasswordAndExistingOutputAreLoggedAsErrors()
		{
			string a = MakeFile("x/a.txt", "plain");
			ComsubClass.EncryptFile(a, Path.Combine(Dir, "x", "c.txt.enc"), "pw");
			string dup = MakeFile("y/a.txt", "other");

			// 選んだ後に消えたファイルも失敗として記録する
			string dir = Run("wrong", Path.Combine(Dir, "x", "c.txt.enc"), Path.Combine(Dir, "gone.txt.enc"), a, dup);
			Assert.False(File.Exists(Path.Combine(dir, "c.txt")));
			Assert.Equal(new[] {
				"c.txt\t" + Resources.ERR_MSG005,
				"gone.txt\t" + Resources.ERR_MSG005,
				"a.txt.enc\t" + Resources.RES_PROG004,
				"a.txt.enc\t" + Resources.ERR_MSG006 }, Log(dir));
			string kept = Path.Combine(Dir, "kept");
			// The kept a.txt.enc decrypts to the first file's text, which shows the duplicate did
			// not overwrite it.
			Assert.True(ComsubClass.DecryptFile(Path.Combine(dir, "a.txt.enc"), kept, "wrong"));
			Assert.Equal("plain", File.ReadAllText(kept));
		}

		[Fact]
		public void CancelBeforeTheFirstFileIsReportedAsCancelled()
		{
			string a = MakeFile("a.txt", "plain");
			ProgressForm f = new ProgressForm(new[] { a }, "pw", 1);
			// Shown fires before any file is processed, so cancelling here stops the run before
			// the first file. The result folder is still created.
			f.Shown += (s, e) => Find<Button>(f, "button_Cancel").PerformClick();
			f.ShowDialog();
			Assert.Equal(Resources.RES_PROG002, Find<Label>(f, "label_Status").Text);
			Assert.False(File.Exists(Path.Combine(Directory.GetDirectories(Dir, "result*")[0], "a.txt.enc")));
		}
	}
}
