/*
 * Exposes device and build details read once from Build when the class is first used, and can
 * reboot the device through su.
 */
namespace XaaLib.Droid{
using System;
using Android.OS;

public class DeviceUtils
{
    /// <summary>
    /// Numeric API level, e.g. Lollipop gives 21.
    /// </summary>
    public static int ApiLevel = Convert.ToInt32(Build.VERSION.SdkInt);
    public static string DeviceName = Build.Device;
    public static string DeviceBrand = Build.Brand;
    public static string DeviceManufacturer = Build.Manufacturer;
    public static string DeviceProduct = Build.Product;
    static string DeviceARM = Build.CpuAbi;
    static string[] DeviceARMs = new string[2] { Build.CpuAbi, Build.CpuAbi2 };
    public static BuildVersionCodes VersionCode = Build.VERSION.SdkInt;
    public static string DeviceModel = Build.Model;

    public static void Reboot()
    {
        Java.Lang.Process proc = Java.Lang.Runtime.GetRuntime().Exec(new string[] { "su", "-c", "reboot" });
        // Blocks until the su process exits.
        proc.WaitFor();
    }
}
}
