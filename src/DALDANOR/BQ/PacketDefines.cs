/*
 * Sets byte limits for a packet and an I/O buffer, and the handler signature that receives a
 * packet id with its body as a stream.
 */
using System.IO;

namespace DALDANOR.BQ
{
    internal static class Constants
    {
        public const int DEF_MAX_PACKET_SIZE = 51200;
        public const int DEF_MAX_IO_BUF = 4096;
    }

    public delegate void PacketProc(int id, Stream body);
}
