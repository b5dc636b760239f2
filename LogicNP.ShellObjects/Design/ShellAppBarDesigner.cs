/*
 * Gives the app bar component its designer menu, and makes the form's generated setup code hand
 * the component its hosting form. The designer lists six verbs, and their handlers are static
 * methods on ShellLink. The serializer lets the serializer registered for ShellAppBar's base type
 * write the usual property code. It then appends one statement that assigns the form itself to
 * HostForm. Reading code back goes to that same base serializer unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;



namespace LogicNP.ShellObjects.Design
{
	public class ShellAppBarDesigner : ComponentDesigner
	{
		public ShellAppBarDesigner()
		{
		}

		/// <summary>
		/// A new collection is built on every read, so the menu always shows exactly these six
		/// entries in this order.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();
		
				verbs.Add( new DesignerVerb( "About ShellAppBar Control...", new EventHandler( ShellLink.OnAbout ) ) );
				verbs.Add( new DesignerVerb( "License Activator...", new EventHandler( ShellLink.OnRegister ) ) );
				verbs.Add( new DesignerVerb( "Contact Product Support...", new EventHandler( ShellLink.OnContact ) ) );
				verbs.Add( new DesignerVerb( "Open Help File...", new EventHandler( ShellLink.OnOpenHelp ) ) );
				verbs.Add( new DesignerVerb( "Open Samples Folder...", new EventHandler( ShellLink.OnOpenSamples ) ) );
				verbs.Add( new DesignerVerb( "View Ordering Info...", new EventHandler( ShellLink.OnViewOrderInfo ) ) );

				return verbs;
			}
		}
	}

	public class ShellAppBarSerializer : CodeDomSerializer
	{
		public ShellAppBarSerializer()
		{
		}
		
		/// <summary>
		/// Reading code back needs no special handling: the HostForm assignment is passed to the
		/// base serializer like any other statement.
		/// </summary>
		public override object	Deserialize( IDesignerSerializationManager manager, object codeObject )
		{
			CodeDomSerializer	baseSerializer = GetBaseSerializer( manager );
			return baseSerializer.Deserialize( manager, codeObject );
		}
		
		/// <summary>
		/// The extra statement is appended after the base output, so it follows the component's
		/// other property assignments. For a component named shellAppBar1, the generated line reads
		/// this.shellAppBar1.HostForm = this.
		/// </summary>
		public override object	Serialize( IDesignerSerializationManager manager, object value )
		{
			object					codeObject = GetBaseSerializer( manager ).Serialize( manager, value );
			System.CodeDom.CodeStatementCollection codeStatements = codeObject as System.CodeDom.CodeStatementCollection;
			string					name = manager.GetName( value );
			
			System.CodeDom.CodeThisReferenceExpression	thisRef = new System.CodeDom.CodeThisReferenceExpression();
			
			// We need to generate: '<componentName>.HostForm = Me
			//
			System.CodeDom.CodeFieldReferenceExpression		controlExp = new System.CodeDom.CodeFieldReferenceExpression(thisRef, name);
			System.CodeDom.CodePropertyReferenceExpression	propExp = new System.CodeDom.CodePropertyReferenceExpression(controlExp, "HostForm");
			System.CodeDom.CodeAssignStatement	stmt = new System.CodeDom.CodeAssignStatement(propExp, new System.CodeDom.CodeThisReferenceExpression());
			
			codeStatements.Add(stmt);

			return codeObject;

		}

		// Returns a serializer by finding the one supported by the base class
		// We don't want to create a serializer because we would have to maintain
		// all the properties that the base serializer maintains.  This way we reference
		// the base serializer.
		//
		CodeDomSerializer	GetBaseSerializer( IDesignerSerializationManager manager )
		{
			return manager.GetSerializer( typeof( ShellAppBar ).BaseType, typeof( CodeDomSerializer ) ) as CodeDomSerializer;
		}
	}
}
