/*
 * Makes the form's generated setup code register a hot key on a SystemHotKey component. Serialize
 * first lets the serializer for the component's base type write its usual statements. If a key
 * other than Keys.None is set, it then appends one SetHotKey call. SerializeEnum builds that
 * call's two arguments from the key and its modifiers, as ORs of enum field references, so the
 * generated code names members instead of numbers. Deserialize hands everything back to the base
 * serializer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;



namespace LogicNP.ShellObjects.Design
{
	public class SystemHotKeySerializer : CodeDomSerializer
	{
		public SystemHotKeySerializer()
		{
		}
		
		public override object	Deserialize( IDesignerSerializationManager manager, object codeObject )
		{
			CodeDomSerializer	baseSerializer = GetBaseSerializer( manager );
			return baseSerializer.Deserialize( manager, codeObject );
		}

		/// <summary>
		/// Splits the value's member-name text on commas and chains the names left to right with
		/// bitwise OR. For text "Control, Shift", the result is Control | Shift, each name
		/// qualified by the enum type. A value that is not an enum yields null.
		/// </summary>
		public object		SerializeEnum( IDesignerSerializationManager manager, object value )
		{
			System.CodeDom.CodeExpression	result = null;
			
			if (value is Enum)
			{
				string[] enumValues = value.ToString().Split(',');
				System.CodeDom.CodeTypeReferenceExpression	typeExp = new System.CodeDom.CodeTypeReferenceExpression(value.GetType());
				foreach (string s in enumValues)
				{
					// Trim drops the space that follows each comma in that text.
					System.CodeDom.CodeExpression current = new System.CodeDom.CodeFieldReferenceExpression(typeExp, s.Trim());
					if (result == null)
					{
						result = current;
					}
					else
					{
						result = new System.CodeDom.CodeBinaryOperatorExpression(result, System.CodeDom.CodeBinaryOperatorType.BitwiseOr, current);
					}
				}
			}

			return result;
		}
		
		public override object	Serialize( IDesignerSerializationManager manager, object value )
		{
			object					codeObject = GetBaseSerializer( manager ).Serialize( manager, value );
			System.CodeDom.CodeStatementCollection	codeStatements = codeObject as System.CodeDom.CodeStatementCollection;
			SystemHotKey			systemHotKey = value as SystemHotKey;
			
			// With no key there is nothing to register, so only the base statements are written.
			if ( systemHotKey.HotKey == Keys.None)
				return codeObject;
			
			string					name = manager.GetName( value );
			System.CodeDom.CodeThisReferenceExpression		thisRef = new System.CodeDom.CodeThisReferenceExpression();
			
			// We need to generate: '<componentName>.SetHotKey( Keys.. )'
			//
			System.CodeDom.CodeFieldReferenceExpression			controlExp = new System.CodeDom.CodeFieldReferenceExpression(thisRef, name);

			System.CodeDom.CodeExpression keyExp = SerializeEnum(manager, systemHotKey.HotKey) as System.CodeDom.CodeExpression;
			System.CodeDom.CodeExpression modifiersExp = SerializeEnum(manager, systemHotKey.HotKeyModifiers) as System.CodeDom.CodeExpression;

			System.CodeDom.CodeMethodInvokeExpression	setHotKeyExp = new System.CodeDom.CodeMethodInvokeExpression(controlExp, "SetHotKey", new System.CodeDom.CodeExpression[]{ keyExp, modifiersExp });
			
			codeStatements.Add(setHotKeyExp);
			
			return codeObject;

		}

		// Returns a serializer by finding the one supported by the base class
		// We don't want to create a serializer because we would have to maintain
		// all the properties that the base serializer maintains.  This way we reference
		// the base serializer.
		//
		CodeDomSerializer	GetBaseSerializer( IDesignerSerializationManager manager )
		{
			return manager.GetSerializer( typeof( SystemHotKey ).BaseType, typeof( CodeDomSerializer ) ) as CodeDomSerializer;
		}
	}
}
