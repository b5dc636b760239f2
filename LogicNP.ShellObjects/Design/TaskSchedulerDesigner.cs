/*
 * Gives the task scheduler component a designer menu and keeps a typed reference to the component
 * once the designer is attached. Its six verbs use the same ShellLink handlers as the other
 * designers but put License Activator first.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace LogicNP.ShellObjects.Design
{
	public class TaskSchedulerDesigner : ComponentDesigner
	{
		/// <summary>
		/// Set in Initialize by a cast, which yields null for any component that is not a
		/// TaskScheduler.
		/// </summary>
		internal TaskScheduler	taskScheduler;
		
		public TaskSchedulerDesigner()
		{
		}

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			// The base call runs first, so ComponentDesigner's own setup is done before the
			// reference is stored.
			base.Initialize (component);

			// We place the component here:
			//
			this.taskScheduler = component as TaskScheduler;
		}


		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
		
				verbs.Add( new DesignerVerb( "License Activator...", new EventHandler( ShellLink.OnRegister ) ) );
				verbs.Add( new DesignerVerb( "About TaskScheduler.Net Control...", new EventHandler( ShellLink.OnAbout ) ) );
				verbs.Add( new DesignerVerb( "Contact Product Support...", new EventHandler( ShellLink.OnContact ) ) );
				verbs.Add( new DesignerVerb( "Open Help File...", new EventHandler( ShellLink.OnOpenHelp ) ) );
				verbs.Add( new DesignerVerb( "Open Samples Folder...", new EventHandler( ShellLink.OnOpenSamples ) ) );
				verbs.Add( new DesignerVerb( "View Ordering Info...", new EventHandler( ShellLink.OnViewOrderInfo ) ) );

				return verbs;
			}
		}
	}
}
