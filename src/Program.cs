using System;
using System.Windows.Forms;

namespace PmmSplitter
{
	static class Program
	{
		/// <summary>
		/// The form hides itself when the user closes it; hiding ends ShowDialog, so the program
		/// ends with it.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			NonModelManager.SetDefault();

			PmmSplitForm form = new PmmSplitForm();
			form.ConfigFolder = Application.ExecutablePath;
			form.ShowDialog();
		}
	}
}
