namespace Com.Hp.Evraria.Lfp.Pu.Axl
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Draws the user's attention to a window.
    /// </summary>
    public static class LocationWindow
    {
        /// <summary>
        /// The Windows calls that flash a window.
        /// </summary>
        public static class UnsafeNativeMethods
        {
            /// <summary>
            /// Flashes the window's caption and taskbar button once; false returns it to its normal look.
            /// </summary>
            /// <param name="hwnd">The window's handle.</param>
            /// <param name="bInvert">True to flash, false to return to the normal look.</param>
            /// <returns>True if the window was active before the call.</returns>
            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool FlashWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool bInvert);
        }
    }
}
