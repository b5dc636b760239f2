/*
 * Does the forms designer's part for the design-time libraries, which the forms designer loads: a
 * design surface with a form that holds one of each designed component, a property grid on the
 * selected one (where its editors and converters run), its designer's verbs in a menu, a task
 * opened through TaskScheduler.OpenTask in the grid, and the code that the designer generates for
 * the components through their serializers.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LogicNP.FileViewControl;
using LogicNP.FolderViewControl;
using LogicNP.ShComboBoxControl;
using LogicNP.ShellObjects;

namespace DesignExample
{
	public class DesignExample : Form
	{
		public readonly IDesignerHost Host;
		private DesignSurface surface = new DesignSurface();
		private ISelectionService selection;
		private ComboBox cmbComponents = new ComboBox();
		private PropertyGrid grid = new PropertyGrid();
		private ToolStripMenuItem verbsMenu = new ToolStripMenuItem("&Verbs");
		private TextBox txtCode = new TextBox();

		public DesignExample()
		{
			Text = "Design-time example";
			ClientSize = new Size(900, 640);
			surface.BeginLoad(typeof(Form));
			Host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			selection = (ISelectionService)surface.GetService(typeof(ISelectionService));
			Type[] types = { typeof(FolderView), typeof(FileView), typeof(ShComboBox), typeof(ShellLink), typeof(UrlLink), typeof(PreviewPane),
				typeof(ShellAppBar), typeof(ShellNotifyIcon), typeof(ShellPopupNotification), typeof(SystemHotKey), typeof(TaskScheduler) };
			for (int i = 0; i < types.Length; i++)
			{
				IComponent component = Host.CreateComponent(types[i], char.ToLower(types[i].Name[0]) + types[i].Name.Substring(1) + "1");
				Control control = component as Control;
				if (control != null)
				{
					Form root = (Form)Host.RootComponent;
					control.Bounds = new Rectangle(10, 10 + 40 * root.Controls.Count, 200, 30);
					root.Controls.Add(control);
				}
				cmbComponents.Items.Add(component.Site.Name);
			}
			cmbComponents.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbComponents.Dock = DockStyle.Top;
			cmbComponents.SelectedIndexChanged += new EventHandler(OnComponentChosen);
			selection.SelectionChanged += delegate { grid.SelectedObject = selection.PrimarySelection; };

			Control view = (Control)surface.View;
			view.Dock = DockStyle.Fill;
			grid.Dock = DockStyle.Right;
			grid.Width = 320;
			txtCode.Multiline = true;
			txtCode.ReadOnly = true;
			txtCode.ScrollBars = ScrollBars.Both;
			txtCode.Dock = DockStyle.Bottom;
			txtCode.Height = 160;
			verbsMenu.DropDownOpening += new EventHandler(OnVerbsOpening);
			MenuStrip menu = new MenuStrip();
			menu.Items.Add(verbsMenu);
			menu.Items.Add("&Open Task...", null, new EventHandler(OnOpenTask));
			menu.Items.Add("&Generate Code", null, delegate { txtCode.Text = GenerateCode(); });
			Controls.AddRange(new Control[] { view, cmbComponents, grid, txtCode, menu });
			MainMenuStrip = menu;
		}

		/// <summary>
		/// The verbs of the selected component's designer.
		/// </summary>
		public DesignerVerbCollection Verbs
		{
			get
			{
				IDesigner designer = Host.GetDesigner((IComponent)grid.SelectedObject);
				return designer == null ? new DesignerVerbCollection() : designer.Verbs;
			}
		}

		/// <summary>
		/// Shows the chosen component in the grid; a control is also selected on the surface, whose
		/// selection under Mono takes controls alone.
		/// </summary>
		private void OnComponentChosen(object sender, EventArgs e)
		{
			IComponent component = Host.Container.Components[cmbComponents.SelectedIndex + 1];
			grid.SelectedObject = component;
			if (component is Control)
				selection.SetSelectedComponents(new object[] { component });
		}

		private void OnVerbsOpening(object sender, EventArgs e)
		{
			verbsMenu.DropDownItems.Clear();
			foreach (DesignerVerb verb in Verbs)
			{
				DesignerVerb chosen = verb;
				verbsMenu.DropDownItems.Add(verb.Text, null, delegate { chosen.Invoke(); });
			}
		}

		/// <summary>
		/// Shows in the grid the task of the name asked for, opened through the TaskScheduler.
		/// </summary>
		private void OnOpenTask(object sender, EventArgs e)
		{
			string name = Microsoft.VisualBasic.Interaction.InputBox("Task name:", "Open Task", "ExampleTask", -1, -1);
			if (name.Length > 0)
				grid.SelectedObject = ((TaskScheduler)Host.Container.Components["taskScheduler1"]).OpenTask(name);
		}

		/// <summary>
		/// The statements that the designer generates for each component but the form, through the
		/// serializers that the components name.
		/// </summary>
		public string GenerateCode()
		{
			DesignerSerializationManager manager = new DesignerSerializationManager(surface);
			// The forms designer's loader adds the framework's CodeDom serialization provider,
			// which finds the base serializers; it is not public.
			Type provider = typeof(CodeDomSerializer).Assembly.GetType("System.ComponentModel.Design.Serialization.CodeDomSerializationProvider");
			((IDesignerSerializationManager)manager).AddSerializationProvider((IDesignerSerializationProvider)Activator.CreateInstance(provider, true));
			StringWriter code = new StringWriter();
			using (manager.CreateSession())
			using (CodeDomProvider csharp = CodeDomProvider.CreateProvider("C#"))
			{
				foreach (IComponent component in Host.Container.Components)
				{
					if (component == Host.RootComponent)
						continue;
					CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(component.GetType(), typeof(CodeDomSerializer));
					foreach (CodeStatement statement in (CodeStatementCollection)serializer.Serialize(manager, component))
						csharp.GenerateCodeFromStatement(statement, code, new CodeGeneratorOptions());
				}
			}
			return code.ToString();
		}

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new DesignExample());
		}
	}
}
