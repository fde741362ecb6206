#!/usr/bin/env python3
"""Stands in for the panels and subcontrollers on a LAN: answers multicast DNS PTR questions on
UDP 5353 for the devices listed in devices.json. Each listed device of the asked service gets one
reply to the asker's address and port, with PTR, SRV, TXT and A records and compressed names."""
import json, socket, struct, sys

PTR, A, TXT, SRV, ANY, IN = 12, 1, 16, 33, 255, 1


def read_name(data, offset):
    labels = []
    while data[offset]:
        if data[offset] >= 0xC0:
            labels.append(read_name(data, struct.unpack_from('!H', data, offset)[0] & 0x3FFF)[0])
            return '.'.join(labels), offset + 2
        labels.append(data[offset + 1:offset + 1 + data[offset]].decode())
        offset += 1 + data[offset]
    return '.'.join(labels), offset + 1


def write_name(msg, name, seen):
    labels = name.rstrip('.').split('.')
    for i in range(len(labels)):
        suffix = '.'.join(labels[i:]).lower()
        if suffix in seen:
            msg += struct.pack('!H', 0xC000 | seen[suffix])
            return
        seen[suffix] = len(msg)
        label = labels[i].encode()
        msg += bytes([len(label)]) + label
    msg += b'\0'


def write_record(msg, name, rtype, seen, rdata):
    write_name(msg, name, seen)
    msg += struct.pack('!HHIH', rtype, IN, 120, 0)
    start = len(msg)
    rdata(msg)
    struct.pack_into('!H', msg, start - 2, len(msg) - start)


def reply(query_id, question, service, device):
    instance = device['name'] + '.' + service
    target = device['name'] + '.local.'
    msg, seen = bytearray(struct.pack('!HHHHHH', query_id, 0x8400, 1, 1, 0, 3)), {}
    write_name(msg, question[0], seen)
    msg += struct.pack('!HH', question[1], IN)
    write_record(msg, service, PTR, seen, lambda m: write_name(m, instance, seen))

    def srv(m):
        m += struct.pack('!HHH', 0, 0, device['port'])
        write_name(m, target, seen)

    def txt(m):
        for key, value in device['txt'].items():
            entry = (key + '=' + value).encode()
            m += bytes([len(entry)]) + entry

    write_record(msg, instance, SRV, seen, srv)
    write_record(msg, instance, TXT, seen, txt)
    write_record(msg, target, A, seen, lambda m: m.extend(socket.inet_aton(device['address'])))
    return bytes(msg)


def main():
    with open(sys.argv[1]) as f:
        services = {name.lower(): devices for name, devices in json.load(f).items()}
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM, socket.IPPROTO_UDP)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.bind(('', 5353))
    sock.setsockopt(socket.IPPROTO_IP, socket.IP_ADD_MEMBERSHIP,
                    socket.inet_aton('224.0.0.251') + socket.inet_aton('0.0.0.0'))
    while True:
        data, asker = sock.recvfrom(9000)
        query_id, flags, count = struct.unpack_from('!HHH', data)
        if flags & 0x8000:
            continue  # a response, not a question
        offset = 12
        for _ in range(count):
            name, offset = read_name(data, offset)
            qtype, _ = struct.unpack_from('!HH', data, offset)
            offset += 4
            service = name.rstrip('.').lower() + '.'
            if qtype in (PTR, ANY):
                for device in services.get(service, []):
                    sock.sendto(reply(query_id, (name, qtype), service, device), asker)


if __name__ == '__main__':
    main()
