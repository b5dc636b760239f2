/*
 * Drives the Advanced sample's Form1 and checks the ShellPopup windows it opens: their text,
 * style, size, placement, timing, dragging and options menu. The tests reach Form1's private
 * controls through reflection and set them as a user would. ShowPopup clicks the form's button and
 * takes the newest open popup. Each test gets a fresh form, shown in the constructor, and Dispose
 * closes every open form, so popups never carry over into the next test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LogicNP.ShellObjects;
using Xunit;

namespace LogicNP.Tests
{
	public class AdvancedTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance of the class for each test, so every test starts from its own
		/// form and its own popup count.
		/// </summary>
		private Advanced.Form1 form = new Advanced.Form1();

		public AdvancedTests()
		{
			form.Show();
			// Lets the messages queued by showing run, so whatever the form does on showing has
			// happened before a test looks at the open forms.
			Application.DoEvents();
		}

		public void Dispose()
		{
			// Disposes every open form, including this form and any popups still up.
			Ui.CloseAll();
		}

		/// <summary>
		/// Reads a private instance field of Form1 by name. An unknown name makes GetField return
		/// null and the call throw, and a field of another type fails the cast.
		/// </summary>
		private T Field<T>(string name)
		{
			return (T)typeof(Advanced.Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private ShellPopup[] Popups()
		{
			// Popups are found among the application's open forms, so a popup that has closed no
			// longer counts.
			return Application.OpenForms.OfType<ShellPopup>().ToArray();
		}

		private ShellPopup ShowPopup()
		{
			Field<Button>("button1").PerformClick();
			// Pumps messages so the popup opened by the click exists before it is looked up; the
			// last open popup is taken as the one just shown.
			Application.DoEvents();
			return Popups().Last();
		}

		[Fact]
		public void StartShowsTheWelcomePopupAtTheBottomRight()
		{
			Assert.Equal("ShellPopupNotification Customization Sample", form.Text);
			// Single also proves that showing the form opens exactly one popup, the welcome one.
			ShellPopup welcome = Popups().Single();
			Assert.Equal("Welcome to the ShellPopupNotification Advanced sample", welcome.TextString);
			Assert.Equal(VisualStyles.Office2003, welcome.VisualStyle);
			Assert.Equal(new Size(350, 120), welcome.Size);
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			// The popup sits flush in the working area's bottom-right corner; for a working area
			// ending at 1920 by 1040 it lands at (1570, 920).
			Assert.Equal(new Point(area.Right - 350, area.Bottom - 120), welcome.Location);
			Assert.Equal(ContentAlignment.MiddleCenter, Ui.Find<Label>(welcome).TextAlign);
			Assert.Null(Ui.Button(welcome, "▼"));
			// After about 2.8 seconds of message pumping the welcome popup is still up, so it does
			// not close within that time.
			Ui.Pump(2800);
			Assert.True(welcome.Visible);
			Ui.Button(welcome, "×").PerformClick();
			Assert.Empty(Popups());
		}

		[Fact]
		public void ShowPopupNumbersEachPopupWithTheCurrentTime()
		{
			ShellPopup first = ShowPopup();
			ShellPopup second = ShowPopup();
			// UserData numbers the popups this form's button has shown, counting from 1.
			Assert.Equal(1, first.UserData);
			Assert.Equal(2, second.UserData);
			Assert.Matches("^You have [0-9]+ new messages$", second.TextString);
			// LinkString parses as a time, taken within five seconds of the click.
			Assert.True((DateTime.Now - DateTime.Parse(second.LinkString)).TotalSeconds < 5);
			Assert.Equal(AutoPositioningDirections.None, Field<ShellPopupNotification>("shellPN").AutoPositioningDirection);
		}

		[Fact]
		public void SettingsChangeTheLaterPopups()
		{
			ShellPopupNotification shellPN = Field<ShellPopupNotification>("shellPN");
			Field<ComboBox>("cmbVisualStyle").SelectedIndex = 1;
			// A non-numeric duration leaves AnimTime at its earlier 600 instead of failing.
			Field<TextBox>("txtAnimDuration").Text = "x";
			Assert.Equal(600, shellPN.AnimTime);
			// Zero animation time and a 300 ms timeout make the popup appear at full opacity at
			// once and close soon after.
			Field<TextBox>("txtAnimDuration").Text = "0";
			Field<TextBox>("txtTimeoutDuration").Text = "300";
			Field<CheckBox>("chkShowCloseButton").Checked = false;
			Field<CheckBox>("chkShowOptionsButton").Checked = false;
			ShellPopup popup = ShowPopup();
			Assert.Equal(VisualStyles.Office2003, popup.VisualStyle);
			Assert.Equal(1.0, popup.Opacity);
			Assert.Null(Ui.Button(popup, "×"));
			Assert.Null(Ui.Button(popup, "▼"));
			Assert.Equal(new Size(350, 120), popup.Size);
			// 800 ms of pumping outlasts the 300 ms timeout, so the popup must have closed by
			// then.
			Ui.Pump(800);
			Assert.DoesNotContain(popup, Popups());
		}

		[Fact]
		public void AnOffice2003PopupIsDraggedOnlyWhileDragIsAllowed()
		{
			Field<ComboBox>("cmbVisualStyle").SelectedIndex = 1;
			// Dragging takes both the Office2003 style and AllowDrag; the last check shows that
			// style index 0 is not dragged even when drag is allowed.
			Assert.True(Dragged(ShowPopup()));
			Field<CheckBox>("chkAllowDrag").Checked = false;
			Assert.False(Dragged(ShowPopup()));
			Field<CheckBox>("chkAllowDrag").Checked = true;
			Field<ComboBox>("cmbVisualStyle").SelectedIndex = 0;
			Assert.False(Dragged(ShowPopup()));
		}

		/// <summary>
		/// Drags the popup with the mouse by 30 pixels and tells whether it moved.
		/// </summary>
		private static bool Dragged(ShellPopup popup)
		{
			Point before = popup.Location;
			// The protected mouse handlers are called through reflection, so the popup's own
			// handling runs without moving the real cursor.
			MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
			MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
			down.Invoke(popup, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
			// The press at (5,5) and the move to (35,35) ask for a 30-pixel drag on each axis.
			move.Invoke(popup, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 35, 35, 0) });
			return popup.Location != before;
		}

		[Fact]
		public void TheOptionsMenuNamesTheChosenItemAndThePopup()
		{
			ShellPopup popup = ShowPopup();
			Button options = Ui.Button(popup, "▼");
			options.PerformClick();
			ToolStripItemCollection items = options.ContextMenuStrip.Items;
			// The first item is checked, the second is a separator and the third holds two
			// sub-items.
			Assert.True(((ToolStripMenuItem)items[0]).Checked);
			Assert.IsType<ToolStripSeparator>(items[1]);
			ToolStripMenuItem parent = (ToolStripMenuItem)items[2];
			Assert.Equal(new[] { "Sub menu item 1", "Sub menu item 2" }, parent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
			string message = null;
			// Clicking the sub-item opens a message box, whose text the handler reads before
			// closing it.
			Ui.Run(() => parent.DropDownItems[1].PerformClick(), box => { message = Ui.MessageText(box); box.Close(); });
			// The message names the clicked item and the popup's number, which is 1 for the first
			// popup.
			Assert.Equal("Menu item 'Sub menu item 2' selected on popup No 1", message);

			Field<CheckBox>("chkShowContextMenu").Checked = false;
			Ui.Button(ShowPopup(), "▼").PerformClick();
			// With the context-menu option cleared, a later popup's options button has no menu at
			// all.
			Assert.Null(Ui.Button(Popups().Last(), "▼").ContextMenuStrip);
		}
	}
}
