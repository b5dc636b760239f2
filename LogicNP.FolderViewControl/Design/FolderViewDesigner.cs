/*
 * Supplies the designer for the folder-browsing control. Initialize keeps the component as a typed
 * reference, and Verbs builds the designer's menu entries, most of them wired to static handlers
 * on the control type. The root-folder entry calls the control's own method by reflection, then
 * reports a change to StartingPIDL so the designer sees the new value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LogicNP.FolderViewControl.Design
{
	public class FolderViewDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		internal FolderView folderview;

		public FolderViewDesigner()
		{

		}

		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			// The "as" cast yields null rather than throwing when the component is not a
			// FolderView.
			folderview = component as FolderView;
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection dvc = new DesignerVerbCollection();
				dvc.Add(new DesignerVerb("License Activator...",  new EventHandler(FolderView.OnRegister)));
				dvc.Add(new DesignerVerb("About FolderView.Net Control...",  new EventHandler(FolderView.OnAbout)));
				dvc.Add(new DesignerVerb("Contact Product Support...",  new EventHandler(FolderView.OnContact)));
				dvc.Add(new DesignerVerb("Select Root Folder...", new EventHandler(OnRootFolder)));
				dvc.Add(new DesignerVerb("Open Help File...", new EventHandler(FolderView.OnOpenHelp)));
				dvc.Add(new DesignerVerb("Open Samples Folder...", new EventHandler(FolderView.OnOpenSamples)));
				dvc.Add(new DesignerVerb("View Ordering Info...", new EventHandler(FolderView.OnViewOrderInfo)));
				return dvc;
			}
		}

		public void OnRootFolder(object sender, EventArgs e)
		{
			// invoke the control's OnRootFolder method
			Type type = Control.GetType();
			// The lookup uses the control's runtime type, and Invoke passes no arguments, so the
			// matching public instance method must take no parameters.
			type.GetMethod("OnRootFolder", System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.Instance).Invoke(Control, null);
			
			// raise the ComponentChanged notification for the StartingPIDL property
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(Control.GetType());
			PropertyDescriptor pd = pdc.Find("StartingPIDL", false);
			// Old and new values are passed as null, so listeners learn only which property
			// changed.
			RaiseComponentChanged(pd, null, null);
		}
	}
}
