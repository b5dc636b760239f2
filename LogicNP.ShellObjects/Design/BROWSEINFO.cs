/*
 * Managed form of the shell's folder-browse structure, laid out in order so that FolderBrowser can
 * pass it straight to SHBrowseForFolder.
 */
using System;
using System.Runtime.InteropServices;

namespace LogicNP.ShellObjects.Design
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto), ComVisible(false)]
	internal class BROWSEINFO
	{
		internal IntPtr hwndOwner;
		internal IntPtr pidlRoot;
		internal IntPtr pszDisplayName;
		internal string lpszTitle;
		internal int ulFlags;
		internal IntPtr lpfn;
		internal IntPtr lParam;
		internal int iImage;

		internal BROWSEINFO()
		{
		}
	}
}
