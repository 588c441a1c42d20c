/*
 * Wraps a repeated list of Email messages stored under field 1 and converts it to and from
 * protocol buffer bytes. Each element is length-delimited: decoding hands it to
 * Email.DeserializeLengthDelimited and appends the result, and encoding serializes it into a
 * scratch stream so its length can be written first. The unbounded and length-prefixed readers
 * differ only in where they stop. Decoding adds to any list already on the instance.
 */
using SilentOrbit.ProtocolBuffers;
using System;
using System.Collections.Generic;
using System.IO;

namespace Msg
{
	public class EmailData 
	{
		public List<Email> Emails { get; set; }
		public EmailData()
		{
		}
		public static EmailData Deserialize(Stream stream)
		{
			EmailData instance = new EmailData();
			Deserialize(stream, instance);
			return instance;
		}
		public static EmailData DeserializeLengthDelimited(Stream stream)
		{
			EmailData instance = new EmailData();
			DeserializeLengthDelimited(stream,instance);
			return instance;
		}
		public static EmailData Deserialize(byte[] buffer)
		{
			EmailData instance = new EmailData();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		public static EmailData Deserialize(byte[] buffer, EmailData instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		/// <summary>
		/// Creates Emails if it is null; an existing list is appended to and not cleared.
		/// </summary>
		public static EmailData Deserialize(Stream stream, EmailData instance)
		{
			if(instance.Emails == null)
				instance.Emails = new List<Email>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
// Tag 10 is (1 << 3) | 2, and each occurrence holds one nested Email with its own length prefix.
case 10:
				instance.Emails.Add(Email.DeserializeLengthDelimited(stream));
				instance.hasEmails = true;
				continue;

					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}
		public static EmailData DeserializeLengthDelimited(Stream stream, EmailData instance)
		{
			// The list is ensured before the length prefix is read, so even a zero-length message
			// leaves Emails non-null.
			if(instance.Emails == null)
				instance.Emails = new List<Email>();
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new InvalidOperationException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
case 10:
				instance.Emails.Add(Email.DeserializeLengthDelimited(stream));
				instance.hasEmails = true;
				continue;
				default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new IOException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}

		public const int EmailsFieldID = 1;
		public bool hasEmails;

		/// <summary>
		/// A null or empty Emails writes zero bytes; decoding those zero bytes gives an empty list
		/// with hasEmails still false.
		/// </summary>
		public static void Serialize(Stream stream, EmailData instance)
		{
		if(instance.Emails != null) {
		foreach (var item in instance.Emails) {
		stream.WriteByte(10);
		// The element is encoded into a scratch stream first because its byte length must be
		// written before its bytes.
		using (var ms = new MemoryStream())
		{
		Email.Serialize(ms,item);
		uint length = (uint)ms.Length;
		ProtocolParser.WriteUInt32(stream, length);
		ms.WriteTo(stream);
		}
		}
		}
		}
		
		public static byte[] SerializeToBytes(EmailData instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

	}
}
