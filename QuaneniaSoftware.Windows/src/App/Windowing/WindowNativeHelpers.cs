#define CODE_ANALYSIS
#region Imports

using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

#endregion

namespace App.Windowing
{
	/// <summary>
	/// Contains native (user32.dll) helpers for WPF windows.
	/// </summary>
	internal static partial class WindowNativeHelpers {

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		private static WindowState GetWindowState(IntPtr handle) {
			var placement = new WindowPlacement();
			// The Length field must hold the structure size before GetWindowPlacement is called.
			placement.Length = Marshal.SizeOf(typeof(WindowPlacement));
			GetWindowPlacement(handle, placement);
			switch (placement.ShowCmd) {
				case 3: // SW_SHOWMAXIMIZED
					return WindowState.Maximized;
				case 2: // SW_SHOWMINIMIZED
					return WindowState.Minimized;
			}

			// Any show command other than maximized or minimized counts as Normal.
			return WindowState.Normal;
		}

		/// <summary>
		/// Removes the region of the specified window.
		/// </summary>
		/// <param name="handle">The window handle.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "QuaneniaSoftware.Windows.Interop.NativeMethods.SetWindowRgn(System.IntPtr,System.IntPtr,System.Boolean)")]
		public static void ClearWindowRegion(IntPtr handle) {
			SetWindowRgn(handle, IntPtr.Zero, false);
		}


		/// <summary>
		/// Limits the actions available from the system window menu.
		/// </summary>
		/// <param name="window">The WPF window.</param>
		/// <param name="actions">The limited window actions to allow.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "QuaneniaSoftware.Windows.Interop.NativeMethods.EnableMenuItem(System.IntPtr,System.Int32,System.Int32)")]
		public static void UpdateSystemMenu(Window window, SystemMenuOptions actions) {
			var handle = new WindowInteropHelper(window).Handle;
			var state = GetWindowState(handle);
			// WS_VISIBLE is cleared while the menu is changed so the window does not repaint its
			// caption for each item, and it is set again below only if it was set before, so a
			// hidden window stays hidden.
			var wasVisible = ModifyStyle(handle, 0x10000000, 0); // WS_VISIBLE
			var menu = GetSystemMenu(handle, false);
			if (menu != IntPtr.Zero) {
				// Move and size only make sense for a restored window; a maximized or minimized
				// window keeps both greyed.
				var allowMove = (state == WindowState.Normal);
				var allowSize = (state == WindowState.Normal);
				var allowMinimize = (state != WindowState.Minimized) && actions.CanMinimize;
				var allowRestore = (state != WindowState.Normal) && actions.CanRestore;
				var allowMaximize = (state != WindowState.Maximized) && actions.CanMaximize;
				var allowClose = actions.CanClose;

				// ResizeMode overrides the caller's options: CanMinimize still removes size and maximize,
				// and NoResize removes size, minimize and maximize even when the caller allows
				// them.
				switch (window.ResizeMode) {
					case ResizeMode.CanMinimize:
						allowSize = false;
						allowMaximize = false;
						break;
					case ResizeMode.NoResize:
						allowSize = false;
						allowMinimize = false;
						allowMaximize = false;
						break;
				}

				// Limit the accessible menu items of the native window's system menu.
				EnableMenuItem(menu, 0xF010, allowMove ? 0 : 3); // SC_MOVE
				EnableMenuItem(menu, 0xF000, allowSize ? 0 : 3); // SC_SIZE
				EnableMenuItem(menu, 0xF020, allowMinimize ? 0 : 3); // SC_MINIMIZE
				EnableMenuItem(menu, 0xF120, allowRestore ? 0 : 3); // SC_RESTORE
				EnableMenuItem(menu, 0xF030, allowMaximize ? 0 : 3); // SC_MAXIMIZE
				EnableMenuItem(menu, 0xF060, allowClose ? 0 : 3); // SC_CLOSE
			}
			if (wasVisible) {
				ModifyStyle(handle, 0, 0x10000000);
			}
		}
	}
}
