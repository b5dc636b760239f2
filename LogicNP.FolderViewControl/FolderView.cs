/*
 * The folder-browsing control that FolderViewDesigner designs. At design time it lets the user
 * pick its root folder, links to a FileView control, and offers the product's verbs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogicNP.FolderViewControl.Design;

namespace LogicNP.FolderViewControl
{
	[Designer(typeof(FolderViewDesigner))]
	public class FolderView : Control
	{
		/// <summary>
		/// The path of the root folder.
		/// </summary>
		public string StartingPIDL { get; set; }

		[TypeConverter(typeof(FileViewConverter))]
		public Control FileView { get; set; }

		/// <summary>
		/// Lets the user pick the root folder, starting from the current one.
		/// </summary>
		public void OnRootFolder()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = StartingPIDL;
				if (dialog.ShowDialog() == DialogResult.OK)
					StartingPIDL = dialog.SelectedPath;
			}
		}

		public static void OnAbout(object sender, EventArgs e) { ProductVerbs.About("FolderView.Net Control"); }
		public static void OnRegister(object sender, EventArgs e) { ProductVerbs.Register("FolderView.Net Control"); }
		public static void OnContact(object sender, EventArgs e) { ProductVerbs.Contact(); }
		public static void OnOpenHelp(object sender, EventArgs e) { ProductVerbs.OpenHelp(); }
		public static void OnOpenSamples(object sender, EventArgs e) { ProductVerbs.OpenSamples(); }
		public static void OnViewOrderInfo(object sender, EventArgs e) { ProductVerbs.ViewOrderInfo(); }
	}
}
