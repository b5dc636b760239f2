/*
 * Limits the designer's reference choices to components whose type, or any base type, has the full
 * name LogicNP.FileViewControl.FileView.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace LogicNP.FolderViewControl.Design
{
	public class FileViewConverter : System.ComponentModel.ReferenceConverter
	{
		public FileViewConverter(System.Type type) : base(type)
		{
		}
		
		/// <summary>
		/// Returns true if the value is a FileView or derives from it
		/// </summary>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value) 
		{
			// The walk climbs BaseType until it reaches null past System.Object.
			Type type = value.GetType();
			do 
			{
				if (type.FullName.CompareTo("LogicNP.FileViewControl.FileView") == 0)
					return true;
				else
					type = type.BaseType;

			} 
			while (type != null);
			return false;
		}
	}
}
