// Stands in for the Zeroconf package, which no registry here serves: the host and service types
// that ZeroconfResolver returns, with only the members CydaRio reads.
using System.Collections.Generic;

namespace Zeroconf
{
    public interface IZeroconfHost
    {
        string DisplayName { get; }
        string IPAddress { get; }
        IReadOnlyDictionary<string, IService> Services { get; }
    }

    public interface IService
    {
        string Name { get; }
        int Port { get; }
        IReadOnlyList<IReadOnlyDictionary<string, string>> Properties { get; }
    }

    public class ZeroconfHost : IZeroconfHost
    {
        public string DisplayName { get; set; }
        public string IPAddress { get; set; }
        public IReadOnlyDictionary<string, IService> Services { get; set; }
    }

    public class Service : IService
    {
        public string Name { get; set; }
        public int Port { get; set; }
        public IReadOnlyList<IReadOnlyDictionary<string, string>> Properties { get; set; }
    }
}
