/*
 * Holds the host name and address every discovered device row shares; subclasses set PortNo from
 * their service.
 */
using Zeroconf;

namespace CydaRio
{
    public class MercuryBasePanel
    {
        public MercuryBasePanel(IZeroconfHost host)
        {
            this.DisplayName = host.DisplayName;
            this.IPAddress = host.IPAddress;
        }

        public string DisplayName { get; set; }
        public string IPAddress { get; set; }
        public int PortNo { get; set; }
    }
}
