/*
 * Shows the Windows shell's folder picker and keeps the chosen path. ShowDialog resolves an owner
 * window and turns StartLocation into a root item list. It then fills a BROWSEINFO with that root,
 * a path buffer, the Description title and the merged style flags, and calls SHBrowseForFolder. A
 * chosen item becomes the DirectoryPath text. Both the root and the result item lists are freed
 * through the shell allocator.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Security;

namespace LogicNP.ShellObjects.Design
{
	internal sealed class FolderBrowser : System.ComponentModel.Component
	{
		private string descriptionText;
		private string directoryPath;
		/// <summary>
		/// Buffer size in characters. ShowDialog scales it by the system character size, so 260
		/// characters become 520 bytes when that size is 2.
		/// </summary>
		private static readonly int MAX_PATH = 260;
		private FolderBrowserStyles privateOptions;
		private FolderBrowserStyles publicOptions;
		private FolderBrowserStartingFolder startLocation;
		public FolderBrowser()
		{
			this.startLocation = FolderBrowserStartingFolder.Desktop;
			this.publicOptions = FolderBrowserStyles.ReturnOnlyFSDirs;
			this.privateOptions = FolderBrowserStyles.NewDialogStyle;
			this.descriptionText = string.Empty;
			this.directoryPath = string.Empty;
		}

		/// <summary>
		/// Gets the shell's allocator, which is used to free the item lists returned by the shell
		/// calls.
		/// </summary>
		private static IMalloc GetSHMalloc()
		{
			IMalloc[] ppMalloc = new IMalloc[1];
			SHGetMalloc(ppMalloc);
			return ppMalloc[0];
		}

		[DllImport("shell32.dll")]
		internal static extern int SHGetMalloc([Out, MarshalAs(UnmanagedType.LPArray)] IMalloc[] ppMalloc);
		
		[DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern IntPtr GetActiveWindow();
		
		[DllImport("shell32.dll")]
		internal static extern int SHGetSpecialFolderLocation(IntPtr hwnd, int csidl, ref IntPtr ppidl);
		
		[DllImport("shell32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SHBrowseForFolder([In] BROWSEINFO lpbi);
		
		[DllImport("shell32.dll", CharSet=CharSet.Auto)]
		internal static extern int SHGetPathFromIDList(IntPtr pidl, IntPtr pszPath);
      
		internal DialogResult ShowDialog()
		{
			return this.ShowDialog(null);
		}
		
		internal DialogResult ShowDialog(IWin32Window owner)
		{
			IntPtr hWndOwner;
			// Without an owner, the currently active window becomes the dialog's parent.
			if (owner != null)
			{
				hWndOwner = owner.Handle;
			}
			else
			{
				hWndOwner = GetActiveWindow();
			}
			IntPtr pidlRoot = IntPtr.Zero;
			// The start location's numeric value is passed as the special-folder id. If the shell
			// returns no item list, the dialog is not shown and Cancel is reported.
			SHGetSpecialFolderLocation(hWndOwner, (int) this.startLocation, ref pidlRoot);
			if (pidlRoot == IntPtr.Zero)
			{
				return DialogResult.Cancel;
			}
			int flags = ((int) this.publicOptions) | ((int) this.privateOptions);
			// The Style flags and the private options are merged. When NewDialogStyle is set in the
			// result, OLE is required on the thread before the dialog opens.
			if ((flags & (int) FolderBrowserStyles.NewDialogStyle) != 0)
			{
				Application.OleRequired();
			}
			IntPtr pidlResult = IntPtr.Zero;
			try
			{
				BROWSEINFO lpbi = new BROWSEINFO();
				IntPtr pszPath = Marshal.AllocHGlobal(MAX_PATH * Marshal.SystemDefaultCharSize);
				lpbi.pidlRoot = pidlRoot;
				lpbi.hwndOwner = hWndOwner;
				lpbi.pszDisplayName = pszPath;
				lpbi.lpszTitle = this.descriptionText;
				lpbi.ulFlags = flags;
				lpbi.lpfn = IntPtr.Zero;
				lpbi.lParam = IntPtr.Zero;
				lpbi.iImage = 0;
				pidlResult = SHBrowseForFolder(lpbi);
				if (pidlResult == IntPtr.Zero)
				{
					Marshal.FreeHGlobal(pszPath);
					return DialogResult.Cancel;
				}
				SHGetPathFromIDList(pidlResult, pszPath);
				this.directoryPath = Marshal.PtrToStringAuto(pszPath);
				Marshal.FreeHGlobal(pszPath);
			}
			finally
			{
				// Runs on every exit once the root was obtained, cancel included, so the root item
				// list is always freed.
				IMalloc shmalloc = GetSHMalloc();
				shmalloc.Free(pidlRoot);
				if (pidlResult != IntPtr.Zero)
				{
					shmalloc.Free(pidlResult);
				}
			}
			return DialogResult.OK;
		}
		
		public string Description
		{
			get
			{
				return this.descriptionText;
			}

			set
			{
				new UIPermission(UIPermissionWindow.AllWindows).Demand();
				this.descriptionText = (value == null) ? string.Empty : value;
			}
		}
		
		public string DirectoryPath
		{
			get
			{
				new FileIOPermission(FileIOPermissionAccess.PathDiscovery, this.directoryPath).Demand();
				return this.directoryPath;
			}
		}

		public FolderBrowserStartingFolder StartLocation
		{
			get
			{
				return this.startLocation;
			}

			set
			{
				new UIPermission(UIPermissionWindow.AllWindows).Demand();
				this.startLocation = value;
			}
		}
		
		public FolderBrowserStyles Style
		{
			get
			{
				return this.publicOptions;
			}

			set
			{
				this.publicOptions = value;
			}
		}
	}
}
