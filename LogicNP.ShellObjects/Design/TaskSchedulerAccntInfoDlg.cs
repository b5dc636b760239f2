/*
 * The account dialog of a scheduled task: it shows the user, password and application it was
 * given and writes the edited ones back to the same fields on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LogicNP.ShellObjects.Design
{
	/// <summary>
	/// Edits a task's user, password and application through three public fields. The caller sets
	/// the fields before showing the dialog, OnLoad copies them into the text boxes, and OK copies
	/// the boxes back. After Cancel the fields still hold what the caller gave.
	/// </summary>
	public class TaskSchedulerAccntInfoDlg : Form
	{
		internal string user = "";
		internal string password = "";
		internal string application = "";
		private TextBox txtUser = new TextBox();
		private TextBox txtPassword = new TextBox();
		private TextBox txtApplication = new TextBox();

		public TaskSchedulerAccntInfoDlg()
		{
			Text = "Account Information";
			ClientSize = new Size(330, 120);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			txtPassword.PasswordChar = '*';
			AddField("User :", txtUser, 10);
			AddField("Password :", txtPassword, 36);
			AddField("Application :", txtApplication, 62);
			Button ok = new Button();
			ok.Text = "OK";
			ok.Bounds = new Rectangle(150, 90, 80, 23);
			ok.DialogResult = DialogResult.OK;
			ok.Click += new EventHandler(OnOK);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.Bounds = new Rectangle(240, 90, 80, 23);
			cancel.DialogResult = DialogResult.Cancel;
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// Puts the caption at x 10 and the box at x 100 on row y; the rows at 10, 36 and 62 are 26
		/// apart.
		/// </summary>
		private void AddField(string caption, TextBox textBox, int y)
		{
			Label label = new Label();
			label.Text = caption;
			label.Bounds = new Rectangle(10, y, 90, 20);
			textBox.Bounds = new Rectangle(100, y, 220, 20);
			Controls.Add(label);
			Controls.Add(textBox);
		}

		protected override void OnLoad(EventArgs e)
		{
			// The boxes are filled here and not in the constructor, because the caller sets the
			// fields after constructing the dialog.
			base.OnLoad(e);
			txtUser.Text = user;
			txtPassword.Text = password;
			txtApplication.Text = application;
		}

		private void OnOK(object sender, EventArgs e)
		{
			user = txtUser.Text;
			password = txtPassword.Text;
			application = txtApplication.Text;
		}
	}
}
