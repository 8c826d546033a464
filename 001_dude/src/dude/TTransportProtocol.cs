/*
 * Transport kinds passed to set_TransportType, with RS232 as 1 and TCPIP as 2, before each
 * connection attempt.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace dude
{
    [Guid("5C2F0F23-17FE-468B-9A51-66CA0DA1C2AB"), TypeIdentifier("dd2d4a60-d3fe-491b-b297-d8dc2429730e", "dude.TTransportProtocol")]
    public enum TTransportProtocol
    {
        ctc_RS232 = 1,
        ctc_TCPIP
    }
}
