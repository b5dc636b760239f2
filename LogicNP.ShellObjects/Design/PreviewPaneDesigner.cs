/*
 * Gives the preview pane its designer menu. Unlike the other designers here, it derives from
 * ControlDesigner, so the pane is designed as a control on the form's surface. Its six verbs and
 * their ShellLink handlers still match the shortcut designer's, About caption included.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;



namespace LogicNP.ShellObjects.Design
{
	public class PreviewPaneDesigner : ControlDesigner
	{
		public PreviewPaneDesigner()
		{
		}

		/// <summary>
		/// Rebuilt on each access, in the same order as the shortcut designer's menu.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
		
				verbs.Add( new DesignerVerb( "About ShellObjects Control...", new EventHandler( ShellLink.OnAbout ) ) );
				verbs.Add( new DesignerVerb( "License Activator...", new EventHandler( ShellLink.OnRegister ) ) );
				verbs.Add( new DesignerVerb( "Contact Product Support...", new EventHandler( ShellLink.OnContact ) ) );
				verbs.Add( new DesignerVerb( "Open Help File...", new EventHandler( ShellLink.OnOpenHelp ) ) );
				verbs.Add( new DesignerVerb( "Open Samples Folder...", new EventHandler( ShellLink.OnOpenSamples ) ) );
				verbs.Add( new DesignerVerb( "View Ordering Info...", new EventHandler( ShellLink.OnViewOrderInfo ) ) );

				return verbs;
			}
		}
	}
}
