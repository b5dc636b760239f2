/*
 * Turns a tray icon list into the short summary text that the property grid shows, with singular
 * and plural wording.
 */
using System;
using System.ComponentModel;

namespace LogicNP.ShellObjects.Design
{
	public class ImageListConvertor : TypeConverter
	{
		public	ImageListConvertor()
		{
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if ( destinationType.Equals( typeof(string) ) )
				return true;

			return base.CanConvertTo (context, destinationType);
		}

		// This method converts the current value of the property to one that we can display
		//
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// The value is cast without a check, so it is expected to be a TrayImageList. Counts
			// map as follows: 0 to "(No Icons)", 1 to "(1 Icon)", 3 to "(3 Icons)".
			if ( destinationType.Equals( typeof(string) ) )
			{
				TrayImageList		list = (TrayImageList)value;
				
				if ( list.Count == 0 )
					return "(No Icons)";
				
				if ( list.Count == 1 )
					return "(" + list.Count.ToString() + " Icon)";
				
				return "(" + list.Count.ToString() + " Icons)";
			}
			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
