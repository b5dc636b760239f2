/*
 * Edits a scheduled task's account and application through a dialog. On the first edit, it opens
 * the saved task by name, preloads the dialog with its account and application name, and keeps the
 * dialog for later edits. After the dialog closes with OK, the task is reopened and the user and
 * password are stored. The application name is then written back, the task is saved, and the name
 * is returned as the new property value. Cancel leaves the task and the value as they were.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace LogicNP.ShellObjects.Design
{
	internal class TaskSchedulerAccntInfoDlgEditor : UITypeEditor
	{
		internal TaskSchedulerAccntInfoDlg accntInfoDlg;
		
		public TaskSchedulerAccntInfoDlgEditor()
		{
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ( provider != null )
			{
				IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (editorService == null)
					return value;

				// The dialog is built once per editor. If preloading throws, the error is ignored
				// and the dialog keeps whatever was set before the failure.
				if ( accntInfoDlg == null )
				{
					try
					{
						accntInfoDlg = new TaskSchedulerAccntInfoDlg();

						Task				currentTask = (Task)context.Instance;
						TaskScheduler		scheduler = new TaskScheduler();
						
						currentTask = scheduler.OpenTask(currentTask.Name);
						
						string				accountInfo = currentTask.GetAccountInformation();
						
						accntInfoDlg.user = accountInfo;

						accntInfoDlg.application = currentTask.ApplicationName;
						
						// This allows the user to change the dialog if they want after initializing them
						//
						this.InitializeDialog(accntInfoDlg);
						
						currentTask.Close();

						scheduler.Dispose();
					}
					catch
					{
					}
				}

				if ( value is string )
					accntInfoDlg.application = (string)value;

				if ( accntInfoDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK )
					return value;
				
				Task					task = (Task)context.Instance;
				TaskScheduler			ts = new TaskScheduler();
				
				task = ts.OpenTask(task.Name);
				
				try
				{
					// An empty password is passed as null rather than as empty text.
					if ( accntInfoDlg.password == "" )
					{
						task.SetAccountInformation(accntInfoDlg.user, null );
					}
					else
					{
						task.SetAccountInformation(accntInfoDlg.user, accntInfoDlg.password );
					}
					
					value = accntInfoDlg.application;
					
					task.ApplicationName = (string)value;
					
					task.Save();
				}
				finally
				{
					task.Close();
					
					ts.Dispose();
				}
			}

			return value;
		}
 
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		protected virtual void InitializeDialog( TaskSchedulerAccntInfoDlg	accntInfoDlg )
		{
		}
	}
}
