/*
 * The tray icon component that ShellNotifyIconDesigner designs, with the list of icons it shows
 * and the index of the current one. The generated code hands it the form that hosts it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using LogicNP.ShellObjects.Design;

namespace LogicNP.ShellObjects
{
	public class TrayImageList
	{
		private List<Image> images = new List<Image>();

		public int Count
		{
			get { return images.Count; }
		}

		public Image GetAt(int index)
		{
			return images[index];
		}

		public void Add(Image image)
		{
			images.Add(image);
		}

		public void RemoveAt(int index)
		{
			images.RemoveAt(index);
		}
	}

	[Designer(typeof(ShellNotifyIconDesigner)), DesignerSerializer(typeof(ShellNotifyIconSerializer), typeof(CodeDomSerializer))]
	public class ShellNotifyIcon : Component
	{
		private TrayImageList imageList = new TrayImageList();

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Form Host { get; set; }

		[TypeConverter(typeof(ImageListConvertor)), Editor(typeof(ImageListUIEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TrayImageList ImageList
		{
			get { return imageList; }
		}

		/// <summary>
		/// The index in ImageList of the icon shown.
		/// </summary>
		[Editor(typeof(ImageIndexUIEditor), typeof(UITypeEditor)), DefaultValue(0)]
		public int IconIndex { get; set; }

		/// <summary>
		/// Tells the designer that the icon list was changed.
		/// </summary>
		public void OnDesignTimeChanged()
		{
			IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (changeService != null)
				changeService.OnComponentChanged(this, TypeDescriptor.GetProperties(this)["ImageList"], null, null);
		}
	}
}
