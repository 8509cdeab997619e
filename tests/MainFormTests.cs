/*
 * Runs MainForm end to end through the account button. The button's ShowDialog blocks, so a 100 ms
 * timer finds the open AccountForm, reads its hotkey label, fills in the URL and clicks OK. The
 * test then checks that index 7 is shown as F8 and that the entry was saved.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BunpassClient.Tests
{
	public class MainFormTests : TestBase
	{
		[Fact]
		public void EntryButtonOpensAccountFormWithPasswordKeywordAndHotkey()
		{
			MainForm main = new MainForm();
			main.Show();
			Find<TextBox>(main, "textBoxPASS").Text = "pw";
			Find<TextBox>(main, "textBoxKEY").Text = "bank";
			Find<ComboBox>(main, "comboBoxHOTKEY").SelectedIndex = 7;

			string hotkey = null;
			// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
			// dialog's message loop.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				AccountForm dialog = Application.OpenForms.OfType<AccountForm>().FirstOrDefault();
				if (dialog == null) return;
				timer.Stop();
				hotkey = Find<Label>(dialog, "label202").Text;
				Find<TextBox>(dialog, "textBoxURL").Text = "https://example.com/";
				Find<Button>(dialog, "buttonOK").PerformClick();
			};
			timer.Start();
			Find<Button>(main, "buttonAccount").PerformClick();
			main.Close();

			Assert.Equal(Properties.Resources.RES_ACT202.Replace("%1", "F8"), hotkey);
			Assert.Single(Directory.GetFiles("data"));
			// Reopening with hotkey 0 still finds the URL, so the saved entry depends on the
			// password and keyword only.
			AccountForm again = new AccountForm("pw", "bank", 0);
			again.Show();
			Assert.Equal("https://example.com/", Find<TextBox>(again, "textBoxURL").Text);
			again.Close();
		}
	}
}
