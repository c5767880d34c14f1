/*
 * Fills a DeviceInformation's IdCode and Manufacturer from a 32-character ID string, asking an
 * instance lookup of this partial class for the manufacturer name and writing placeholder text
 * when the input or the lookup gives nothing.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace JTAGMaps.Source_Code
{
    partial class IdInfoWrapper
    {
        public IdInfoWrapper()
        {
        }

        public static void AnalyzeIDCode(String idCode, DeviceInformation deviceInfo)
        {
            if (!String.IsNullOrWhiteSpace(idCode) && idCode.Length == 32)
            {
                deviceInfo.IdCode = idCode;

                // Characters at indexes 20 through 30 feed the lookup; the 32-character check
                // above keeps this substring in range.
                String manId = idCode.Substring(20, 11);
                String manName = "<unknown>";

                if (!String.IsNullOrWhiteSpace(manId))
                {
                    IdInfoWrapper idWrapper = new IdInfoWrapper();
                    manName = idWrapper.GetManufacturersName(manId);
                }

                if (String.IsNullOrWhiteSpace(manName))
                {
                    deviceInfo.Manufacturer = "<unknown>";
                }
                else
                {
                    deviceInfo.Manufacturer = manName;
                }
            }
            else
            {
                deviceInfo.IdCode = "<N/A>";
                deviceInfo.Manufacturer = "<unknown>";
            }
        }


    }
}
