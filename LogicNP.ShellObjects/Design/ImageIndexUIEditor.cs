/*
 * Paints the tray icon chosen by an index property as a preview in the property grid, taking it
 * from the owning component's icon list. There is no drop-down or dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace LogicNP.ShellObjects.Design
{
	public class ImageIndexUIEditor : UITypeEditor
	{
		public ImageIndexUIEditor() : base()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.None;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			// For some reason the editor doesn't repaint the frame so do it manually
			//
			Rectangle bounds = e.Bounds;
			// Shrinking by one pixel keeps the right and bottom edges of the frame inside the
			// cell, since DrawRectangle draws one pixel past the width and height.
			bounds.Width -= 1;
			bounds.Height -= 1;
			e.Graphics.DrawRectangle(SystemPens.WindowFrame, bounds );
			
			ShellNotifyIcon		notifyIcon = null;
			if ( e.Context != null )
			{
				notifyIcon = (ShellNotifyIcon)(e.Context.Instance);
			}
			
			if ( notifyIcon == null )
				return;

			int		value = (int)e.Value;
			
			// An index outside the list, such as -1 or a value equal to Count, leaves only the
			// frame drawn.
			if ( value < 0 || value >= notifyIcon.ImageList.Count )
				return;
			
			Image 	image = notifyIcon.ImageList.GetAt(value);
			    
			e.Graphics.DrawImage(image, e.Bounds);
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
