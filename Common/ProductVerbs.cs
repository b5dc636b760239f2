/*
 * The designer verbs that every control of these libraries offers beside its own: About, License
 * Activator, Contact Product Support, Open Help File, Open Samples Folder and View Ordering Info.
 * Each control's static verb handlers call these with the control's name. The file is built into
 * each library.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace LogicNP
{
	internal static class ProductVerbs
	{
		internal const string SupportAddress = "https://www.logicnp.com/support";
		internal const string OrderAddress = "https://www.logicnp.com/order";

		/// <summary>
		/// The library's folder, which also holds the help file and the Advanced sample; where the
		/// host runs a shadow copy of the library, the folder it was copied from.
		/// </summary>
		internal static string Folder
		{
			get { return Path.GetDirectoryName(new Uri(typeof(ProductVerbs).Assembly.CodeBase).LocalPath); }
		}

		internal static void About(string product)
		{
			MessageBox.Show(product + "\nVersion " + typeof(ProductVerbs).Assembly.GetName().Version, "About " + product);
		}

		/// <summary>
		/// Asks for a licence key and hands it to the licence server; an empty answer cancels.
		/// </summary>
		internal static void Register(string product)
		{
			string key = Microsoft.VisualBasic.Interaction.InputBox("Enter your license key for " + product + ":", "License Activator", "", -1, -1);
			if (key.Length == 0)
				return;
			if (LicenseServer.Activate(product, key))
				MessageBox.Show(product + " is activated.", "License Activator");
			else
				MessageBox.Show("The license server refused the key: " + product + " is not activated.", "License Activator");
		}

		/// <summary>
		/// Opens an address, file or folder with the desktop's opener. Mono's shell execution does
		/// not hand a target that is no program to xdg-open, so on Unix it is named.
		/// </summary>
		private static void Open(string target)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				Process.Start("xdg-open", "\"" + target + "\"");
			else
				Process.Start(target);
		}

		internal static void Contact()
		{
			Open(SupportAddress);
		}

		internal static void OpenHelp()
		{
			Open(Path.Combine(Folder, "README.md"));
		}

		internal static void OpenSamples()
		{
			Open(Folder);
		}

		internal static void ViewOrderInfo()
		{
			Open(OrderAddress);
		}
	}
}
