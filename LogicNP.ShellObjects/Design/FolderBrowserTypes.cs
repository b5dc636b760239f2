/*
 * The shell types that FolderBrowser passes to and gets from shell32: the COM allocator that frees
 * item lists, the style flags of the picker and the folder it starts from.
 */
using System;
using System.Runtime.InteropServices;

namespace LogicNP.ShellObjects.Design
{
	[ComImport, Guid("00000002-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IMalloc
	{
		[PreserveSig] IntPtr Alloc(int cb);
		[PreserveSig] IntPtr Realloc(IntPtr pv, int cb);
		[PreserveSig] void Free(IntPtr pv);
		[PreserveSig] int GetSize(IntPtr pv);
		[PreserveSig] int DidAlloc(IntPtr pv);
		[PreserveSig] void HeapMinimize();
	}

	[Flags]
	internal enum FolderBrowserStyles
	{
		ReturnOnlyFSDirs = 0x1,
		NewDialogStyle = 0x40
	}

	internal enum FolderBrowserStartingFolder
	{
		Desktop = 0
	}
}
