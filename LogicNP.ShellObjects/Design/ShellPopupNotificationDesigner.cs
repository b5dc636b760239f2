/*
 * Gives the popup notification component a designer menu of six verbs whose handlers are the
 * static methods on ShellLink. Each verb therefore runs the same handler it does for the shortcut
 * component, and only the About caption names this control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;



namespace LogicNP.ShellObjects.Design
{
	public class ShellPopupNotificationDesigner : ComponentDesigner
	{
		public ShellPopupNotificationDesigner()
		{
		}

		/// <summary>
		/// Rebuilt on each access; the verb order here is the order the menu shows.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
		
				verbs.Add( new DesignerVerb( "About ShellPopupNotification Control...", new EventHandler( ShellLink.OnAbout ) ) );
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
