using System;
using System.IO;
using System.Windows.Forms;

internal static class Program
{
	/// <summary>
	/// Edits the profile named by the first argument, or the default one in the user's
	/// application-data folder.
	/// </summary>
	[STAThread]
	private static void Main(string[] args) {
		Application.EnableVisualStyles();
		string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FileDialogs.AppName, "profile.xml");
		if (args.Length > 0) {
			path = args[0];
		}
		Application.Run(new MainForm(MainForm.LoadProfile(path), path));
	}
}
