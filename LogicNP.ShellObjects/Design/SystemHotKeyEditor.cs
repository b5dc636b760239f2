/*
 * The dialog of the "Set HotKey..." verb: it shows the component's key and modifiers and, on OK,
 * sets the chosen ones with SetHotKey.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LogicNP.ShellObjects.Design
{
	/// <summary>
	/// Edits a SystemHotKey. The drop-down lists plain keys and four check boxes stand for Alt,
	/// Control, Shift and Windows. OnLoad shows the component's current key and modifiers, and OK
	/// ORs the checked boxes into one HotKeyModifiers value and passes it with the key to
	/// SetHotKey. systemHotKey must be set before the form is shown.
	/// </summary>
	public class SystemHotKeyEditor : Form
	{
		internal SystemHotKey systemHotKey;
		private ComboBox cmbKey = new ComboBox();
		private CheckBox[] chkModifiers = new CheckBox[4];
		/// <summary>
		/// Entry i here belongs to check box i, both when showing the modifiers and when combining
		/// them.
		/// </summary>
		private static readonly HotKeyModifiers[] modifiers = { HotKeyModifiers.Alt, HotKeyModifiers.Control, HotKeyModifiers.Shift, HotKeyModifiers.Windows };

		public SystemHotKeyEditor()
		{
			Text = "Set HotKey";
			ClientSize = new Size(290, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			cmbKey.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbKey.Bounds = new Rectangle(10, 10, 270, 21);
			// Values carrying modifier bits and the KeyCode mask are left out, and Contains drops
			// the repeats that GetValues returns for names sharing one value.
			foreach (Keys key in Enum.GetValues(typeof(Keys)))
				if ((key & Keys.Modifiers) == 0 && key != Keys.KeyCode && !cmbKey.Items.Contains(key))
					cmbKey.Items.Add(key);
			Controls.Add(cmbKey);
			for (int i = 0; i < modifiers.Length; i++)
			{
				chkModifiers[i] = new CheckBox();
				chkModifiers[i].Text = modifiers[i].ToString();
				// Each box is 70 wide, so the four start at x 10, 80, 150 and 220.
				chkModifiers[i].Bounds = new Rectangle(10 + 70 * i, 40, 70, 20);
				Controls.Add(chkModifiers[i]);
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.Bounds = new Rectangle(110, 70, 80, 23);
			// OK both runs OnOK and ends the dialog; Cancel only ends it, leaving the component as
			// it was.
			ok.DialogResult = DialogResult.OK;
			ok.Click += new EventHandler(OnOK);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.Bounds = new Rectangle(200, 70, 80, 23);
			cancel.DialogResult = DialogResult.Cancel;
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			cmbKey.SelectedItem = systemHotKey.HotKey;
			for (int i = 0; i < modifiers.Length; i++)
				chkModifiers[i].Checked = (systemHotKey.HotKeyModifiers & modifiers[i]) != 0;
		}

		private void OnOK(object sender, EventArgs e)
		{
			HotKeyModifiers chosen = HotKeyModifiers.None;
			for (int i = 0; i < modifiers.Length; i++)
				if (chkModifiers[i].Checked)
					chosen |= modifiers[i];
			// With no key selected, Keys.None is stored.
			systemHotKey.SetHotKey(cmbKey.SelectedItem == null ? Keys.None : (Keys)cmbKey.SelectedItem, chosen);
		}
	}
}
