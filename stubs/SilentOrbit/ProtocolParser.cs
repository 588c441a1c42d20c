// Stands in for the missing part of the SilentOrbit protobuf runtime: the wire-format reader/writer the Msg classes call.
using System.IO;
using System.Text;

namespace SilentOrbit.ProtocolBuffers
{
	public static class ProtocolParser
	{
		/// <summary>
		/// The caller has already read the key's first byte; the rest of the key varint follows in the stream.
		/// </summary>
		public static Key ReadKey(byte firstByte, Stream stream)
		{
			if (firstByte < 128)
				return new Key((uint)firstByte >> 3, (Wire)(firstByte & 7));
			return new Key((ReadUInt32(stream) << 4) | ((uint)firstByte >> 3 & 15), (Wire)(firstByte & 7));
		}

		public static void SkipKey(Stream stream, Key key)
		{
			switch (key.WireType)
			{
				case Wire.Varint:
					ReadUInt64(stream);
					return;
				case Wire.Fixed64:
					ReadBytes(stream, 8);
					return;
				case Wire.LengthDelimited:
					ReadBytes(stream, ReadUInt32(stream));
					return;
				case Wire.Fixed32:
					ReadBytes(stream, 4);
					return;
			}
			throw new IOException("Unknown wire type: " + key.WireType);
		}

		static byte[] ReadBytes(Stream stream, uint length)
		{
			byte[] buffer = new byte[length];
			for (int read = 0, r; read < buffer.Length; read += r)
			{
				r = stream.Read(buffer, read, buffer.Length - read);
				if (r <= 0)
					throw new EndOfStreamException();
			}
			return buffer;
		}

		public static string ReadString(Stream stream)
		{
			return Encoding.UTF8.GetString(ReadBytes(stream, ReadUInt32(stream)));
		}

		public static bool ReadBool(Stream stream)
		{
			return ReadUInt64(stream) != 0;
		}

		public static uint ReadUInt32(Stream stream)
		{
			return (uint)ReadUInt64(stream);
		}

		public static ulong ReadUInt64(Stream stream)
		{
			ulong value = 0;
			for (int shift = 0; ; shift += 7)
			{
				int b = stream.ReadByte();
				if (b < 0)
					throw new EndOfStreamException();
				value |= (ulong)(b & 127) << shift;
				if (b < 128)
					return value;
			}
		}

		public static void WriteBool(Stream stream, bool value)
		{
			stream.WriteByte(value ? (byte)1 : (byte)0);
		}

		public static void WriteUInt32(Stream stream, uint value)
		{
			WriteUInt64(stream, value);
		}

		public static void WriteUInt64(Stream stream, ulong value)
		{
			for (; value > 127; value >>= 7)
				stream.WriteByte((byte)(value | 128));
			stream.WriteByte((byte)value);
		}

		/// <summary>
		/// Varint byte count, then the bytes.
		/// </summary>
		public static void WriteBytes(Stream stream, byte[] bytes)
		{
			WriteUInt32(stream, (uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
