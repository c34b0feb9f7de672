/*
 * Starts the program: enables visual styles, then runs the main window's message loop until it
 * closes.
 */
namespace EPDB_GalbelorPartDataBase
{
	using System;
	using System.Windows.Forms;

	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
