using System;
using System.Windows.Forms;

namespace BunpassClient
{
	/// <summary>
	/// アプリケーションの開始
	/// </summary>
	static class Program
	{
		/// <summary>
		/// メイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
