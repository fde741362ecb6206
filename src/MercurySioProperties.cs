/*
 * Builds one grid row for a Series 3 subcontroller answering on the "_msp1" service, filling its
 * fields from the first TXT record by the same name matching as the panel rows. Its getters expose
 * those raw values under the column property names the panel rows use, so both kinds bind to the
 * one set of grid columns.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Zeroconf;

namespace CydaRio
{
    public class MercurySioProperties : MercuryBasePanel
    {
        public MercurySioProperties(IZeroconfHost host) : base(host)
        {
            var s = host.Services.Values
                .FirstOrDefault(service => service.Name == "_msp1._tcp.local.");

            if (s != null)
            {
                PortNo = s.Port;

                // we only request 1 - so should only have an array of size 1
                var p = s.Properties[0];
                var propertyInfos = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

                foreach (var propertyInfo in propertyInfos)
                {
                    // "H/W" cannot be a C# identifier, so the HW property stands in for that key.
                    var propName = propertyInfo.Name == "HW" ? "H/W" : propertyInfo.Name;
                    if (p.ContainsKey(propName))
                    {
                        propertyInfo.SetValue(this, p[propName]);
                    }
                }
            }
        }

        public string MacAddress
        {
            get
            {
                // some versions of the firmware are missing the ":" between the MAC address numbers
                if (MAC.Substring(2, 1) == ":")
                {
                    return
                        MAC.Substring(0, 2) + ":" +
                        MAC.Substring(3, 2) + ":" +
                        MAC.Substring(6, 2) + ":" +
                        MAC.Substring(9, 2) + ":" +
                        MAC.Substring(12, 2) + ":" +
                        MAC.Substring(15, 2);
                }
                else
                {
                    return
                        MAC.Substring(0, 2) + ":" +
                        MAC.Substring(2, 2) + ":" +
                        MAC.Substring(4, 2) + ":" +
                        MAC.Substring(6, 2) + ":" +
                        MAC.Substring(8, 2) + ":" +
                        MAC.Substring(10, 2);
                }
            }
        }

        public string PanelType
        {
            get
            {
                var result = HW ?? "";
                // A hardware value starting with "216" is shown as NSC-200; others pass through,
                // and a missing one shows as empty.
                if (result.StartsWith("216"))
                    result = "NSC-200";

                return result;
            }
        }

        /// <summary>
        /// Same decoding as panel rows: hex DIP, bits 4 down to 1, so "5" gives "4=Off, 3=On,
        /// 2=Off, 1=On".
        /// </summary>
        public string DipSwitches
        {
            get
            {
                var result = new StringBuilder();
                int iDIP = int.Parse(DIP, NumberStyles.HexNumber);
                for (int i = 3; i >= 0; i -= 1)
                {
                    result.Append(string.Format("{0}={1}", i + 1, (iDIP & (1 << i)) > 0 ? "On" : "Off"));
                    if (i > 0)
                    {
                        result.Append(", ");
                    }
                }
                return result.ToString();
            }
        }

        public string VersionInfo
        {
            get { return App; }
        }

        public string ProductType { get { return "Series 3 SIO"; } }

        /// <summary>
        /// Boot and OEM have public setters, so TXT keys with exactly those names fill them
        /// directly.
        /// </summary>
        public string Boot { get; set; }
        public string Loader { get { return Ldr; } }

        public string OEM { get; set; }

        public string Serial { get { return SN; } }

        private string ProdId { get; set; }
        private string SN { get; set; }
        private string Online { get; set; }
        private string DIP { get; set; }
        private string Ldr { get; set; }
        private string App { get; set; }
        private string HW { get; set; }
        private string MAC { get; set; }

    }

}
