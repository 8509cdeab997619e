/*
 * Gives every test its own temporary folder as the current directory, so relative paths such as
 * data\ land there. Dispose restores the old directory and deletes the folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// Windows Forms は並列のテストを嫌うので一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BunpassClient.Tests
{
	/// <summary>
	/// テストごとに新しい作業フォルダ（data\ はその下にできる）
	/// </summary>
	public abstract class TestBase : IDisposable
	{
		protected readonly string Dir;
		private readonly string oldDir;

		protected TestBase()
		{
			Dir = Path.Combine(Path.GetTempPath(), "bunpass" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			oldDir = Environment.CurrentDirectory;
			Environment.CurrentDirectory = Dir;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = oldDir;
			// The delete is recursive, so the data and result folders are removed with it.
			Directory.Delete(Dir, true);
		}

		protected static T Find<T>(Control form, string name) where T : Control
		{
			// The search includes child controls. It throws if no control has the name, or if the
			// control is not of type T.
			return (T)form.Controls.Find(name, true)[0];
		}
	}
}
