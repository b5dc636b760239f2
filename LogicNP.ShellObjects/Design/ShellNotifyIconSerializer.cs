/*
 * Makes the form's generated setup code give a tray icon component its host. Serialize lets the
 * serializer for ShellNotifyIcon's base type write the component's ordinary statements, then
 * appends one assignment of the form itself to the Host property. Deserialize passes code straight
 * to that same base serializer.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

namespace LogicNP.ShellObjects.Design
{
	public class ShellNotifyIconSerializer : CodeDomSerializer
	{
		public ShellNotifyIconSerializer()
		{
		}
		
		public override object	Deserialize( IDesignerSerializationManager manager, object codeObject )
		{
			CodeDomSerializer	baseSerializer = GetBaseSerializer( manager );
			return baseSerializer.Deserialize( manager, codeObject );
		}
		
		/// <summary>
		/// The assignment is appended last, so it runs after every property statement the base
		/// serializer produced. For a component named shellNotifyIcon1, it reads
		/// this.shellNotifyIcon1.Host = this.
		/// </summary>
		public override object	Serialize( IDesignerSerializationManager manager, object value )
		{
			object					codeObject = GetBaseSerializer( manager ).Serialize( manager, value );
			CodeStatementCollection	codeStatements = codeObject as CodeStatementCollection;
			string					name = manager.GetName( value );
			
			CodeThisReferenceExpression		thisRef = new CodeThisReferenceExpression();
			
			// We need to generate: '<componentName>.Host = Me
			//
			CodeFieldReferenceExpression		controlExp = new CodeFieldReferenceExpression(thisRef, name);
			CodePropertyReferenceExpression		propExp = new CodePropertyReferenceExpression(controlExp, "Host");
			CodeAssignStatement	                stmt = new CodeAssignStatement(propExp, new CodeThisReferenceExpression());
			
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
			return manager.GetSerializer( typeof( ShellNotifyIcon ).BaseType, typeof( CodeDomSerializer ) ) as CodeDomSerializer;
		}
	}
}
