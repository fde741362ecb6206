// Stands in for the Zeroconf package, which no registry here serves: DNS-SD browsing over
// multicast DNS, with the DNS package reading and writing the wire format.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DNS.Protocol;
using DNS.Protocol.ResourceRecords;

namespace Zeroconf
{
    public static class ZeroconfResolver
    {
        static readonly IPEndPoint MulticastEndPoint = new IPEndPoint(System.Net.IPAddress.Parse("224.0.0.251"), 5353);

        /// <summary>
        /// Asks once for the PTR records of protocol and returns one host per instance that
        /// answers within scanTime. A query whose socket fails is tried again, up to retries times.
        /// </summary>
        public static async Task<IReadOnlyList<IZeroconfHost>> ResolveAsync(string protocol, TimeSpan scanTime, int retries, int retryDelayMilliseconds)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return await BrowseAsync(protocol, scanTime);
                }
                catch (SocketException) when (attempt < retries)
                {
                    await Task.Delay(retryDelayMilliseconds);
                }
            }
        }

        static async Task<IReadOnlyList<IZeroconfHost>> BrowseAsync(string protocol, TimeSpan scanTime)
        {
            var hosts = new Dictionary<string, IZeroconfHost>();
            // This stub sends its query once, from a single socket on a port the system picks, and
            // lets routing choose the interface, whereas the Zeroconf package sends on each
            // network interface, or on the ones it is given.
            using (var client = new UdpClient(0))
            {
                var request = new Request();
                request.Questions.Add(new Question(new Domain(protocol.TrimEnd('.')), RecordType.PTR, RecordClass.IN));
                var query = request.ToArray();
                await client.SendAsync(query, query.Length, MulticastEndPoint);

                var deadline = DateTime.UtcNow + scanTime;
                for (var left = scanTime; left > TimeSpan.Zero; left = deadline - DateTime.UtcNow)
                {
                    var receive = client.ReceiveAsync();
                    if (await Task.WhenAny(receive, Task.Delay(left)) != receive)
                    {
                        break;
                    }
                    var reply = receive.Result;
                    ReadReply(Response.FromArray(reply.Buffer), reply.RemoteEndPoint.Address, protocol, hosts);
                }
            }
            return hosts.Values.ToList();
        }

        static void ReadReply(Response response, IPAddress source, string protocol, Dictionary<string, IZeroconfHost> hosts)
        {
            var records = response.AnswerRecords.Concat(response.AdditionalRecords).ToList();
            var serviceDomain = new Domain(protocol.TrimEnd('.'));
            foreach (var pointer in records.OfType<PointerResourceRecord>().Where(r => r.Name.Equals(serviceDomain)))
            {
                var instance = pointer.PointerDomainName;
                var srv = records.OfType<ServiceResourceRecord>().FirstOrDefault(r => r.Name.Equals(instance));
                var txt = records.OfType<TextResourceRecord>().FirstOrDefault(r => r.Name.Equals(instance));
                var address = records.OfType<IPAddressResourceRecord>()
                    .FirstOrDefault(r => srv != null && r.Name.Equals(srv.Target) && r.Type == RecordType.A);

                var properties = new Dictionary<string, string>();
                foreach (var text in txt?.TextData ?? new List<CharacterString>())
                {
                    var pair = text.ToString().Split(new[] { '=' }, 2);
                    properties[pair[0]] = pair.Length > 1 ? pair[1] : "";
                }

                // The instance label is the PTR target less the service type that follows it.
                var name = instance.ToString();
                var suffix = "." + serviceDomain;
                hosts[name] = new ZeroconfHost
                {
                    DisplayName = name.EndsWith(suffix) ? name.Substring(0, name.Length - suffix.Length) : name,
                    IPAddress = (address?.IPAddress ?? source).ToString(),
                    Services = new Dictionary<string, IService>
                    {
                        [protocol] = new Service
                        {
                            Name = protocol,
                            Port = srv?.Port ?? 0,
                            Properties = new List<IReadOnlyDictionary<string, string>> { properties },
                        },
                    },
                };
            }
        }
    }
}
