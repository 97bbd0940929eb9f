/*
 * Declares four native Gdi32.dll functions for creating and deleting compatible device contexts
 * and for selecting and deleting GDI objects.
 */
using System;
using System.Runtime.InteropServices;

namespace Client
{
	internal class Gdi32
	{
		[DllImport("Gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
		[DllImport("Gdi32.dll")]
		public static extern IntPtr DeleteDC(IntPtr hDC);
		[DllImport("Gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);
		[DllImport("Gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
	}
}
