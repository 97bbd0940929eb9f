/*
 * Declares Win32 user32 functions for window device contexts, window styles, showing windows and
 * updating layered windows. It only states their signatures, using the standard call convention;
 * the callers own the handles.
 */
using System;
using System.Runtime.InteropServices;

namespace Client
{
	internal class User32
	{
		/// <summary>
		/// Each device context obtained here must be handed back to ReleaseDC with the same window
		/// handle.
		/// </summary>
		[DllImport("User32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetDC(IntPtr hWnd); 
		[DllImport("User32.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern Int32 GetWindowLong(IntPtr hWnd, Int32 dwStyle);
		[DllImport("User32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReleaseDC(IntPtr hWnd, IntPtr hDC);
		[DllImport("User32.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);
		[DllImport("User32.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);		
		/// <summary>
		/// Copies the bitmap selected in hdcSrc onto the layered window at the given position and
		/// size. It blends per the BLENDFUNCTION, or uses crKey as a transparent colour, depending
		/// on dwFlags.
		/// </summary>
		[DllImport("User32.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern bool UpdateLayeredWindow(IntPtr hWnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc,
										ref POINT pprSrc, Int32 crKey, ref BLENDFUNCTION pblend, Int32 dwFlags);
	}
}
