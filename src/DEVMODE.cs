/*
 * Mirrors the Win32 DEVMODE structure field for field so it can be passed to native display or
 * printer functions through interop. The sequential layout and the fixed-size string and array
 * attributes keep every field at the offset native code expects.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public struct DEVMODE
{
    public const int CCHDEVICENAME = 32;
#pragma warning disable 169
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
    public string dmDeviceName;
    public Int16 dmSpecVersion;
    public Int16 dmDriverVersion;
    public Int16 dmSize;
    public Int16 dmDriverExtra;
    public Int32 dmFields;
    /// <summary>
    /// Four ints fill the 16 bytes of the native union, so all later fields keep their native
    /// offsets.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public int[] dmReserved_union1;
    public Int16 dmColor;
    public Int16 dmDuplex;
    public Int16 dmYResolution;
    public Int16 dmTTOption;
    public Int16 dmCollate;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
    public string dmFormName;
    public Int16 dmLogPixels;
    public Int32 dmBitsPerPel;
    public Int32 dmPelsWidth;
    public Int32 dmPelsHeight;
    public Int32 dmReserved__union2;
    public Int32 dmDisplayFrequency;
    public Int32 dmICMMethod;
    public Int32 dmICMIntent;
    public Int32 dmMediaType;
    public Int32 dmDitherType;
    public Int32 dmReserved1;
    public Int32 dmReserved2;
    public Int32 dmPanningWidth;
    public Int32 dmPanningHeight;
#pragma warning restore 169
}
