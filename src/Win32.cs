/*
 * Declares P/Invoke bindings for three user32 functions: one fills a DEVMODE for a display mode,
 * selected by device name and mode number, and two bring a window to the foreground.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

public class Win32
{
    [DllImport("User32.dll",CharSet = CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool EnumDisplaySettings([param: MarshalAs(UnmanagedType.LPWStr)]String lpszDeviceName, [In] int lModeNum, [In,Out] ref DEVMODE lpdm);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetForegroundWindow(IntPtr window_handle);

    /// <summary>
    /// SetLastError lets callers read the Win32 error code through Marshal.GetLastWin32Error after
    /// the call.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void SwitchToThisWindow
    (
    IntPtr hWnd, //Handle of the window that should get focus 
    bool fAltTab //If the window has to be restored 
    ); 

}
