/*
 * Provides the forms-designer pieces for the shell drop-down control. The designer's verbs route
 * to static handlers on ShComboBox. Two reference converters limit a property's choices to objects
 * whose type, or any base type, has a given full name. The tooltip editor shows a two-item
 * checklist and folds the checked items into an enum value.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
namespace LogicNP.ShComboBoxControl.Design {
	public class ShComboBoxDesigner : ControlDesigner {
		public ShComboBoxDesigner () : base() {}
		
		public override DesignerVerbCollection Verbs {
			get {
				// The array and collection are rebuilt on every read of Verbs, and each verb is
				// bound to a static handler on ShComboBox.
				DesignerVerb[] verbs = {
					new DesignerVerb("Lic&ense Activator...", new System.EventHandler(ShComboBoxControl.ShComboBox.OnRegister)),
					new DesignerVerb("&About ShComboBox.Net Control...", new System.EventHandler(ShComboBoxControl.ShComboBox.OnAbout)),
					new DesignerVerb("&Contact Product Support...", new System.EventHandler(ShComboBoxControl.ShComboBox.OnContact)),
					new DesignerVerb("Open Help File...", new System.EventHandler(ShComboBoxControl.ShComboBox.OnOpenHelp)),
					new DesignerVerb("Open Samples Folder...", new System.EventHandler(ShComboBoxControl.ShComboBox.OnOpenSamples)),
					new DesignerVerb("View Ordering Info...", new System.EventHandler(ShComboBoxControl.ShComboBox.OnViewOrderInfo))
				};
				return new DesignerVerbCollection(verbs);
			}
		}
	}

	public class FileViewConverter : ReferenceConverter {
		public FileViewConverter (Type type) : base(type) {}
		
		/// <summary>
		/// Walking up BaseType by full-name string accepts FileView itself and any class derived
		/// from it, stopping with false once the chain ends at null.
		/// </summary>
		protected override bool IsValueAllowed (ITypeDescriptorContext context, object value) {
			Type type = value.GetType();
			while(type != null) {
				if(type.FullName.CompareTo("LogicNP.FileViewControl.FileView") == 0)
					return true;
				type = type.BaseType;
			}
			return false;
		}
	}
	public class FolderViewConverter : ReferenceConverter {
		public FolderViewConverter (Type type) : base(type) {}
		
		/// <summary>
		/// Same base-type walk as FileViewConverter, but matching the FolderView full name.
		/// </summary>
		protected override bool IsValueAllowed (ITypeDescriptorContext context, object value) {
			Type type = value.GetType();
			while(type != null) {
				if(type.FullName.CompareTo("LogicNP.FolderViewControl.FolderView") == 0)
					return true;
				type = type.BaseType;
			}
			return false;
		}
	}
	
	[Description("Provides design-time GUI for the TooltipType property.")]
	public class TooltipTypeEditor: UITypeEditor {
		public TooltipTypeEditor() : base() {}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.DropDown;
		}
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
		    // Editing happens only when the value's runtime type is named TooltipTypes; in every
		    // other case the original value is returned unchanged.
		    if (context != null && context.Instance != null && provider != null && (value.GetType().Name).CompareTo("TooltipTypes") == 0) {
				IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (edSvc != null) {
					CheckedListBox listBox = new CheckedListBox();
					bool path = false;
					bool shellInfotip = false;
					string currentValue = value.ToString();
					// The value's text sets the two initial check states; any other text leaves
					// both items unchecked.
					if (currentValue.CompareTo("Both") == 0)
						shellInfotip = path = true;
					else if (currentValue.CompareTo("ShellInfotip") == 0)
						shellInfotip = true;
					else if (currentValue.CompareTo("Path") == 0)
						path = true;
						
					listBox.Items.Add("Path", path);
					listBox.Items.Add("ShellInfotip", shellInfotip);

					listBox.BorderStyle = BorderStyle.None;
					listBox.CheckOnClick = true;
					
					// DropDownControl blocks until the drop-down closes, so the checked items are
					// read only after the user has finished.
					edSvc.DropDownControl(listBox);

					CheckedListBox.CheckedIndexCollection checkedIndices = listBox.CheckedIndices;
					// Path adds 1 and ShellInfotip adds 2, so checking only ShellInfotip gives 2
					// and checking both gives 3; Enum.ToObject converts that number to the
					// property's type.
					int tooltipType = 0;
					if (checkedIndices.Contains(0))
						tooltipType = 1;
					if (checkedIndices.Contains(1))
						tooltipType += 2;

					return Enum.ToObject(context.PropertyDescriptor.PropertyType, tooltipType);
				}
			}
			return value;
		}
	}
}
