/*
 * Reads and writes a two-field message in the protocol buffers wire format, where both fields are
 * unsigned varints: Res is field 1 and Id is field 2. Every byte[] and Stream overload ends in one
 * of two Deserialize workers that take a stream and an instance. One reads to the end of the
 * stream and the other stops at a length prefix. Serialize writes both fields every time, so after
 * a round trip the reader has both has flags set, even if the sender left them false.
 */
using System;
using System.IO;

namespace Msg
{
	public class AnsFriendPk
	{
		/// <summary>
		/// Field numbers match the key bytes used below, where key = field &lt;&lt; 3 | wire type.
		/// Field 1 as a varint (type 0) gives key 8, and field 2 gives key 16.
		/// </summary>
		public const int ResFieldID = 1;
		/// <summary>
		/// Only deserialization sets these flags, when the field arrives; Serialize never reads
		/// them.
		/// </summary>
		public bool hasRes;
		public uint Res { get; set; }
		public const int IdFieldID = 2;
		public bool hasId;
		public uint Id { get; set; }

		public AnsFriendPk()
		{
		}

		#region Stream based serialization

		public static AnsFriendPk Deserialize(Stream stream)
		{
			var instance = new AnsFriendPk();
			Deserialize(stream, instance);
			return instance;
		}

		public static AnsFriendPk DeserializeLengthDelimited(Stream stream)
		{
			var instance = new AnsFriendPk();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		#endregion

		#region byte[] based serialization

		public static AnsFriendPk Deserialize(byte[] buffer)
		{
			var instance = new AnsFriendPk();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Fills the caller's instance without clearing it, so fields absent from the buffer keep
		/// their earlier values and has flags.
		/// </summary>
		public static AnsFriendPk Deserialize(byte[] buffer, AnsFriendPk instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		#endregion

		/// <summary>
		/// Consumes every byte up to the end of the stream, so the stream must hold exactly one
		/// message. A repeated field overwrites the earlier value. Example: bytes 08 01 10 AC 02
		/// give Res 1 and Id 300.
		/// </summary>
		public static AnsFriendPk Deserialize(Stream stream, AnsFriendPk instance)
		{
            while (true) {
                int num = stream.ReadByte();
                if (num == -1) {
                    break;
                }
                // Any other first byte starts the key of an unknown field. ReadKey finishes
                // decoding that key and SkipKey discards its payload, so later fields still line
                // up.
                if (num != 8) {
                    if (num != 16) {
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                        uint field = key.Field;
                        if (field == 0) {
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        }
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                    }
                    instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    continue;
                }
                instance.Res = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasRes = true;
                continue;
            }
            return instance;
        }


        public static AnsFriendPk DeserializeLengthDelimited(Stream stream, AnsFriendPk instance)
        {
            // The message starts with its byte length, which is turned into an absolute end
            // position. For example, a prefix of 5 read with Position then at 1 stops parsing at
            // 6. The stream must report Position.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int num = stream.ReadByte();
           
                if (num == -1)
                {
                    throw new global::System.IO.EndOfStreamException();
                }
                if (num != 8)
                {
                    if (num != 16)
                    {
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        uint field = key.Field;
                        if (field == 0)
                        {
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        }
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                    }
                    instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                    instance.hasId = true;
                    continue;
                }
                instance.Res = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                instance.hasRes = true;
                continue;
            }
            // Position past the limit means a field's payload ran across the length boundary.
            if (stream.Position != limit)
            {
                throw new global::System.InvalidOperationException("Read past max limit");
            }
            return instance;
        }

		
        /// <summary>
        /// Zero values are still written, and has flags play no part.
        /// </summary>
        public static void Serialize(Stream stream, AnsFriendPk instance)
		{
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Res);
            stream.WriteByte(16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Id);
		}

		public static byte[] SerializeToBytes(AnsFriendPk instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
}
