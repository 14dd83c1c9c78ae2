using System;
using System.Management;

namespace CostAssistant.Util
{
    /// <summary>
    /// Facts of this machine that the service takes as its device id.
    /// </summary>
    public class PCHelper
    {
        /// <summary>
        /// The processor id through WMI: the same string every time on one machine, empty where
        /// WMI gives none.
        /// </summary>
        public static string GetCPUSerialNo()
        {
            string serial = "";
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        serial += Convert.ToString(mo["ProcessorId"]);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return serial;
        }
    }
}
