/*
 * Gives the hot key component a designer menu. Its first verb opens a dialog for choosing the key,
 * and the six ShellLink verbs shared with the other designers follow.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace LogicNP.ShellObjects.Design
{
	public class SystemHotKeyDesigner : ComponentDesigner
	{
		public SystemHotKeyDesigner()
		{
		}

		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
		
				verbs.Add( new DesignerVerb( "Set HotKey...", new EventHandler( OnSetHotKey ) ) );
				verbs.Add( new DesignerVerb( "About SystemHotKey Control...", new EventHandler( ShellLink.OnAbout ) ) );
				verbs.Add( new DesignerVerb( "License Activator...", new EventHandler( ShellLink.OnRegister ) ) );
				verbs.Add( new DesignerVerb( "Contact Product Support...", new EventHandler( ShellLink.OnContact ) ) );
				verbs.Add( new DesignerVerb( "Open Help File...", new EventHandler( ShellLink.OnOpenHelp ) ) );
				verbs.Add( new DesignerVerb( "Open Samples Folder...", new EventHandler( ShellLink.OnOpenSamples ) ) );
				verbs.Add( new DesignerVerb( "View Ordering Info...", new EventHandler( ShellLink.OnViewOrderInfo ) ) );

				return verbs;
			}

		}

		/// <summary>
		/// Passes the designed component to the editor dialog and shows it modally. Unlike the icon
		/// list verb, nothing is called on the component afterwards. Any exception is reported in a
		/// message box instead of reaching the designer.
		/// </summary>
		public void OnSetHotKey( object sender, EventArgs e )
		{
			try
			{
				SystemHotKeyEditor	form = new SystemHotKeyEditor();
				
				form.systemHotKey = Component as SystemHotKey;
				
				form.ShowDialog();

				form.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.ToString() );
			}
		}
	}
}
