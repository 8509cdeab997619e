/*
 * Tests AccountForm by finding its controls by name and driving them. They cover saving an entry
 * under a password and keyword pair, reopening it, and deleting it. They also cover damaged entry
 * files, MemoForm's OK and Cancel, and drops onto the URL box. TestBase gives each test a fresh
 * working directory, so data\ starts out empty.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BunpassClient.Tests
{
	public class AccountFormTests : TestBase
	{
		/// <summary>
		/// The five entry fields, in the same order as the values array in the first test.
		/// </summary>
		private static readonly string[] Boxes = { "textBoxURL", "textBoxID1", "textBoxID2", "textBoxPASS2", "textBoxMEMO" };

		private static AccountForm Open(string p1, string p2)
		{
			// Show rather than ShowDialog loads the form without blocking, so the test keeps
			// control.
			AccountForm f = new AccountForm(p1, p2, 0);
			f.Show();
			return f;
		}

		private static string[] Read(AccountForm f)
		{
			return Array.ConvertAll(Boxes, n => Find<TextBox>(f, n).Text);
		}

		[Fact]
		public void EntryIsSavedEncryptedAndReopenedOnlyWithTheSameKeys()
		{
			string[] values = { "https://example.com/login", "user1", "user2", "fixedpass", "memo text" };
			AccountForm f = Open("pw", "bank");
			for (int i = 0; i < Boxes.Length; i++) Find<TextBox>(f, Boxes[i]).Text = values[i];
			Find<Button>(f, "buttonOK").PerformClick();

			AccountForm again = Open("pw", "bank");
			Assert.Equal(values, Read(again));
			// The label holds the resource text with %1 replaced by the file name. Removing the
			// resource text without %1 leaves only the name. For example, a resource of "File: %1"
			// and a label of "File: abc" give "abc".
			string name = Find<Label>(again, "label401").Text.Replace(Properties.Resources.RES_ACT401.Replace("%1", ""), "");
			string saved = File.ReadAllText(Path.Combine("data", name));
			// None of the entered values may appear in the saved file as plain text.
			foreach (string v in values) Assert.DoesNotContain(v, saved);
			again.Close();

			AccountForm other = Open("pw", "shop");
			// A different keyword with the same password finds no entry, so every field opens
			// blank.
			Assert.All(Read(other), t => Assert.Equal("", t));
			other.Close();
		}

		[Fact]
		public void DeleteRemovesTheEntryFile()
		{
			AccountForm f = Open("pw", "bank");
			Find<TextBox>(f, "textBoxURL").Text = "https://example.com/";
			Find<Button>(f, "buttonOK").PerformClick();
			// One saved entry produces exactly one file under data.
			Assert.Single(Directory.GetFiles("data"));

			// A new AccountClass with the same pair deletes the file without going through the
			// form.
			new AccountClass("pw", "bank").delete();
			Assert.Empty(Directory.GetFiles("data"));
			AccountForm again = Open("pw", "bank");
			Assert.Equal("", Find<TextBox>(again, "textBoxURL").Text);
			again.Close();
		}

		[Fact]
		public void DamagedEntryFileOpensBlank()
		{
			// getFilename gives the name the form reads for this pair. An empty file and
			// non-base64 text must both open as a blank form.
			string path = Path.Combine("data", new AccountClass("pw", "bank").getFilename());
			foreach (string damaged in new[] { "", "not base64!" })
			{
				File.WriteAllText(path, damaged);
				AccountForm f = Open("pw", "bank");
				Assert.All(Read(f), t => Assert.Equal("", t));
				f.Close();
			}
		}

		[Fact]
		public void MemoFormReturnsTrimmedTextOnlyOnOk()
		{
			MemoForm ok = new MemoForm("old");
			ok.Show();
			Assert.Equal("old", Find<TextBox>(ok, "textBox_memo").Text);
			Find<TextBox>(ok, "textBox_memo").Text = "  new memo \r\n";
			Find<Button>(ok, "buttonOK").PerformClick();
			// OK sets the status to true, and the memo comes back with its leading and trailing
			// spaces and line breaks trimmed.
			Assert.True(ok.getStatus());
			Assert.Equal("new memo", ok.getMemo());

			MemoForm cancel = new MemoForm("old");
			cancel.Show();
			Find<TextBox>(cancel, "textBox_memo").Text = "changed";
			Find<Button>(cancel, "buttonCANCEL").PerformClick();
			Assert.False(cancel.getStatus());
		}

		[Fact]
		public void DropPutsTextOrFirstFileIntoUrlBox()
		{
			AccountForm f = Open("pw", "bank");
			TextBox url = Find<TextBox>(f, "textBoxURL");
			// OnDragDrop is protected, so it is called through reflection to raise DragDrop on the
			// URL box without a real drag.
			MethodInfo onDrop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
			Action<IDataObject> drop = data => onDrop.Invoke(url, new object[] {
				new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });

			drop(new DataObject(DataFormats.Text, "https://example.com/"));
			Assert.Equal("https://example.com/", url.Text);
			// When several files are dropped, only the first path goes into the box.
			drop(new DataObject(DataFormats.FileDrop, new[] { "/tmp/a.txt", "/tmp/b.txt" }));
			Assert.Equal("/tmp/a.txt", url.Text);
			f.Close();
		}
	}
}
