/*
 * Support types for the protocol readers. StreamRead wraps a stream for reading and counts the
 * bytes taken from it, Key pairs a field number with its wire type, and KeyValue pairs a Key with
 * raw value bytes.
 */
using System;
using System.IO;
namespace SilentOrbit.ProtocolBuffers {
	public class StreamRead : Stream
	{
		Stream stream;

		public StreamRead(Stream baseStream)
		{
			stream = baseStream;
		}

		/// <summary>
		/// Counts the bytes taken from the base stream and also serves as Position, so
		/// length-delimited reading works on streams that cannot seek.
		/// </summary>
		public int BytesRead { get; private set; }

		#region implemented abstract members of Stream

		public override void Flush()
		{
			throw new NotImplementedException();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int r = stream.Read(buffer, offset, count);
			BytesRead += r;
			return r;
		}

		public override int ReadByte()
		{
			int r = stream.ReadByte();
			BytesRead++;
			return r;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotImplementedException();
		}

		public override void SetLength(long value)
		{
			throw new NotImplementedException();
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotImplementedException();
		}

		public override bool CanRead
		{
			get
			{
				return true;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return false;
			}
		}

		public override long Length
		{
			get
			{
				return stream.Length;
			}
		}

		/// <summary>
		/// Position starts at zero when the wrapper is created, not at the base stream's position,
		/// and cannot be set.
		/// </summary>
		public override long Position
		{
			get
			{
				return BytesRead;
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		#endregion
	}

}
namespace SilentOrbit.ProtocolBuffers
{
	/// <summary>
	/// Decoded field key: the field number plus the wire type that tells how its value is encoded.
	/// </summary>
	public class Key
	{
		public Key(uint field, Wire wireType)
		{
			Field = field;
			WireType = wireType;
		}

		public uint Field { get; set; }

		public Wire WireType { get; set; }

		public override string ToString()
		{
			return string.Format("[Key: {0}, {1}]", Field, WireType);
		}
	}

}
namespace SilentOrbit.ProtocolBuffers
{
	public class KeyValue
	{
		public KeyValue(Key key, byte[] value)
		{
			this.Key = key;
			this.Value = value;
		}

		public Key Key { get; set; }

		public Byte[] Value { get; set; }

		public override string ToString()
		{
			return string.Format("[KeyValue: {0}, {1}, {2} bytes]", Key.Field, Key.WireType, Value.Length);
		}
	}

}
