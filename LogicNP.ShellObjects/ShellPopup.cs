/*
 * One popup window of a ShellPopupNotification. It takes the component's settings when it is made,
 * which the caller may then change for this popup alone. Show fades it in over AnimTime and closes
 * it ActiveShowTime later; its close button closes it, and its options button raises the
 * component's OptionsButtonClick.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace LogicNP.ShellObjects
{
	public class ShellPopup : Form
	{
		private ShellPopupNotification notification;
		private PictureBox logo = new PictureBox();
		private Label text = new Label();
		private LinkLabel link = new LinkLabel();
		private Button closeButton = new Button();
		private Button optionsButton = new Button();
		private Timer timer = new Timer();
		private DateTime shownAt;
		private Point dragFrom;

		internal ShellPopup(ShellPopupNotification notification)
		{
			this.notification = notification;
			VisualStyle = notification.VisualStyle;
			ActiveShowTime = notification.ActiveShowTime;
			ShowOptionsButton = notification.ShowOptionsButton;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			Size = new Size(notification.AutoPopupWidth, notification.AutoPopupHeight);
			if (notification.AutoPositioningDirection == AutoPositioningDirections.BottomRight)
			{
				Rectangle area = Screen.PrimaryScreen.WorkingArea;
				StartPosition = FormStartPosition.Manual;
				Location = new Point(area.Right - Width, area.Bottom - Height);
			}
			BackgroundImage = notification.BackImage;
			BackgroundImageLayout = ImageLayout.Stretch;
			logo.Image = notification.LogoImage;
			logo.SizeMode = PictureBoxSizeMode.StretchImage;
			logo.BackColor = Color.Transparent;
			logo.Bounds = new Rectangle(8, 30, 32, 32);
			text.BackColor = Color.Transparent;
			text.Bounds = new Rectangle(48, 30, Width - 56, Height - 58);
			link.BackColor = Color.Transparent;
			link.Bounds = new Rectangle(48, Height - 24, Width - 56, 18);
			closeButton.Text = "×";
			closeButton.Bounds = new Rectangle(Width - 30, 2, 28, 26);
			closeButton.Visible = notification.ShowCloseButton;
			closeButton.BackColor = optionsButton.BackColor = SystemColors.Control;
			closeButton.Click += delegate { Close(); };
			optionsButton.Text = "▼";
			optionsButton.Bounds = new Rectangle(Width - 60, 2, 28, 26);
			optionsButton.Click += delegate { notification.OnOptionsButtonClick(new ShellPopupEventArgs(this)); };
			Controls.AddRange(new Control[] { logo, text, link, closeButton, optionsButton });
			timer.Interval = 20;
			timer.Tick += new EventHandler(OnTimer);
		}

		public VisualStyles VisualStyle { get; set; }

		/// <summary>
		/// How long the popup stays once it has appeared, in milliseconds; 0 keeps it until it is
		/// closed.
		/// </summary>
		public int ActiveShowTime { get; set; }

		public bool ShowOptionsButton { get; set; }

		public string TextString
		{
			get { return text.Text; }
			set { text.Text = value; }
		}

		/// <summary>
		/// The text of the link under the message.
		/// </summary>
		public string LinkString
		{
			get { return link.Text; }
			set { link.Text = value; }
		}

		public HAlignments TextHAlign { get; set; }

		public VAlignments TextVAlign { get; set; }

		/// <summary>
		/// Any value that the caller keeps with the popup.
		/// </summary>
		public object UserData { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (BackgroundImage == null)
				BackColor = VisualStyle == VisualStyles.MSN ? Color.FromArgb(225, 235, 255) : Color.FromArgb(227, 239, 255);
			optionsButton.Visible = ShowOptionsButton;
			// ContentAlignment has one bit for each of the three columns of each of the three rows.
			text.TextAlign = (ContentAlignment)((1 << (int)TextHAlign) << (4 * (int)TextVAlign));
			if (notification.SoundFile.Length > 0)
				new SoundPlayer(notification.SoundFile).Play();
			if (notification.AnimTime > 0)
				Opacity = 0;
			shownAt = DateTime.Now;
			timer.Start();
		}

		/// <summary>
		/// Fades the popup in, then closes it once ActiveShowTime has passed.
		/// </summary>
		private void OnTimer(object sender, EventArgs e)
		{
			double elapsed = (DateTime.Now - shownAt).TotalMilliseconds;
			if (elapsed < notification.AnimTime)
			{
				Opacity = elapsed / notification.AnimTime;
				return;
			}
			Opacity = 1;
			if (ActiveShowTime == 0)
				timer.Stop();
			else if (elapsed >= notification.AnimTime + ActiveShowTime)
				Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Color frame = VisualStyle == VisualStyles.MSN ? Color.SteelBlue : Color.FromArgb(0, 45, 150);
			if (VisualStyle == VisualStyles.Office2003)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(89, 135, 214)))
					e.Graphics.FillRectangle(brush, 0, 0, Width, 18);
				for (int x = Width / 2 - 12; x < Width / 2 + 12; x += 4)
					e.Graphics.FillRectangle(Brushes.White, x, 8, 2, 2);
			}
			using (Pen pen = new Pen(frame))
				e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			dragFrom = e.Location;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left && VisualStyle == VisualStyles.Office2003 && notification.AllowDrag)
				Location = new Point(Left + e.X - dragFrom.X, Top + e.Y - dragFrom.Y);
		}

		/// <summary>
		/// Lets the component's ContextMenuPopup handlers fill a menu and shows it at the options
		/// button; choosing an item raises ContextMenuItemSelect.
		/// </summary>
		public void InvokeContextMenu()
		{
			ShellMenu menu = new ShellMenu();
			notification.OnContextMenuPopup(new ShellPopupContextMenuEventArgs(this, menu));
			optionsButton.ContextMenuStrip = new ContextMenuStrip();
			AddItems(optionsButton.ContextMenuStrip.Items, menu);
			optionsButton.ContextMenuStrip.Show(optionsButton, 0, optionsButton.Height);
		}

		private void AddItems(ToolStripItemCollection items, ShellMenu menu)
		{
			foreach (ShellMenuItem shellItem in menu.items)
			{
				if (shellItem.Separator)
				{
					items.Add(new ToolStripSeparator());
					continue;
				}
				ToolStripMenuItem item = new ToolStripMenuItem(shellItem.text);
				item.Checked = shellItem.Checked;
				if (shellItem.HasSubMenu)
					AddItems(item.DropDownItems, shellItem.SubMenu);
				else
					item.Click += delegate { notification.OnContextMenuItemSelect(new ShellPopupContextMenuItemEventArgs(this, item.Text)); };
				items.Add(item);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
