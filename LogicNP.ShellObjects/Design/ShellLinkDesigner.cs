/*
 * Gives the shortcut component a designer menu of six verbs, each wired to a static handler on
 * ShellLink. The library's other designers shown here reuse these same handlers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;



namespace LogicNP.ShellObjects.Design
{
	public class ShellLinkDesigner : ComponentDesigner
	{
		public ShellLinkDesigner()
		{
		}

		/// <summary>
		/// A new collection is built on each read, and the order here is the order the menu shows.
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
