/*
 * The icons dialog of a tray icon component: it lists the icons of its ImageList and adds icon
 * files to it or removes the selected icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LogicNP.ShellObjects.Design
{
	/// <summary>
	/// Shows the icons of notifyIcon's ImageList as 32-by-32 thumbnails named by their index, and
	/// edits that list directly: Add appends a bitmap made from a chosen icon file, Remove deletes
	/// the selected entry, and both rebuild the view from the list. notifyIcon must be set before
	/// the form loads, because OnLoad fills the view from it.
	/// </summary>
	public class ShellNotifyIconIconsEditor : Form
	{
		internal ShellNotifyIcon notifyIcon;
		private ListView lvIcons = new ListView();

		public ShellNotifyIconIconsEditor()
		{
			Text = "Add/Remove Icons";
			ClientSize = new Size(300, 230);
			lvIcons.Bounds = new Rectangle(10, 10, 280, 180);
			lvIcons.LargeImageList = new ImageList();
			lvIcons.LargeImageList.ImageSize = new Size(32, 32);
			Controls.Add(lvIcons);
			AddButton("Add...", 10, new EventHandler(OnAdd));
			AddButton("Remove", 100, new EventHandler(OnRemove));
			AddButton("Close", 210, new EventHandler(OnClose));
		}

		private void AddButton(string text, int x, EventHandler onClick)
		{
			Button button = new Button();
			button.Text = text;
			button.Bounds = new Rectangle(x, 198, 80, 23);
			button.Click += onClick;
			Controls.Add(button);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			FillList();
		}

		private void FillList()
		{
			// Items and images are both cleared so that, after any add or remove, item i again
			// shows image i and stands for list entry i.
			lvIcons.Items.Clear();
			lvIcons.LargeImageList.Images.Clear();
			for (int i = 0; i < notifyIcon.ImageList.Count; i++)
			{
				lvIcons.LargeImageList.Images.Add(notifyIcon.ImageList.GetAt(i));
				lvIcons.Items.Add(i.ToString(), i);
			}
		}

		private void OnAdd(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Icon files (*.ico)|*.ico|All files (*.*)|*.*";
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				// The loaded icon is disposed once ToBitmap has made a separate bitmap from it,
				// and that bitmap is what the list keeps.
				using (Icon icon = new Icon(dialog.FileName))
					notifyIcon.ImageList.Add(icon.ToBitmap());
			}
			FillList();
		}

		private void OnRemove(object sender, EventArgs e)
		{
			if (lvIcons.SelectedIndices.Count == 0)
				return;
			// Only the first selected entry is removed; with nothing selected the method returns
			// above.
			notifyIcon.ImageList.RemoveAt(lvIcons.SelectedIndices[0]);
			FillList();
		}

		private void OnClose(object sender, EventArgs e)
		{
			Close();
		}
	}
}
