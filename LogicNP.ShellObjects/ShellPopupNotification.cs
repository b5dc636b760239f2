/*
 * The popup notification component that ShellPopupNotificationDesigner designs. It keeps the
 * settings that each popup takes when CreatePopup makes it, and raises the events of its popups:
 * the options button's click, the filling of a popup's options menu and the choice of an item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using LogicNP.ShellObjects.Design;

namespace LogicNP.ShellObjects
{
	public enum VisualStyles
	{
		MSN = 0,
		Office2003 = 1
	}

	public enum AutoPositioningDirections
	{
		/// <summary>
		/// The window system places the popup as any new window.
		/// </summary>
		None = 0,
		/// <summary>
		/// At the bottom-right of the screen's working area.
		/// </summary>
		BottomRight = 1
	}

	public enum HAlignments
	{
		left,
		center,
		right
	}

	public enum VAlignments
	{
		top,
		center,
		bottom
	}

	public class ShellPopupEventArgs : EventArgs
	{
		private ShellPopup popup;

		public ShellPopupEventArgs(ShellPopup popup)
		{
			this.popup = popup;
		}

		public ShellPopup Popup
		{
			get { return popup; }
		}
	}

	public class ShellPopupContextMenuEventArgs : ShellPopupEventArgs
	{
		private ShellMenu menu;

		public ShellPopupContextMenuEventArgs(ShellPopup popup, ShellMenu menu) : base(popup)
		{
			this.menu = menu;
		}

		/// <summary>
		/// The menu to fill; it is shown once the handlers return.
		/// </summary>
		public ShellMenu Menu
		{
			get { return menu; }
		}
	}

	public class ShellPopupContextMenuItemEventArgs : ShellPopupEventArgs
	{
		private string commandText;

		public ShellPopupContextMenuItemEventArgs(ShellPopup popup, string commandText) : base(popup)
		{
			this.commandText = commandText;
		}

		/// <summary>
		/// The text of the chosen item.
		/// </summary>
		public string CommandText
		{
			get { return commandText; }
		}
	}

	public delegate void ShellPopupEventHandler(object sender, ShellPopupEventArgs e);
	public delegate void ShellPopupContextMenuEventHandler(object sender, ShellPopupContextMenuEventArgs e);
	public delegate void ShellPopupContextMenuItemEventHandler(object sender, ShellPopupContextMenuItemEventArgs e);

	public class ShellMenu
	{
		internal List<ShellMenuItem> items = new List<ShellMenuItem>();

		public ShellMenuItem AddItem(string text)
		{
			ShellMenuItem item = new ShellMenuItem(text);
			items.Add(item);
			return item;
		}
	}

	public class ShellMenuItem
	{
		internal string text;
		private ShellMenu subMenu;

		internal ShellMenuItem(string text)
		{
			this.text = text;
		}

		public bool Checked { get; set; }

		/// <summary>
		/// The item is shown as a separator line.
		/// </summary>
		public bool Separator { get; set; }

		/// <summary>
		/// The item opens SubMenu instead of being chosen.
		/// </summary>
		public bool HasSubMenu { get; set; }

		public ShellMenu SubMenu
		{
			get
			{
				if (subMenu == null)
					subMenu = new ShellMenu();
				return subMenu;
			}
		}
	}

	[Designer(typeof(ShellPopupNotificationDesigner))]
	public class ShellPopupNotification : Component
	{
		public ShellPopupNotification()
		{
			VisualStyle = VisualStyles.MSN;
			AnimTime = 600;
			ActiveShowTime = 2000;
			ShowCloseButton = true;
			AllowDrag = true;
			AutoPopupWidth = 250;
			AutoPopupHeight = 100;
			SoundFile = "";
		}

		public ShellPopupNotification(IContainer container) : this()
		{
			container.Add(this);
		}

		public Image BackImage { get; set; }

		public Image LogoImage { get; set; }

		[DefaultValue(VisualStyles.MSN)]
		public VisualStyles VisualStyle { get; set; }

		/// <summary>
		/// How long a popup takes to appear, in milliseconds.
		/// </summary>
		[DefaultValue(600)]
		public int AnimTime { get; set; }

		/// <summary>
		/// How long a popup stays once it has appeared, in milliseconds; 0 keeps it until it is
		/// closed.
		/// </summary>
		[DefaultValue(2000)]
		public int ActiveShowTime { get; set; }

		[DefaultValue(true)]
		public bool ShowCloseButton { get; set; }

		[DefaultValue(false)]
		public bool ShowOptionsButton { get; set; }

		/// <summary>
		/// An Office2003 popup can be dragged with the mouse.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowDrag { get; set; }

		[DefaultValue(250)]
		public int AutoPopupWidth { get; set; }

		[DefaultValue(100)]
		public int AutoPopupHeight { get; set; }

		[DefaultValue(AutoPositioningDirections.None)]
		public AutoPositioningDirections AutoPositioningDirection { get; set; }

		/// <summary>
		/// The wave file played when a popup shows.
		/// </summary>
		[Editor(typeof(SoundFileEditor), typeof(UITypeEditor)), DefaultValue("")]
		public string SoundFile { get; set; }

		public event ShellPopupEventHandler OptionsButtonClick;
		public event ShellPopupContextMenuEventHandler ContextMenuPopup;
		public event ShellPopupContextMenuItemEventHandler ContextMenuItemSelect;

		/// <summary>
		/// A new popup with the current settings; Show shows it.
		/// </summary>
		public ShellPopup CreatePopup()
		{
			return new ShellPopup(this);
		}

		internal void OnOptionsButtonClick(ShellPopupEventArgs e)
		{
			if (OptionsButtonClick != null)
				OptionsButtonClick(this, e);
		}

		internal void OnContextMenuPopup(ShellPopupContextMenuEventArgs e)
		{
			if (ContextMenuPopup != null)
				ContextMenuPopup(this, e);
		}

		internal void OnContextMenuItemSelect(ShellPopupContextMenuItemEventArgs e)
		{
			if (ContextMenuItemSelect != null)
				ContextMenuItemSelect(this, e);
		}
	}
}
