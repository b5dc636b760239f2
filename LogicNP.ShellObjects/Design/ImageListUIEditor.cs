/*
 * Opens the tray icon list dialog from the property grid's ellipsis button and edits the
 * component's list in place. Because of this, the value passed in is always returned unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;


namespace LogicNP.ShellObjects.Design
{
	public class ImageListUIEditor : UITypeEditor
	{
		public ImageListUIEditor()
		{
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ( provider != null )
			{
				System.Windows.Forms.Design.IWindowsFormsEditorService editorService = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
				if (editorService == null)
					return value;
				
				// Only a ShellNotifyIcon owner gets the dialog. Afterwards, OnDesignTimeChanged
				// tells the component that its icons may have changed.
				ShellNotifyIcon		notifyIcon = context.Instance as ShellNotifyIcon;
				if ( notifyIcon != null )
				{
					ShellNotifyIconIconsEditor	editor = new ShellNotifyIconIconsEditor();
					
					editor.notifyIcon = notifyIcon;
					editor.ShowDialog();
					editor.Dispose();
					
					notifyIcon.OnDesignTimeChanged();
				}
			}
   
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
