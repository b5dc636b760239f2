/*
 * Picks a task's working folder with the shell folder picker from the property grid. One picker is
 * created per editor and reused, and a cancelled pick keeps the old value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;


namespace LogicNP.ShellObjects.Design
{
	internal class TaskSchedulerWorkingDirectoryEditor : UITypeEditor
	{
		private FolderBrowser folderBrowser;
		
		public TaskSchedulerWorkingDirectoryEditor()
		{
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ( folderBrowser == null )
			{
				folderBrowser = new FolderBrowser();
				this.InitializeDialog(folderBrowser);
			}

			if ( folderBrowser.ShowDialog() != DialogResult.OK )
			{
				return value;
			}
			
			return folderBrowser.DirectoryPath;
 		}
 
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Called once, right after the picker is created, so a subclass can set its description,
		/// style or start folder.
		/// </summary>
		protected virtual void InitializeDialog( FolderBrowser folderBrowser )
		{
		}
	}
}
