/*
 * Checks how MercuryPanelProperties and MercurySioProperties turn one service's TXT dictionary
 * into grid text. Panels are read under _msp2._tcp.local. and subcontrollers under
 * _msp1._tcp.local. Host builds a ZeroconfHost with one service on port 3001 whose single TXT
 * dictionary comes from alternating key and value arguments, and Panel and Sio wrap that host in
 * the matching class. The cases cover listed codes, unlisted codes, absent keys and a host that
 * offers only the other service.
 */
using System.Collections.Generic;
using Xunit;
using Zeroconf;

namespace CydaRio.Tests
{
    /// <summary>
    /// The getters that turn a device's TXT values into grid text.
    /// </summary>
    public class PropertiesTests
    {
        /// <summary>
        /// Arguments are read two at a time as key then value, so a repeated key keeps its last
        /// value.
        /// </summary>
        static IZeroconfHost Host(string service, params string[] keysAndValues)
        {
            var txt = new Dictionary<string, string>();
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                txt[keysAndValues[i]] = keysAndValues[i + 1];
            }
            return new ZeroconfHost
            {
                DisplayName = "device",
                IPAddress = "127.0.0.1",
                Services = new Dictionary<string, IService>
                {
                    [service] = new Service { Name = service, Port = 3001, Properties = new List<IReadOnlyDictionary<string, string>> { txt } },
                },
            };
        }

        static MercuryPanelProperties Panel(params string[] keysAndValues)
        {
            return new MercuryPanelProperties(Host("_msp2._tcp.local.", keysAndValues));
        }

        static MercurySioProperties Sio(params string[] keysAndValues)
        {
            return new MercurySioProperties(Host("_msp1._tcp.local.", keysAndValues));
        }

        [Fact]
        public void PanelGettersTranslateTxtValues()
        {
            // MAC 0011223344AA gains colons between byte pairs. SoftMaj, SoftMin and SoftBld are
            // joined with dots, and IntBld 45 is padded to four digits, giving 1.2.3.0045. DIP is
            // hex: A is 1010, read from switch 4 down to switch 1.
            var panel = Panel("MAC", "0011223344AA", "ProdId", "3", "ProdVer", "28", "SoftMaj", "1", "SoftMin", "2", "SoftBld", "3",
                "IntBld", "45", "Online", "1", "IsServer", "1", "TlsStatus", "03", "DIP", "A");
            // The port comes from the service in Host, 3001.
            Assert.Equal(3001, panel.PortNo);
            Assert.Equal("00:11:22:33:44:AA", panel.MacAddress);
            Assert.Equal("LP Series", panel.ProductType);
            Assert.Equal("PW7K1IC", panel.PanelType);
            Assert.Equal("1.2.3.0045", panel.VersionInfo);
            Assert.Equal("Online", panel.Status);
            Assert.Equal("Server", panel.Mode);
            Assert.Equal("TLS Required", panel.Encryption);
            Assert.Equal("4=On, 3=Off, 2=On, 1=Off", panel.DipSwitches);

            // Codes with no listed meaning come back as written, ProdId 7 as 7 and ProdVer 03 as
            // 03 with its zero kept. For DIP only the low four bits count: 1F ends in 1111, so
            // every switch is On.
            var unlisted = Panel("ProdId", "7", "ProdVer", "03", "TlsStatus", "02", "Online", "0", "IsServer", "0", "DIP", "1F");
            Assert.Equal("7", unlisted.ProductType);
            Assert.Equal("03", unlisted.PanelType);
            Assert.Equal("02", unlisted.Encryption);
            Assert.Equal("Offline", unlisted.Status);
            Assert.Equal("IP Client", unlisted.Mode);
            Assert.Equal("4=On, 3=On, 2=On, 1=On", unlisted.DipSwitches);

            // With no TXT keys, the type getters give empty text but Encryption gives null, and a
            // missing Online key reads as Offline.
            var missing = Panel();
            Assert.Equal("", missing.ProductType);
            Assert.Equal("", missing.PanelType);
            Assert.Null(missing.Encryption);
            Assert.Equal("Offline", missing.Status);

            // The Serial key is present, but under _msp1, which the panel class does not read, so
            // the port falls to 0 and Serial is null.
            var otherService = new MercuryPanelProperties(Host("_msp1._tcp.local.", "Serial", "S1"));
            Assert.Equal(0, otherService.PortNo);
            Assert.Null(otherService.Serial);
        }

        [Fact]
        public void SioGettersTranslateTxtValues()
        {
            // A MAC already written with colons is kept, H/W 216-2 maps to NSC-200, and DIP 2 is
            // 0010, which turns on only switch 2.
            var sio = Sio("MAC", "00:11:22:33:44:AA", "H/W", "216-2", "App", "2.1", "Ldr", "1.1", "SN", "300", "DIP", "2");
            Assert.Equal(3001, sio.PortNo);
            Assert.Equal("00:11:22:33:44:AA", sio.MacAddress);
            Assert.Equal("NSC-200", sio.PanelType);
            Assert.Equal("2.1", sio.VersionInfo);
            Assert.Equal("1.1", sio.Loader);
            Assert.Equal("300", sio.Serial);
            Assert.Equal("4=Off, 3=Off, 2=On, 1=Off", sio.DipSwitches);

            // Colons are added here just as for panels; the key is HW rather than H/W, so
            // PanelType is empty.
            var plain = Sio("MAC", "0011223344AA", "HW", "216");
            Assert.Equal("00:11:22:33:44:AA", plain.MacAddress);
            Assert.Equal("", plain.PanelType);
            // An H/W value with no listed meaning, such as 180, passes through unchanged.
            Assert.Equal("180", Sio("H/W", "180").PanelType);
        }
    }
}
