/*
 * Checks the design-time side of the components on the surface that DesignExample builds: each
 * designer's verbs, the property grid's converters and editors, and the code the serializers
 * generate. Components are looked up by their site names, such as "folderView1". Every dialog or
 * message box a verb or editor opens is answered through Ui.Run. Item makes a property grid entry
 * that serves as the ITypeDescriptorContext editors and converters receive. EditorService supplies
 * the drop-down service and hands the dropped-down control to the test.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using LogicNP.FolderViewControl;
using LogicNP.ShComboBoxControl;
using LogicNP.ShellObjects;
using Xunit;

namespace LogicNP.Tests
{
	public class DesignTests : IDisposable
	{
		/// <summary>
		/// A new DesignExample per test gives each test a fresh surface, so property changes do not
		/// carry over.
		/// </summary>
		private DesignExample.DesignExample example = new DesignExample.DesignExample();

		public void Dispose()
		{
			Ui.CloseAll();
		}

		private IComponent Component(string name)
		{
			// Looks the component up in the designer container by its site name; an unknown name
			// gives null.
			return example.Host.Container.Components[name];
		}

		private DesignerVerb Verb(string component, string text)
		{
			// Single throws when the designer has no verb with that text or has more than one.
			return example.Host.GetDesigner(Component(component)).Verbs.Cast<DesignerVerb>().Single(v => v.Text == text);
		}

		private string[] VerbTexts(string component)
		{
			return example.Host.GetDesigner(Component(component)).Verbs.Cast<DesignerVerb>().Select(v => v.Text).ToArray();
		}

		/// <summary>
		/// The property grid's entry of a property, which is the context its editors and converters get.
		/// </summary>
		private static GridItem Item(object component, string property)
		{
			// A new grid per call, so the returned entry belongs to a grid showing only this
			// component.
			PropertyGrid grid = new PropertyGrid();
			grid.SelectedObject = component;
			GridItem root = grid.SelectedGridItem;
			// Walks up from the selected entry to the root, since only the root reaches every
			// property entry.
			while (root.Parent != null)
				root = root.Parent;
			// Category entries have no PropertyDescriptor, hence the null check; First throws when
			// the grid does not show the property.
			return Items(root).First(i => i.PropertyDescriptor != null && i.PropertyDescriptor.Name == property);
		}

		private static System.Collections.Generic.IEnumerable<GridItem> Items(GridItem parent)
		{
			// Yields each entry before its children, so the whole tree is searched depth first.
			foreach (GridItem item in parent.GridItems)
			{
				yield return item;
				foreach (GridItem child in Items(item))
					yield return child;
			}
		}

		/// <summary>
		/// Acts both as the service provider passed to EditValue and as the editor service it hands
		/// out.
		/// </summary>
		private class EditorService : IServiceProvider, IWindowsFormsEditorService
		{
			public Action<Control> DropDown;
			/// <summary>
			/// Only the Windows Forms editor service is offered; every other request gets null.
			/// </summary>
			public object GetService(Type type) { return type == typeof(IWindowsFormsEditorService) ? this : null; }
			/// <summary>
			/// DropDown runs synchronously, so the test can inspect and change the control before
			/// the editor reads it back, as if the drop-down had closed.
			/// </summary>
			public void DropDownControl(Control control) { DropDown(control); }
			public void CloseDropDown() { }
			public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
		}

		[Fact]
		public void FolderViewVerbsSelectTheRootFolder()
		{
			// The exact order of the folder view designer's verbs.
			Assert.Equal(new[] { "License Activator...", "About FolderView.Net Control...", "Contact Product Support...", "Select Root Folder...",
				"Open Help File...", "Open Samples Folder...", "View Ordering Info..." }, VerbTexts("folderView1"));
			FolderView folderView = (FolderView)Component("folderView1");
			string changed = null;
			((IComponentChangeService)example.Host.GetService(typeof(IComponentChangeService))).ComponentChanged += (s, e) => changed = e.Member.Name;
			Ui.Run(() => Verb("folderView1", "Select Root Folder...").Invoke(), dialog =>
			{
				TreeView tree = Ui.Find<TreeView>(dialog);
				// The first root node is checked below to stand for the desktop folder.
				tree.SelectedNode = tree.Nodes[0];
				Ui.Button(dialog, "OK").PerformClick();
			});
			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), folderView.StartingPIDL);
			// The verb sets StartingPIDL through the change service, so the designer learns which
			// member changed.
			Assert.Equal("StartingPIDL", changed);
		}

		[Fact]
		public void DesignersOfferTheirVerbs()
		{
			// Most designers share these verb texts; the combo box's verbs carry accelerator
			// ampersands, so its list is checked exactly instead.
			string[] shared = { "License Activator...", "Contact Product Support...", "Open Help File...", "Open Samples Folder...", "View Ordering Info..." };
			Assert.Equal(new[] { "Lic&ense Activator...", "&About ShComboBox.Net Control...", "&Contact Product Support...", "Open Help File...",
				"Open Samples Folder...", "View Ordering Info..." }, VerbTexts("shComboBox1"));
			foreach (string name in new[] { "shellLink1", "urlLink1", "previewPane1", "shellAppBar1", "shellNotifyIcon1", "shellPopupNotification1", "systemHotKey1", "taskScheduler1" })
				Assert.Subset(VerbTexts(name).ToHashSet(), shared.ToHashSet());
			Assert.Equal("About UrlLink Control...", VerbTexts("urlLink1")[0]);
			Assert.Equal("Add/Remove Icons...", VerbTexts("shellNotifyIcon1")[0]);
			Assert.Equal("Set HotKey...", VerbTexts("systemHotKey1")[0]);
			Assert.Equal("About TaskScheduler.Net Control...", VerbTexts("taskScheduler1")[1]);
		}

		[Fact]
		public void SharedVerbsShowAboutRefuseEveryKeyAndOpenTheirTargets()
		{
			string about = null, refusal = null;
			Ui.Run(() => Verb("folderView1", "About FolderView.Net Control...").Invoke(), box => { about = Ui.MessageText(box); box.Close(); });
			Assert.Contains("FolderView.Net Control", about);
			// The About text carries the component assembly's version.
			Assert.Contains(typeof(FolderView).Assembly.GetName().Version.ToString(), about);
			foreach (string component in new[] { "folderView1", "shComboBox1", "shellLink1" })
			{
				// The licence verb sits at index 0 for the first two components and at index 1 for
				// the shell link. Two handlers answer the key prompt with OK and then read the
				// message box that follows.
				Ui.Run(() => example.Host.GetDesigner(Component(component)).Verbs[component == "folderView1" ? 0 : component == "shComboBox1" ? 0 : 1].Invoke(),
					prompt => { Ui.Find<TextBox>(prompt).Text = "ABCD-1234-EFGH"; Ui.Button(prompt, "OK").PerformClick(); },
					box => { refusal = Ui.MessageText(box); box.Close(); });
				// Every key is refused, so each of the three designers shows a refusal.
				Assert.Contains("refused", refusal);
			}
			// With only one handler, Cancel must close the prompt without opening a message box,
			// or Ui.Run fails.
			Ui.Run(() => Verb("shellLink1", "License Activator...").Invoke(), prompt => Ui.Button(prompt, "Cancel").PerformClick());

			// From here on, targets the verbs open are written to this log file, not opened.
			string log = Ui.RecordOpenedTargets();
			foreach (string verb in new[] { "Contact Product Support...", "Open Help File...", "Open Samples Folder...", "View Ordering Info..." })
				Verb("shellLink1", verb).Invoke();
			// The opener runs as a separate process, so this polls up to 50 times 100 ms, five
			// seconds in all, for four logged lines.
			for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 4); i++)
				System.Threading.Thread.Sleep(100);
			string[] opened = File.ReadAllLines(log).OrderBy(l => l).ToArray();
			// The support and ordering targets must equal the addresses held in the assembly's
			// ProductVerbs fields.
			Assert.Equal(ProductVerbsAddress("SupportAddress"), opened.Single(l => l.Contains("support")));
			Assert.Equal(ProductVerbsAddress("OrderAddress"), opened.Single(l => l.Contains("order")));
			Assert.True(File.Exists(opened.Single(l => l.EndsWith("README.md"))));
			// The samples folder verb opens a folder that contains Advanced.exe.
			Assert.True(File.Exists(Path.Combine(opened.Single(l => Directory.Exists(l)), "Advanced.exe")));
		}

		private static string ProductVerbsAddress(string name)
		{
			// Reads a private static field of ProductVerbs in the shell link's assembly by
			// reflection.
			return (string)typeof(ShellLink).Assembly.GetType("LogicNP.ProductVerbs").GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		[Fact]
		public void ReferenceConvertersOfferOnlyTheirType()
		{
			// Each reference property offers only components of its own type; the file view choice
			// comes from both components that have a FileView property.
			Assert.Equal(new object[] { Component("fileView1") }, Choices(Component("folderView1"), "FileView"));
			Assert.Equal(new object[] { Component("fileView1") }, Choices(Component("shComboBox1"), "FileView"));
			Assert.Equal(new object[] { Component("folderView1") }, Choices(Component("shComboBox1"), "FolderView"));
		}

		private static object[] Choices(object component, string property)
		{
			GridItem item = Item(component, property);
			// Null choices are dropped, so only component choices are compared.
			return item.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)item).Cast<object>().Where(v => v != null).ToArray();
		}

		[Fact]
		public void TooltipTypeEditorTurnsTheCheckedItemsIntoTheValue()
		{
			ShComboBox combo = (ShComboBox)Component("shComboBox1");
			GridItem item = Item(combo, "TooltipType");
			UITypeEditor editor = (UITypeEditor)item.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			EditorService service = new EditorService();
			bool[] shown = null;
			service.DropDown = control =>
			{
				CheckedListBox list = (CheckedListBox)control;
				shown = new[] { list.GetItemChecked(0), list.GetItemChecked(1) };
				// Records the checked states and flips the first item, which the results below
				// show is Path, the second being ShellInfotip.
				list.SetItemChecked(0, !shown[0]);
			};
			// Starting from ShellInfotip, the list shows only the second item checked; turning
			// Path on gives Both.
			Assert.Equal(TooltipTypes.Both, editor.EditValue((ITypeDescriptorContext)item, service, TooltipTypes.ShellInfotip));
			Assert.Equal(new[] { false, true }, shown);
			Assert.Equal(TooltipTypes.None, editor.EditValue((ITypeDescriptorContext)item, service, TooltipTypes.Path));
			Assert.Equal(TooltipTypes.Path, editor.EditValue((ITypeDescriptorContext)item, service, TooltipTypes.None));
			// From Both both items show checked, and flipping Path off leaves ShellInfotip.
			Assert.Equal(TooltipTypes.ShellInfotip, editor.EditValue((ITypeDescriptorContext)item, service, TooltipTypes.Both));
			Assert.Equal(new[] { true, true }, shown);
			// A value that is not a TooltipTypes comes back unchanged.
			Assert.Equal(5, editor.EditValue((ITypeDescriptorContext)item, service, 5));
		}

		[Fact]
		public void GeneratedCodeHandsOnTheFormAndTheHotKey()
		{
			string code = example.GenerateCode();
			Assert.Contains("this.shellAppBar1.HostForm = this;", code);
			Assert.Contains("this.shellNotifyIcon1.Host = this;", code);
			// No SetHotKey call is generated while no hot key is set.
			Assert.DoesNotContain("SetHotKey", code);
			((SystemHotKey)Component("systemHotKey1")).SetHotKey(Keys.F5, HotKeyModifiers.Control | HotKeyModifiers.Shift);
			// Once a key is set, the serializer emits a SetHotKey call with fully qualified names
			// and the combined modifiers in parentheses.
			Assert.Contains("this.systemHotKey1.SetHotKey(System.Windows.Forms.Keys.F5, (LogicNP.ShellObjects.HotKeyModifiers.Control | LogicNP.ShellObjects.HotKeyModifiers.Shift));", example.GenerateCode());
			((SystemHotKey)Component("systemHotKey1")).SetHotKey(Keys.A | Keys.Control, HotKeyModifiers.Alt);
			// A key value that carries its own modifier bits is emitted as a combined Keys
			// expression.
			Assert.Contains("this.systemHotKey1.SetHotKey((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control), LogicNP.ShellObjects.HotKeyModifiers.Alt);", example.GenerateCode());
		}

		[Fact]
		public void HotKeyDialogSetsTheKeyAndModifiers()
		{
			SystemHotKey hotKey = (SystemHotKey)Component("systemHotKey1");
			Ui.Run(() => Verb("systemHotKey1", "Set HotKey...").Invoke(), dialog =>
			{
				Ui.Find<ComboBox>(dialog).SelectedItem = Keys.F5;
				Ui.Find<CheckBox>(dialog, c => c.Text == "Control").Checked = true;
				Ui.Find<CheckBox>(dialog, c => c.Text == "Alt").Checked = true;
				Ui.Button(dialog, "OK").PerformClick();
			});
			Assert.Equal(Keys.F5, hotKey.HotKey);
			Assert.Equal(HotKeyModifiers.Alt | HotKeyModifiers.Control, hotKey.HotKeyModifiers);
			Ui.Run(() => Verb("systemHotKey1", "Set HotKey...").Invoke(), dialog =>
			{
				// Reopening the dialog shows the modifiers already set.
				Assert.True(Ui.Find<CheckBox>(dialog, c => c.Text == "Alt").Checked);
				Ui.Find<ComboBox>(dialog).SelectedItem = Keys.A;
				Ui.Button(dialog, "Cancel").PerformClick();
			});
			// Cancel keeps the key from the first dialog.
			Assert.Equal(Keys.F5, hotKey.HotKey);
		}
	
		[Fact]
		public void TrayIconsAreAddedRemovedCountedAndPainted()
		{
			ShellNotifyIcon notifyIcon = (ShellNotifyIcon)Component("shellNotifyIcon1");
			GridItem list = Item(notifyIcon, "ImageList");
			// The converter describes an empty list as "(No Icons)".
			Assert.Equal("(No Icons)", list.PropertyDescriptor.Converter.ConvertToString(notifyIcon.ImageList));
			string icon = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ico");
			using (FileStream file = File.Create(icon))
				SystemIcons.Application.Save(file);
			string changed = null;
			((IComponentChangeService)example.Host.GetService(typeof(IComponentChangeService))).ComponentChanged += (s, e) => changed = e.Member.Name;
			Action<Form> pickIcon = picker =>
			{
				// Types the path into the picker's editable combo box and presses Open.
				Ui.Find<ComboBox>(picker, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = icon;
				Ui.Button(picker, "Open").PerformClick();
			};
			Ui.Run(() => Verb("shellNotifyIcon1", "Add/Remove Icons...").Invoke(), dialog =>
			{
				// Each Add opens a picker while the icon dialog is still up, so it is answered
				// through a nested Ui.Run.
				Ui.Run(() => Ui.Button(dialog, "Add...").PerformClick(), pickIcon);
				Ui.Run(() => Ui.Button(dialog, "Add...").PerformClick(), pickIcon);
				Ui.Button(dialog, "Close").PerformClick();
			});
			// Adding the same file twice still gives two icons, and the change is reported for the
			// ImageList member.
			Assert.Equal("(2 Icons)", list.PropertyDescriptor.Converter.ConvertToString(notifyIcon.ImageList));
			Assert.Equal("ImageList", changed);

			UITypeEditor listEditor = (UITypeEditor)list.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			Ui.Run(() => listEditor.EditValue((ITypeDescriptorContext)list, new EditorService(), notifyIcon.ImageList), dialog =>
			{
				ListView icons = Ui.Find<ListView>(dialog);
				icons.Items[1].Selected = true;
				Ui.Button(dialog, "Remove").PerformClick();
				Assert.Equal(1, icons.Items.Count);
				Ui.Button(dialog, "Close").PerformClick();
			});
			// After one removal the text uses the singular "(1 Icon)".
			Assert.Equal("(1 Icon)", list.PropertyDescriptor.Converter.ConvertToString(notifyIcon.ImageList));

			GridItem index = Item(notifyIcon, "IconIndex");
			UITypeEditor indexEditor = (UITypeEditor)index.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			Assert.True(indexEditor.GetPaintValueSupported((ITypeDescriptorContext)index));
			// Only index 0 exists after the removal, so index 1 paints nothing and the middle
			// pixel stays white, while index 0 paints an icon over it.
			Assert.Equal(Color.FromArgb(255, 255, 255), Paint(indexEditor, index, 1));
			Assert.NotEqual(Color.FromArgb(255, 255, 255), Paint(indexEditor, index, 0));
		}

		/// <summary>
		/// Paints the icon of that index on white and returns the colour at its middle.
		/// </summary>
		private static Color Paint(UITypeEditor editor, GridItem context, int index)
		{
			using (Bitmap bitmap = new Bitmap(32, 32))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.White);
					editor.PaintValue(new PaintValueEventArgs((ITypeDescriptorContext)context, index, graphics, new Rectangle(0, 0, 32, 32)));
				}
				// The colour is rebuilt from its red, green and blue, so it compares equal to
				// Color.FromArgb(255, 255, 255); a Color read from a pixel and a known colour
				// would not.
				Color middle = bitmap.GetPixel(16, 16);
				return Color.FromArgb(middle.R, middle.G, middle.B);
			}
		}

		[Fact]
		public void TaskEditorsStoreTheAccountAndTheTriggers()
		{
			// Points the task store at a new empty folder, so no earlier task file named "Backup"
			// is read.
			Environment.SetEnvironmentVariable("TASK_SCHEDULER_FOLDER", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
			TaskScheduler scheduler = (TaskScheduler)Component("taskScheduler1");
			// Opening a name that was never saved still gives a Task, which starts with no saved
			// values.
			Task task = scheduler.OpenTask("Backup");
			GridItem application = Item(task, "ApplicationName");
			UITypeEditor accountEditor = (UITypeEditor)application.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			object value = null;
			Ui.Run(() => value = accountEditor.EditValue((ITypeDescriptorContext)application, new EditorService(), "old.exe"), dialog =>
			{
				// The dialog's text boxes are told apart by position: account at top 10, password
				// at 36 and application at 62.
				TextBox[] boxes = { Ui.Find<TextBox>(dialog, b => b.Top == 10), Ui.Find<TextBox>(dialog, b => b.Top == 36), Ui.Find<TextBox>(dialog, b => b.Top == 62) };
				Assert.Equal("old.exe", boxes[2].Text);
				boxes[0].Text = "alice";
				boxes[1].Text = "secret";
				boxes[2].Text = "backup.exe";
				Ui.Button(dialog, "OK").PerformClick();
			});
			// OK returns the new application name and stores the account, as reopening the task
			// shows.
			Assert.Equal("backup.exe", value);
			Task saved = scheduler.OpenTask("Backup");
			Assert.Equal("alice", saved.GetAccountInformation());
			Assert.Equal("backup.exe", saved.ApplicationName);
			Task changed = scheduler.OpenTask("Backup");
			changed.SetAccountInformation("bob", null);
			// A second Task object stores another account, while the grid entry's Task keeps the
			// first.
			changed.Save();
			Ui.Run(() => value = accountEditor.EditValue((ITypeDescriptorContext)application, new EditorService(), "backup.exe"), dialog =>
			{
				// The dialog shows the account held by the Task the grid entry belongs to, not the
				// one saved since.
				Assert.Equal("alice", Ui.Find<TextBox>(dialog, b => b.Top == 10).Text);
				Ui.Find<TextBox>(dialog, b => b.Top == 62).Text = "other.exe";
				Ui.Button(dialog, "Cancel").PerformClick();
			});
			// Cancel returns the old value and saves nothing, so the later account stays stored.
			Assert.Equal("backup.exe", value);
			Assert.Equal("bob", scheduler.OpenTask("Backup").GetAccountInformation());

			object triggerEditor = Item(saved, "Triggers").PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			// Calls the collection editor's protected CreateNewItemTypes through reflection to get
			// the trigger kinds it offers.
			Type[] kinds = (Type[])triggerEditor.GetType().GetMethod("CreateNewItemTypes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(triggerEditor, null);
			Assert.Equal(new[] { typeof(RunOnceTrigger), typeof(EventTrigger), typeof(DailyTrigger), typeof(WeeklyTrigger), typeof(MonthlyTrigger), typeof(MonthlyDOWTrigger) }, kinds);
			foreach (Type kind in kinds)
				saved.Triggers.Add((Trigger)Activator.CreateInstance(kind));
			// One trigger of each kind is added and saved; this Task was opened while the first
			// account was stored, so saving writes that account back.
			saved.Save();
			Task reopened = scheduler.OpenTask("Backup");
			// The reopened task holds the triggers in the order they were added.
			Assert.Equal(kinds, reopened.Triggers.Select(t => t.GetType()));
			Assert.Equal("alice", reopened.GetAccountInformation());
		}
	}
}
