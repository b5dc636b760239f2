/*
 * Gives the tray icon component a designer menu. Its first verb opens the icon list editor, and
 * six verbs routed to static handlers on ShellLink follow.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;


namespace LogicNP.ShellObjects.Design
{
	public class ShellNotifyIconDesigner : ComponentDesigner
	{
		public	ShellNotifyIconDesigner()
		{
		}

		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
		
				verbs.Add( new DesignerVerb( "Add/Remove Icons...", new EventHandler( OnEditImageList ) ) );
				verbs.Add( new DesignerVerb( "About ShellNotifyIcon Control...", new EventHandler( ShellLink.OnAbout ) ) );
				verbs.Add( new DesignerVerb( "License Activator...", new EventHandler( ShellLink.OnRegister ) ) );
				verbs.Add( new DesignerVerb( "Contact Product Support...", new EventHandler( ShellLink.OnContact ) ) );
				verbs.Add( new DesignerVerb( "Open Help File...", new EventHandler( ShellLink.OnOpenHelp ) ) );
				verbs.Add( new DesignerVerb( "Open Samples Folder...", new EventHandler( ShellLink.OnOpenSamples ) ) );
				verbs.Add( new DesignerVerb( "View Ordering Info...", new EventHandler( ShellLink.OnViewOrderInfo ) ) );

				return verbs;
			}

		}

		/// <summary>
		/// Hands the editor the designed component and shows it modally. Afterwards it calls
		/// OnDesignTimeChanged on that same component. Any exception is shown in a message box
		/// instead of reaching the designer.
		/// </summary>
		public void OnEditImageList( object sender, EventArgs e )
		{
			try
			{
				ShellNotifyIconIconsEditor	editor = new ShellNotifyIconIconsEditor();

				editor.notifyIcon = Component as ShellNotifyIcon;

				editor.ShowDialog();

				editor.notifyIcon.OnDesignTimeChanged();

				editor.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.ToString() );
			}
			
		}
	}
}
