/*
 * The hot key component that SystemHotKeyDesigner designs. Its key is set with SetHotKey, which the
 * generated code calls.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using LogicNP.ShellObjects.Design;

namespace LogicNP.ShellObjects
{
	[Flags]
	public enum HotKeyModifiers
	{
		None = 0,
		Alt = 1,
		Control = 2,
		Shift = 4,
		Windows = 8
	}

	[Designer(typeof(SystemHotKeyDesigner)), DesignerSerializer(typeof(SystemHotKeySerializer), typeof(CodeDomSerializer))]
	public class SystemHotKey : Component
	{
		private Keys hotKey = Keys.None;
		private HotKeyModifiers hotKeyModifiers = HotKeyModifiers.None;

		public Keys HotKey
		{
			get { return hotKey; }
		}

		public HotKeyModifiers HotKeyModifiers
		{
			get { return hotKeyModifiers; }
		}

		public void SetHotKey(Keys key, HotKeyModifiers modifiers)
		{
			hotKey = key;
			hotKeyModifiers = modifiers;
		}
	}
}
