/*
 * Scans WMI's signed Plug and Play driver list, and when a USB device matches a fixed class GUID,
 * VID_8087 and an intel-named provider, sets a fixed btmhsf Parameters registry value to DWORD 1
 * unless it already reads "1". Every exception is swallowed, so failures end the program silently.
 */
using System;
using System.Management;
using Microsoft.Win32;

namespace hcireset {
    class Program {
        static void Main(string[] args) {
            try {
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                foreach (ManagementObject obj in objSearcher.Get()) {
                    string classGuid = Convert.ToString(obj["ClassGuid"]);
                    string deviceId = Convert.ToString(obj["DeviceID"]);
                    // Convert.ToString turns a null provider into an empty string, so ToLower
                    // cannot throw, and lowering makes the "intel" match case-insensitive.
                    string driverProvider = Convert.ToString(obj["DriverProviderName"]).ToLower();
                    if (classGuid == "{e0cbf06c-cd8b-4647-bb8a-263b43f0f974}" && deviceId.Contains("USB") && deviceId.Contains("VID_8087") && driverProvider.Contains("intel")) {
                        // A missing key yields null and a missing value yields the "" default, and
                        // both become strings other than "1", so the value gets written.
                        string aggressivePowerSaving = Convert.ToString(Registry.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\btmhsf\\Parameters", "{57EDBF10-60FA-448a-B4FE-DA8B153F7A67}", ""));
                        if(aggressivePowerSaving != "1"){
                            Registry.SetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\btmhsf\\Parameters", "{57EDBF10-60FA-448a-B4FE-DA8B153F7A67}", 1, RegistryValueKind.DWord);
                        }
                    }
                }
            }catch{
            }
        }
    }
}
