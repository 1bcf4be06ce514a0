using System;
using System.Windows.Forms;

namespace TalteVia
{
	static class Program
	{
		/// <summary>
		/// The shared state comes first: MainForm and the windows it creates read staticData.
		/// </summary>
		[STAThread]
		static void Main()
		{
			GStaticData.staticData = new GStaticData();

			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
