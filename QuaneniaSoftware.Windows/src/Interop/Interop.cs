using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls;

namespace QuaneniaSoftware.Windows.Interop {

	internal static class NativeWindowMessages {
		public const int WM_ACTIVATE = 0x0006;
		public const int WM_SHOWWINDOW = 0x0018;
		public const int WM_MOUSEACTIVATE = 0x0021;
	}

	internal static class NativeWindowHelper {
		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hwnd, int index);
		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hwnd, int index, int value);
		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hwnd, IntPtr after, int x, int y, int cx, int cy, int flags);
		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(IntPtr hwnd, out NativeRect rect);
		[DllImport("user32.dll")]
		private static extern bool IsWindowEnabled(IntPtr hwnd);
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		private struct NativeRect { public int Left, Top, Right, Bottom; }

		public static IntPtr MouseActivateNoActivate(ref bool handled) {
			handled = true;
			return new IntPtr(3); // MA_NOACTIVATE
		}

		public static bool IsWindowDisabled(IntPtr handle) {
			return (handle != IntPtr.Zero) && !IsWindowEnabled(handle);
		}

		public static void InitializeLayeredWindow(IntPtr handle) {
			// WS_EX_LAYERED | WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE
			SetWindowLong(handle, -20, GetWindowLong(handle, -20) | 0x80000 | 0x80 | 0x8000000);
		}

		public static void EnsureLayeredWindowZOrder(IntPtr primaryHandle, IntPtr layeredHandle) {
			SetWindowPos(layeredHandle, primaryHandle, 0, 0, 0, 0, 0x13); // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE
		}

		public static ResizeOperation HitTest(Rect bounds, Thickness border, Point location) {
			bool left = location.X < bounds.Left + border.Left, right = location.X >= bounds.Right - border.Right;
			bool top = location.Y < bounds.Top + border.Top, bottom = location.Y >= bounds.Bottom - border.Bottom;
			if (top)
				return left ? ResizeOperation.TopLeft : (right ? ResizeOperation.TopRight : ResizeOperation.Top);
			if (bottom)
				return left ? ResizeOperation.BottomLeft : (right ? ResizeOperation.BottomRight : ResizeOperation.Bottom);
			return left ? ResizeOperation.Left : (right ? ResizeOperation.Right : ResizeOperation.None);
		}

		public static Cursor GetCursorForResizeOperation(ResizeOperation operation) {
			switch (operation) {
				case ResizeOperation.Left:
				case ResizeOperation.Right:
					return Cursors.SizeWE;
				case ResizeOperation.Top:
				case ResizeOperation.Bottom:
					return Cursors.SizeNS;
				case ResizeOperation.TopLeft:
				case ResizeOperation.BottomRight:
					return Cursors.SizeNWSE;
				case ResizeOperation.TopRight:
				case ResizeOperation.BottomLeft:
					return Cursors.SizeNESW;
			}
			return null;
		}

		public static void StartSizingWindow(IntPtr handle, ResizeOperation operation) {
			SendMessage(handle, 0x112, new IntPtr(0xF000 + (int)operation), IntPtr.Zero); // WM_SYSCOMMAND, SC_SIZE
		}

		public static void AutosizeWindow(IntPtr handle, ResizeOperation operation) {
			if ((operation != ResizeOperation.Top) && (operation != ResizeOperation.Bottom))
				return;
			NativeRect rect;
			GetWindowRect(handle, out rect);
			Rect area = SystemParameters.WorkArea;
			SetWindowPos(handle, IntPtr.Zero, rect.Left, (int)area.Top, rect.Right - rect.Left, (int)area.Height, 0x14); // SWP_NOZORDER | SWP_NOACTIVATE
		}
	}
}

namespace App.Windowing {

	internal class SystemMenuOptions {
		public bool CanClose { get; set; }
		public bool CanMaximize { get; set; }
		public bool CanMinimize { get; set; }
		public bool CanRestore { get; set; }
	}

	[StructLayout(LayoutKind.Sequential)]
	internal class WindowPlacement {
		public int Length;
		public int Flags;
		public int ShowCmd;
		public int MinX, MinY, MaxX, MaxY;
		public int Left, Top, Right, Bottom;
	}

	internal static partial class WindowNativeHelpers {
		[DllImport("user32.dll")]
		private static extern bool GetWindowPlacement(IntPtr hwnd, [In, Out] WindowPlacement placement);
		[DllImport("user32.dll")]
		private static extern int SetWindowRgn(IntPtr hwnd, IntPtr region, bool redraw);
		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
		[DllImport("user32.dll")]
		private static extern int EnableMenuItem(IntPtr menu, int item, int enable);
		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hwnd, int index);
		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hwnd, int index, int value);

		private static bool ModifyStyle(IntPtr handle, int removeStyle, int addStyle) {
			int style = GetWindowLong(handle, -16);
			int newStyle = (style & ~removeStyle) | addStyle;
			if (style == newStyle)
				return false;
			SetWindowLong(handle, -16, newStyle);
			return true;
		}
	}
}
