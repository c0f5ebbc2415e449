/*
 * Reads and sets display brightness through WMI's root\WMI namespace. GetBrInfo queries
 * WmiMonitorBrightness, and SetBr invokes WmiSetBrightness on each WmiMonitorBrightnessMethods
 * instance. Both swallow every exception, so a failure yields 0 or silently changes nothing.
 */
using System;
using System.Management;

namespace Brightness
{
    public class Brightness
    {
        public static int GetBrInfo()
        {
            int current = 0;

            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM WmiMonitorBrightness");

                // The loop overwrites current on each pass, so with several monitors the last
                // one's value is returned, and with none the result stays 0.
                foreach (ManagementObject monitor in mos.Get())
                {
                    current = Convert.ToInt32(string.Format("{0}", monitor["CurrentBrightness"]));
                }
            }
            catch
            {
            }

            return current;
        }

        public static void SetBr(int BrightLevel)
        {
            try
            {
                ManagementClass mc = new ManagementClass("root\\wmi", "WmiMonitorBrightnessMethods", null);

                // The same level is sent to every instance returned.
                foreach (ManagementObject o in mc.GetInstances())
                {
                    ManagementBaseObject mboParam = o.GetMethodParameters("WmiSetBrightness");
                    mboParam["Brightness"] = BrightLevel;
                    mboParam["Timeout"] = 0;
                    o.InvokeMethod("WmiSetBrightness", mboParam, null);
                }
            }
            catch
            {
            }
        }
    }
}
