/*
 * The shell drop-down control that ShComboBoxDesigner designs. At design time it offers the
 * product's verbs, edits its tooltip kinds with TooltipTypeEditor, and links to a FolderView and a
 * FileView control.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using LogicNP.ShComboBoxControl.Design;

namespace LogicNP.ShComboBoxControl
{
	/// <summary>
	/// What the tooltip of an item shows.
	/// </summary>
	public enum TooltipTypes
	{
		None = 0,
		Path = 1,
		ShellInfotip = 2,
		Both = 3
	}

	[Designer(typeof(ShComboBoxDesigner))]
	public class ShComboBox : ComboBox
	{
		[Editor(typeof(TooltipTypeEditor), typeof(UITypeEditor))]
		public TooltipTypes TooltipType { get; set; }

		[TypeConverter(typeof(FolderViewConverter))]
		public Control FolderView { get; set; }

		[TypeConverter(typeof(FileViewConverter))]
		public Control FileView { get; set; }

		public static void OnAbout(object sender, EventArgs e) { ProductVerbs.About("ShComboBox.Net Control"); }
		public static void OnRegister(object sender, EventArgs e) { ProductVerbs.Register("ShComboBox.Net Control"); }
		public static void OnContact(object sender, EventArgs e) { ProductVerbs.Contact(); }
		public static void OnOpenHelp(object sender, EventArgs e) { ProductVerbs.OpenHelp(); }
		public static void OnOpenSamples(object sender, EventArgs e) { ProductVerbs.OpenSamples(); }
		public static void OnViewOrderInfo(object sender, EventArgs e) { ProductVerbs.ViewOrderInfo(); }
	}
}
