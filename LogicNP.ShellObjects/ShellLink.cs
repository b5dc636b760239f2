/*
 * The shortcut component that ShellLinkDesigner designs. Its static verb handlers are the ones
 * that every ShellObjects designer offers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using LogicNP.ShellObjects.Design;

namespace LogicNP.ShellObjects
{
	[Designer(typeof(ShellLinkDesigner))]
	public class ShellLink : Component
	{
		public static void OnAbout(object sender, EventArgs e) { ProductVerbs.About("ShellObjects Control"); }
		public static void OnRegister(object sender, EventArgs e) { ProductVerbs.Register("ShellObjects Control"); }
		public static void OnContact(object sender, EventArgs e) { ProductVerbs.Contact(); }
		public static void OnOpenHelp(object sender, EventArgs e) { ProductVerbs.OpenHelp(); }
		public static void OnOpenSamples(object sender, EventArgs e) { ProductVerbs.OpenSamples(); }
		public static void OnViewOrderInfo(object sender, EventArgs e) { ProductVerbs.ViewOrderInfo(); }
	}

	[Designer(typeof(UrlLinkDesigner))]
	public class UrlLink : Component
	{
	}

	[Designer(typeof(PreviewPaneDesigner))]
	public class PreviewPane : System.Windows.Forms.Control
	{
	}

	/// <summary>
	/// The generated code hands the app bar the form that hosts it.
	/// </summary>
	[Designer(typeof(ShellAppBarDesigner)), DesignerSerializer(typeof(ShellAppBarSerializer), typeof(CodeDomSerializer))]
	public class ShellAppBar : Component
	{
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.Form HostForm { get; set; }
	}
}
