/*
 * Builds one grid row for a device answering on the "_msp2" service. The constructor copies that
 * service's port and then, by reflection, sets each property whose name equals a key in the
 * service's first TXT record, which fills the private raw fields at the bottom. The public getters
 * turn those raw strings into display text on every read, and values missing from a getter's table
 * mostly pass through unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Zeroconf;

namespace CydaRio
{
    public class MercuryPanelProperties : MercuryBasePanel
    {
        /// <summary>
        /// A host without an "_msp2" service keeps PortNo 0 and all raw fields null.
        /// </summary>
        public MercuryPanelProperties(IZeroconfHost host) : base(host)
        {
            var s = host.Services.Values
                .FirstOrDefault(service => service.Name == "_msp2._tcp.local.");

            if (s != null)
            {
                PortNo = s.Port;

                // we only request 1 - so should only have an array of size 1
                var p = s.Properties[0];
                // Public and private properties are both searched, so a TXT key such as MAC lands
                // in the private MAC property; TXT values are strings, which is why the raw fields
                // are strings too.
                var propertyInfos = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

                foreach (var propertyInfo in propertyInfos)
                {
                    if (p.ContainsKey(propertyInfo.Name))
                    {
                        propertyInfo.SetValue(this, p[propertyInfo.Name]);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the 12 hex digits into pairs, so "000fe5010203" becomes "00:0f:e5:01:02:03";
        /// letter case is kept.
        /// </summary>
        public string MacAddress
        {
            get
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

        public string ProductType
        {
            get
            {
                // An unlisted code is shown as is, so "4" stays "4", and a missing one becomes an
                // empty string.
                var result = ProdId ?? "";
                switch (ProdId)
                {
                    case "1":
                        result = "SCP Series";
                        break;
                    case "2":
                        result = "EP Series";
                        break;
                    case "3":
                        result = "LP Series";
                        break;
                }
                return result;
            }
        }

        public string PanelType
        {
            get
            {
                // Several codes share one name; any code not listed, say "6", is shown unchanged
                // and a missing one as empty.
                var result = ProdVer ?? "";
                switch (ProdVer)
                {
                    case "0":
                    case "3":
                        result = "SCP";
                        break;
                    case "1":
                    case "4":
                        result = "SCP-C";
                        break;
                    case "2":
                    case "5":
                        result = "SCP-E";
                        break;
                    case "7":
                        result = "2500/EP";
                        break;
                    case "8":
                        result = "1502/D2";
                        break;
                    case "9":
                        result = "1501/DController";
                        break;
                    case "11":
                        result = "PIM 1501";
                        break;
                    case "13":
                        result = "M5-IC";
                        break;
                    case "19":
                        result = "4502/LX";
                        break;
                    case "23":
                        result = "MP02";
                        break;
                    case "28":
                        result = "PW7K1IC";
                        break;
                    case "29":
                        result = "PRO4200";
                        break;
                }
                return result;
            }
        }

        public string VersionInfo
        {
            get
            {
                // Parsing IntBld to an int lets D4 pad it, so SoftMaj "1", SoftMin "29", SoftBld
                // "4" and IntBld "12" give "1.29.4.0012"; a missing IntBld converts to 0 and shows
                // as "0000".
                return String.Format("{0}.{1}.{2}.{3:D4}", SoftMaj, SoftMin, SoftBld, Convert.ToInt32(IntBld));
            }
        }

        public string Status
        {
            get
            {
                // Only the exact string "1" counts as online; any other value, including none,
                // shows Offline.
                return Online == "1" ? "Online" : "Offline";
            }
        }

        /// <summary>
        /// Reads DIP as hex and reports its lowest four bits from switch 4 down to switch 1, so "5"
        /// (binary 0101) gives "4=Off, 3=On, 2=Off, 1=On".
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
        public string Mode
        {
            get
            {
                // "1" means Server; any other value, including none, is shown as IP Client.
                return IsServer == "1" ? "Server" : "IP Client";
            }
        }
        public string Encryption
        {
            get
            {
                // Unlike the other lookups, an unknown value is shown as is and a missing one
                // stays null.
                var result = TlsStatus;
                switch (TlsStatus)
                {
                    case "00":
                        result = "None";
                        break;
                    case "01":
                        result = "TLS If Available";
                        break;
                    case "03":
                        result = "TLS Required";
                        break;
                }

                return result;
            }
        }

        public string OEM { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// These names must equal the TXT keys exactly, since the constructor matches them by name.
        /// </summary>
        private string Txtvers { get; set; }
        private string ProdId { get; set; }
        private string ProdVer { get; set; }
        private string SoftMaj { get; set; }
        private string SoftMin { get; set; }
        private string SoftBld { get; set; }
        private string IntBld { get; set; }
        public string Serial { get; set; }
        private string MAC { get; set; }
        private string Online { get; set; }
        private string TlsStatus { get; set; }
        private string IsServer { get; set; }
        private string DIP { get; set; }
    }
}
