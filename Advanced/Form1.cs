/*
 * Runs a demo window whose controls configure a single ShellPopupNotification component and spawn
 * sample popups from it. On load the window shows a centred welcome popup, then hands control to
 * the user. The checkboxes, text boxes and combo box write their values straight to shellPN, so
 * each later popup from button1_Click uses the current settings. Each sample popup carries a
 * running number in UserData, which the options-menu handler reads back to name the popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LogicNP.ShellObjects;

namespace Advanced
{
	public class Form1 : System.Windows.Forms.Form
	{
		private LogicNP.ShellObjects.ShellPopupNotification shellPN;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtAnimDuration;
		private System.Windows.Forms.TextBox txtTimeoutDuration;
		private System.Windows.Forms.ComboBox cmbVisualStyle;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox chkShowCloseButton;
		private System.Windows.Forms.CheckBox chkShowOptionsButton;
		private System.Windows.Forms.CheckBox chkShowContextMenu;
		private System.Windows.Forms.CheckBox chkAllowDrag;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Number for the next sample popup; it is set to 1 in Form1_Load and increments after each
		/// click.
		/// </summary>
		private int cnt;
		/// <summary>
		/// Created once and reused so that each click draws the next value from the same sequence.
		/// </summary>
		private System.Random r = new System.Random();

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.shellPN = new LogicNP.ShellObjects.ShellPopupNotification(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAnimDuration = new System.Windows.Forms.TextBox();
            this.txtTimeoutDuration = new System.Windows.Forms.TextBox();
            this.cmbVisualStyle = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.chkShowCloseButton = new System.Windows.Forms.CheckBox();
            this.chkShowOptionsButton = new System.Windows.Forms.CheckBox();
            this.chkShowContextMenu = new System.Windows.Forms.CheckBox();
            this.chkAllowDrag = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // shellPN
            // 
            this.shellPN.BackImage = ((System.Drawing.Bitmap)(resources.GetObject("shellPN.BackImage")));
            this.shellPN.LogoImage = ((System.Drawing.Bitmap)(resources.GetObject("shellPN.LogoImage")));
            this.shellPN.ShowOptionsButton = true;
            this.shellPN.OptionsButtonClick += new LogicNP.ShellObjects.ShellPopupEventHandler(this.shellPN_OptionsButtonClick);
            this.shellPN.ContextMenuItemSelect += new LogicNP.ShellObjects.ShellPopupContextMenuItemEventHandler(this.shellPN_ContextMenuItemSelect);
            this.shellPN.ContextMenuPopup += new LogicNP.ShellObjects.ShellPopupContextMenuEventHandler(this.shellPN_ContextMenuPopup);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Visual Style :";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Animation Duration :";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "Timeout Duration :";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // txtAnimDuration
            // 
            this.txtAnimDuration.Location = new System.Drawing.Point(145, 36);
            this.txtAnimDuration.Name = "txtAnimDuration";
            this.txtAnimDuration.Size = new System.Drawing.Size(128, 20);
            this.txtAnimDuration.TabIndex = 1;
            this.txtAnimDuration.Text = "600";
            this.txtAnimDuration.TextChanged += new System.EventHandler(this.txtAnimDuration_TextChanged);
            // 
            // txtTimeoutDuration
            // 
            this.txtTimeoutDuration.Location = new System.Drawing.Point(145, 62);
            this.txtTimeoutDuration.Name = "txtTimeoutDuration";
            this.txtTimeoutDuration.Size = new System.Drawing.Size(128, 20);
            this.txtTimeoutDuration.TabIndex = 1;
            this.txtTimeoutDuration.Text = "2000";
            this.txtTimeoutDuration.TextChanged += new System.EventHandler(this.txtTimeoutDuration_TextChanged);
            // 
            // cmbVisualStyle
            // 
            this.cmbVisualStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVisualStyle.Items.AddRange(new object[] {
            "MSN",
            "Office2003"});
            this.cmbVisualStyle.Location = new System.Drawing.Point(145, 10);
            this.cmbVisualStyle.Name = "cmbVisualStyle";
            this.cmbVisualStyle.Size = new System.Drawing.Size(128, 21);
            this.cmbVisualStyle.TabIndex = 2;
            this.cmbVisualStyle.SelectedIndexChanged += new System.EventHandler(this.cmbVisualStyle_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.AllowDrop = true;
            this.button1.Location = new System.Drawing.Point(280, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 73);
            this.button1.TabIndex = 3;
            this.button1.Text = "Show popup";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chkShowCloseButton
            // 
            this.chkShowCloseButton.Checked = true;
            this.chkShowCloseButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowCloseButton.Location = new System.Drawing.Point(10, 94);
            this.chkShowCloseButton.Name = "chkShowCloseButton";
            this.chkShowCloseButton.Size = new System.Drawing.Size(130, 25);
            this.chkShowCloseButton.TabIndex = 4;
            this.chkShowCloseButton.Text = "Show Close Button";
            this.chkShowCloseButton.CheckedChanged += new System.EventHandler(this.chkShowCloseButton_CheckedChanged);
            // 
            // chkShowOptionsButton
            // 
            this.chkShowOptionsButton.Checked = true;
            this.chkShowOptionsButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowOptionsButton.Location = new System.Drawing.Point(10, 120);
            this.chkShowOptionsButton.Name = "chkShowOptionsButton";
            this.chkShowOptionsButton.Size = new System.Drawing.Size(153, 24);
            this.chkShowOptionsButton.TabIndex = 4;
            this.chkShowOptionsButton.Text = "Show Options Button";
            this.chkShowOptionsButton.CheckedChanged += new System.EventHandler(this.chkShowOptionsButton_CheckedChanged);
            // 
            // chkShowContextMenu
            // 
            this.chkShowContextMenu.Checked = true;
            this.chkShowContextMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowContextMenu.Location = new System.Drawing.Point(10, 146);
            this.chkShowContextMenu.Name = "chkShowContextMenu";
            this.chkShowContextMenu.Size = new System.Drawing.Size(302, 24);
            this.chkShowContextMenu.TabIndex = 4;
            this.chkShowContextMenu.Text = "Show Context Menu on options button click";
            this.chkShowContextMenu.CheckedChanged += new System.EventHandler(this.chkShowContextMenu_CheckedChanged);
            // 
            // chkAllowDrag
            // 
            this.chkAllowDrag.Checked = true;
            this.chkAllowDrag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowDrag.Location = new System.Drawing.Point(155, 94);
            this.chkAllowDrag.Name = "chkAllowDrag";
            this.chkAllowDrag.Size = new System.Drawing.Size(215, 24);
            this.chkAllowDrag.TabIndex = 4;
            this.chkAllowDrag.Text = "Allow drag in Office2003 style";
            this.chkAllowDrag.CheckedChanged += new System.EventHandler(this.chkAllowDrag_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(383, 183);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.chkShowCloseButton,
            this.button1,
            this.cmbVisualStyle,
            this.txtAnimDuration,
            this.label1,
            this.label2,
            this.label3,
            this.txtTimeoutDuration,
            this.chkShowOptionsButton,
            this.chkShowContextMenu,
            this.chkAllowDrag});
            this.Name = "Form1";
            this.Text = "ShellPopupNotification Customization Sample";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
		static void Main() 
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			shellPN.AutoPopupWidth = 350;
			shellPN.AutoPopupHeight = 120;
			// BottomRight applies only while the welcome popup is created and shown; it is reset
			// to None afterwards.
			shellPN.AutoPositioningDirection = AutoPositioningDirections.BottomRight;
			ShellPopup p = shellPN.CreatePopup();
			p.VisualStyle = VisualStyles.Office2003;
			// These settings are made on this popup alone, so they do not change the shellPN
			// defaults used by later popups.
			p.ActiveShowTime = 0;
			p.TextString = "Welcome to the ShellPopupNotification Advanced sample";
			p.LinkString = "";
			p.ShowOptionsButton = false;
			p.TextVAlign = VAlignments.center;
			p.TextHAlign = HAlignments.center;
			p.Show();
			shellPN.AutoPositioningDirection = AutoPositioningDirections.None;
			// Relies on the combo items (MSN, Office2003) matching the VisualStyles values 0 and
			// 1; setting the index also raises SelectedIndexChanged, which writes the same style
			// back.
			cmbVisualStyle.SelectedIndex = (int)shellPN.VisualStyle;
			cnt = 1;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			ShellPopup p = shellPN.CreatePopup();
			p.LinkString = DateTime.Now.ToString();
			// r.Next(100) yields 0 to 99.
			p.TextString = "You have " + r.Next(100).ToString() + " new messages";
			// Popups are numbered 1, 2, 3 and so on; the number is read back in
			// shellPN_ContextMenuItemSelect.
			p.UserData = cnt;
			cnt ++;
			p.Show();
		}

		private void chkAllowDrag_CheckedChanged(object sender, System.EventArgs e)
		{
			shellPN.AllowDrag = chkAllowDrag.Checked;
		}

		private void chkShowCloseButton_CheckedChanged(object sender, System.EventArgs e)
		{
			shellPN.ShowCloseButton = chkShowCloseButton.Checked;
		}

		private void chkShowContextMenu_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkShowOptionsButton_CheckedChanged(object sender, System.EventArgs e)
		{
			shellPN.ShowOptionsButton = chkShowOptionsButton.Checked;
		}

		private void cmbVisualStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			shellPN.VisualStyle = (VisualStyles)cmbVisualStyle.SelectedIndex;
		}

		private void shellPN_OptionsButtonClick(object sender, LogicNP.ShellObjects.ShellPopupEventArgs e)
		{
			// The popup's menu opens only when this box is checked; otherwise the options button
			// click does nothing here.
			if (chkShowContextMenu.Checked == true)
			{
				e.Popup.InvokeContextMenu();
			}
		}

		private void shellPN_ContextMenuPopup(object sender, LogicNP.ShellObjects.ShellPopupContextMenuEventArgs e)
		{
			ShellMenuItem mi;
			// Items are added to e.Menu each time this event is raised.
			mi = e.Menu.AddItem("Checked Menu Item");
			mi.Checked = true;
			mi = e.Menu.AddItem("Separator");
			mi.Separator = true;
			mi = e.Menu.AddItem("Parent Menu Item");
			mi.HasSubMenu = true;
			mi.SubMenu.AddItem("Sub menu item 1");
			mi.SubMenu.AddItem("Sub menu item 2");
		}

		private void shellPN_ContextMenuItemSelect(object sender, LogicNP.ShellObjects.ShellPopupContextMenuItemEventArgs e)
		{
			// The cast expects UserData to hold an int, as set in button1_Click.
			MessageBox.Show("Menu item '" +e.CommandText + "' selected on popup No " + ((int)e.Popup.UserData).ToString());
		}

		private void txtAnimDuration_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// If the text does not parse as an int, for example when it is empty or too large,
				// the exception is swallowed and AnimTime keeps its previous value.
				shellPN.AnimTime = int.Parse(txtAnimDuration.Text);
			}
			catch
			{}
		}

		private void txtTimeoutDuration_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// As with AnimTime, input that does not parse leaves ActiveShowTime unchanged.
				shellPN.ActiveShowTime = int.Parse(txtTimeoutDuration.Text);
			}
			catch
			{}
		}

		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
