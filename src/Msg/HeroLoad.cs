/*
 * Converts five message classes to and from the protocol buffers wire format through the
 * ProtocolParser helpers. Each class keeps a public has flag beside each field, which the readers
 * set when that field arrives. Every class has readers for a whole stream, a byte array or a
 * length-prefixed slice, plus a writer and a byte-array wrapper around it. All readers funnel into
 * one of two loops that switch on a single tag byte, fill the matching property, and pass
 * unrecognised tags to ReadKey and SkipKey. HeroLoadResult and CleanHeroLoadPrize nest ItemList
 * messages, reading them with ItemList.DeserializeLengthDelimited and writing them as a length
 * prefix followed by the bytes from ItemList.Serialize.
 */
#region Designer generated code

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;


#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Msg {

	/// <summary>
	/// Eleven-field message: one string under field 1 and ten unsigned varint fields under field
	/// numbers 2 to 11, read and written by the static methods below.
	/// </summary>
	public class HeroLoad 
	{
		public HeroLoad() {}
		

        /// <summary>
        /// Field number 1; combined with wire type 2 (length-delimited) it gives the tag byte 10 =
        /// (1 &lt;&lt; 3) | 2 that the readers switch on and Serialize writes.
        /// </summary>
        public const int _IdFieldID = 1;
		/// <summary>
		/// Set to true by the readers when tag 10 is seen and never cleared by them; Serialize
		/// ignores it and writes _Id whenever it is non-null.
		/// </summary>
		public bool has_Id;
        public string _Id { get; set; }
	
        /// <summary>
        /// Field 2 with wire type 0 (varint) gives tag byte 16 = (2 &lt;&lt; 3) | 0; each following
        /// uint field steps the tag by 8.
        /// </summary>
        public const int PlayerIdFieldID = 2;
		/// <summary>
		/// Serialize writes PlayerId whether or not this flag is set, so a value of 0 still goes
		/// out on the wire.
		/// </summary>
		public bool hasPlayerId;
        public uint PlayerId { get; set; }
	
        public const int SidFieldID = 3;
		public bool hasSid;
        public uint Sid { get; set; }
	
        public const int MaxFloorFieldID = 4;
		public bool hasMaxFloor;
        public uint MaxFloor { get; set; }
	
        public const int CurFloorFieldID = 5;
		public bool hasCurFloor;
        public uint CurFloor { get; set; }
	
        public const int MaxTimeFieldID = 6;
		public bool hasMaxTime;
        public uint MaxTime { get; set; }
	
        public const int CleanTimeFieldID = 7;
		public bool hasCleanTime;
        public uint CleanTime { get; set; }
	
        public const int CleanStartFieldID = 8;
		public bool hasCleanStart;
        public uint CleanStart { get; set; }
	
        public const int CleanOverFieldID = 9;
		public bool hasCleanOver;
        public uint CleanOver { get; set; }
	
        public const int StateFieldID = 10;
		public bool hasState;
        public uint State { get; set; }
	
        public const int ResetFieldID = 11;
		public bool hasReset;
        /// <summary>
        /// Field 11 gives tag 88 = (11 &lt;&lt; 3) | 0, still below 128, so every tag of this
        /// message fits in one byte and can be matched as a single byte.
        /// </summary>
        public uint Reset { get; set; }

        /// <summary>
        /// Reads until the stream reports its end, so the stream must contain exactly this one
        /// message and nothing after it.
        /// </summary>
        public static HeroLoad Deserialize(Stream stream)
        {
            var instance = new HeroLoad();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Expects a varint byte count before the message body, the form used when this message is
        /// embedded in another stream.
        /// </summary>
        public static HeroLoad DeserializeLengthDelimited(Stream stream)
        {
            var instance = new HeroLoad();
			DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        /// <summary>
        /// Takes the bare message bytes with no length prefix, the same form SerializeToBytes
        /// produces.
        /// </summary>
        public static HeroLoad Deserialize(byte[] buffer)
        {
            var instance = new HeroLoad();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Merges into an existing instance: fields absent from the buffer keep their current
        /// values and has flags.
        /// </summary>
        public static HeroLoad Deserialize(byte[] buffer, HeroLoad instance)
        {
            using (var ms = new MemoryStream(buffer)) Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Core reader shared by the Stream and byte-array overloads; it returns the same instance
        /// it was given.
        /// </summary>
        public static HeroLoad Deserialize(Stream stream, HeroLoad instance)
        {
            int num;
            // ReadByte returns -1 only at end of stream, which is the sole normal exit; ending
            // inside a value is left to the ProtocolParser read call.
            while ((num = stream.ReadByte()) != -1)
            {
                // Each case compares one whole tag byte, so a known field number arriving with a
                // different wire type falls into default; byte 17, field 2 with wire type 1, is
                // skipped rather than read as PlayerId.
                switch (num)
                {
						case 10:
                        // A second occurrence of tag 10 overwrites the earlier string, so the last
                        // value in the stream wins; the same holds for every scalar case below.
                        instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
						case 16:
                        // Varint example: bytes 0xAC 0x02 after tag 16 decode as 0x2C + (0x02 <<
                        // 7) = 44 + 256 = 300.
                        instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
						case 24:
                        instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
						case 32:
                        instance.MaxFloor = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxFloor = true;
                        continue;
						case 40:
                        instance.CurFloor = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCurFloor = true;
                        continue;
						case 48:
                        instance.MaxTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxTime = true;
                        continue;
						case 56:
                        instance.CleanTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCleanTime = true;
                        continue;
						case 64:
                        instance.CleanStart = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCleanStart = true;
                        continue;
						case 72:
                        instance.CleanOver = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCleanOver = true;
                        continue;
						case 80:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
						case 88:
                        instance.Reset = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasReset = true;
                        continue;
                  // Unrecognised tags come from fields this class does not define, from other wire
                  // types, or from keys longer than one byte.
                  default:
                        // Hands ReadKey the byte already consumed together with the stream, so it
                        // can decode the complete key including its field number and wire type.
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        // Field number 0 is never valid in protocol buffers, so seeing it means
                        // the reader has lost its place in the data and continuing would misread
                        // everything after it.
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        // Moves the stream past the unknown field's value according to its wire
                        // type, so later known fields are still read.
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

			
            // An empty stream reaches here at once and returns the instance with every has flag
            // still false.
            return instance;
        }



        /// <summary>
        /// Reads a message that is preceded by its byte count, stopping at that count instead of at
        /// end of stream, so several messages can follow one another in one stream.
        /// </summary>
        public static HeroLoad DeserializeLengthDelimited(Stream stream, HeroLoad instance)
        {
            // Example: if the prefix decodes to 5 and Position is 10 afterwards, limit is 15 and
            // the loop reads bytes 10 to 14. The stream must let Position be read, which .NET
            // streams that cannot seek do not allow.
            long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            // A length of 0 skips the loop entirely and leaves the instance unchanged.
            while (stream.Position < limit)
            {
                int num=stream.ReadByte();
				// Unlike the unbounded reader, running out of data before the limit counts as an
				// error, because the prefix promised more bytes.
				if (num == -1)
					throw new global::System.IO.EndOfStreamException();

                switch (num)
				{
						case 10:
                        instance._Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.has_Id = true;
                        continue;
						case 16:
                        instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
						case 24:
                        instance.Sid = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSid = true;
                        continue;
						case 32:
                        instance.MaxFloor = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxFloor = true;
                        continue;
						case 40:
                        instance.CurFloor = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCurFloor = true;
                        continue;
						case 48:
                        instance.MaxTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasMaxTime = true;
                        continue;
						case 56:
                        instance.CleanTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCleanTime = true;
                        continue;
						case 64:
                        instance.CleanStart = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCleanStart = true;
                        continue;
						case 72:
                        instance.CleanOver = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasCleanOver = true;
                        continue;
						case 80:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasState = true;
                        continue;
						case 88:
                        instance.Reset = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasReset = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        

			// A value that straddles the limit leaves Position beyond it; with limit 15, a varint
			// that ends at 17 makes the loop stop and this check throw.
			if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");

            return instance;
        }

		
        /// <summary>
        /// Writes tags in ascending field order with no length prefix, so the output suits
        /// Deserialize(byte[]) or Deserialize(Stream) but not DeserializeLengthDelimited unless a
        /// caller writes the prefix.
        /// </summary>
        public static void Serialize(Stream stream, HeroLoad instance)
		{
            // Only a null _Id is left out; an empty string passes this check and is written as tag
            // 10 with zero bytes of text.
            if (instance._Id != null)
            {
                stream.WriteByte((byte)10);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance._Id));
            }
            // The ten uint fields are written unconditionally, each as a tag byte followed by a
            // varint; a value of 0 costs two bytes, 0x10 0x00 here.
            stream.WriteByte((byte)16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.PlayerId);
			stream.WriteByte((byte)24);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Sid);
			stream.WriteByte((byte)32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.MaxFloor);
			stream.WriteByte((byte)40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.CurFloor);
			stream.WriteByte((byte)48);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.MaxTime);
			stream.WriteByte((byte)56);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.CleanTime);
			stream.WriteByte((byte)64);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.CleanStart);
			stream.WriteByte((byte)72);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.CleanOver);
			stream.WriteByte((byte)80);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.State);
			stream.WriteByte((byte)88);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Reset);
		}

        /// <summary>
        /// ToArray copies only the bytes written, so the returned array holds exactly one
        /// unprefixed message.
        /// </summary>
        public static byte[] SerializeToBytes(HeroLoad instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }


	}
	

	/// <summary>
	/// Two-field message with unsigned varints Id (field 1) and Result (field 2).
	/// </summary>
	public class StartHeroLoad 
	{
		public StartHeroLoad() {}

        /// <summary>
        /// Field 1 with varint wire type gives tag byte 8 = (1 &lt;&lt; 3) | 0, the case label used
        /// in both readers.
        /// </summary>
        public const int IdFieldID = 1;
		public bool hasId;
        public uint Id { get; set; }
	
        /// <summary>
        /// Field 2 gives tag 16; note that HeroLoad uses the same byte 16 for its PlayerId, so the
        /// bytes alone do not say which message they belong to.
        /// </summary>
        public const int ResultFieldID = 2;
		public bool hasResult;
        public uint Result { get; set; }

        public static StartHeroLoad Deserialize(Stream stream)
        {
            var instance = new StartHeroLoad();
            // Consumes the stream to its end, so a caller with further data after this message
            // should use DeserializeLengthDelimited instead.
            Deserialize(stream, instance);
            return instance;
        }
        public static StartHeroLoad DeserializeLengthDelimited(Stream stream)
        {
            var instance = new StartHeroLoad();
			DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static StartHeroLoad Deserialize(byte[] buffer)
        {
            var instance = new StartHeroLoad();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static StartHeroLoad Deserialize(byte[] buffer, StartHeroLoad instance)
        {
            using (var ms = new MemoryStream(buffer)) Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Same loop as HeroLoad's reader with only tags 8 and 16 recognised; anything else is
        /// skipped, and field 0 throws.
        /// </summary>
        public static StartHeroLoad Deserialize(Stream stream, StartHeroLoad instance)
        {
            int num;
            while ((num = stream.ReadByte()) != -1)
            {
                switch (num)
                {
						case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        // Repeated tag 8 entries overwrite Id, so the last one in the stream wins.
                        continue;
						case 16:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

			
            return instance;
        }



        public static StartHeroLoad DeserializeLengthDelimited(Stream stream, StartHeroLoad instance)
        {
            // The byte count is read before any field, so the stream has to be positioned at the
            // prefix when this is called.
            long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int num=stream.ReadByte();
				if (num == -1)
					throw new global::System.IO.EndOfStreamException();

                switch (num)
				{
						case 8:
                        instance.Id = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasId = true;
                        continue;
						case 16:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        

			// Reached when the final field ran past the promised byte count; the data before it
			// has already been stored in the instance.
			if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");

            return instance;
        }

		
        /// <summary>
        /// Output is at least four bytes: for Id = 1 and Result = 0 it is 08 01 10 00, regardless
        /// of hasId and hasResult.
        /// </summary>
        public static void Serialize(Stream stream, StartHeroLoad instance)
		{
            stream.WriteByte((byte)8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Id);
			stream.WriteByte((byte)16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Result);
		}

        /// <summary>
        /// Suitable input for Deserialize(byte[]) on the receiving side, since no length prefix is
        /// added.
        /// </summary>
        public static byte[] SerializeToBytes(StartHeroLoad instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }


	}
	

	/// <summary>
	/// Message with an unsigned Result (field 1) and a repeated list of ItemList entries (field 2).
	/// </summary>
	public class HeroLoadResult 
	{
		public HeroLoadResult() {}

        public const int ResultFieldID = 1;
		public bool hasResult;
        public uint Result { get; set; }
	
        /// <summary>
        /// Field 2 with wire type 2 gives tag 18 = (2 &lt;&lt; 3) | 2; each element is its own
        /// tagged, length-prefixed entry.
        /// </summary>
        public const int ItemsFieldID = 2;
		public bool hasItems;
        /// <summary>
        /// Null on a new instance; both readers replace null with an empty list before reading, and
        /// Serialize treats null like an empty list.
        /// </summary>
        public List<ItemList> Items { get; set; }

        public static HeroLoadResult Deserialize(Stream stream)
        {
            var instance = new HeroLoadResult();
            Deserialize(stream, instance);
            return instance;
        }
        public static HeroLoadResult DeserializeLengthDelimited(Stream stream)
        {
            var instance = new HeroLoadResult();
			DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static HeroLoadResult Deserialize(byte[] buffer)
        {
            var instance = new HeroLoadResult();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static HeroLoadResult Deserialize(byte[] buffer, HeroLoadResult instance)
        {
            using (var ms = new MemoryStream(buffer)) Deserialize(ms, instance);
            return instance;
        }
        public static HeroLoadResult Deserialize(Stream stream, HeroLoadResult instance)
        {
            // Created before the loop so the tag 18 case can Add without a null check; after any
            // read Items is non-null even when hasItems stays false.
            if (instance.Items == null)
                instance.Items = new List<ItemList>();
            int num;
            while ((num = stream.ReadByte()) != -1)
            {
                switch (num)
                {
						case 8:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
						case 18:
                        // Each tag 18 appends one element, read by ItemList's own length-delimited
                        // reader, which consumes the prefix and the body, so items keep their
                        // order in the stream and are never replaced.
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

			
            return instance;
        }



        public static HeroLoadResult DeserializeLengthDelimited(Stream stream, HeroLoadResult instance)
        {
            // Also initialised in this reader, so both entry points leave Items usable.
            if (instance.Items == null)
                instance.Items = new List<ItemList>();
            long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int num=stream.ReadByte();
				if (num == -1)
					throw new global::System.IO.EndOfStreamException();

                switch (num)
				{
						case 8:
                        instance.Result = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasResult = true;
                        continue;
						case 18:
                        // A nested item whose length prefix extends past this message's limit
                        // makes the final Position check throw, even if the item itself was read
                        // without error.
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
                        instance.hasItems = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        

			if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");

            return instance;
        }

		
        /// <summary>
        /// Result is written first and always; items follow in list order, each as tag 18, a varint
        /// length, then its body.
        /// </summary>
        public static void Serialize(Stream stream, HeroLoadResult instance)
		{
            stream.WriteByte((byte)8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Result);
            // A null list and an empty list both produce no tag 18 entries, and a reader sees them
            // the same way: an empty Items list and hasItems false.
            if (instance.Items != null)
            {
                foreach (var i in instance.Items)
                {
                    stream.WriteByte((byte)18);
                    // Each item is written to a temporary stream first because its byte count has
                    // to be written before its body.
                    using (var msi = new global::System.IO.MemoryStream())
                    {
                        ItemList.Serialize(msi, i);
                        // The nested length becomes the varint prefix; an item of 300 bytes would
                        // be preceded by 0xAC 0x02.
                        uint length = (uint)msi.Length;
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                        // GetBuffer returns the stream's internal array, which is usually larger
                        // than the data, so the count limits the copy; with 3 bytes written into a
                        // 256-byte buffer, only those 3 are copied.
                        stream.Write(msi.GetBuffer(), 0, (int)length);
                    }
                }
            }
		}

        /// <summary>
        /// The array starts with tag 8 followed by the Result varint, then the item entries.
        /// </summary>
        public static byte[] SerializeToBytes(HeroLoadResult instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }


	}
	

	/// <summary>
	/// Message whose only content is a repeated list of ItemList entries under field 1.
	/// </summary>
	public class CleanHeroLoadPrize 
	{
		public CleanHeroLoadPrize() {}


        /// <summary>
        /// Field 1 with wire type 2 gives tag 10, the same byte HeroLoad uses for its string _Id;
        /// here it introduces an embedded ItemList.
        /// </summary>
        public const int ItemsFieldID = 1;
		public bool hasItems;
        public List<ItemList> Items { get; set; }

        public static CleanHeroLoadPrize Deserialize(Stream stream)
        {
            var instance = new CleanHeroLoadPrize();
            Deserialize(stream, instance);
            return instance;
        }
        public static CleanHeroLoadPrize DeserializeLengthDelimited(Stream stream)
        {
            var instance = new CleanHeroLoadPrize();
			DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static CleanHeroLoadPrize Deserialize(byte[] buffer)
        {
            var instance = new CleanHeroLoadPrize();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static CleanHeroLoadPrize Deserialize(byte[] buffer, CleanHeroLoadPrize instance)
        {
            using (var ms = new MemoryStream(buffer)) Deserialize(ms, instance);
            return instance;
        }
        public static CleanHeroLoadPrize Deserialize(Stream stream, CleanHeroLoadPrize instance)
        {
            // Ensures Add has a list to work with; a message with no items still returns a
            // non-null, empty Items.
            if (instance.Items == null)
				instance.Items = new List<ItemList>();
            int num;
            while ((num = stream.ReadByte()) != -1)
            {
                switch (num)
                {
						case 10:
                        // Entries accumulate; deserialising into an instance that already holds
                        // items appends to them rather than replacing them.
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
						instance.hasItems = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

			
            return instance;
        }



        public static CleanHeroLoadPrize DeserializeLengthDelimited(Stream stream, CleanHeroLoadPrize instance)
        {
			// Initialised before the length prefix is read, so even a zero-length message leaves
			// Items non-null.
			if (instance.Items == null)
				instance.Items = new List<ItemList>();
            long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int num=stream.ReadByte();
				if (num == -1)
					throw new global::System.IO.EndOfStreamException();

                switch (num)
				{
						case 10:
                        instance.Items.Add(ItemList.DeserializeLengthDelimited(stream));
						instance.hasItems = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        

			// Catches a nested ItemList or a skipped field that reached past the outer byte count.
			if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");

            return instance;
        }

		
        /// <summary>
        /// Writes nothing when Items is null or empty, so an empty byte array is a complete
        /// encoding of an empty prize.
        /// </summary>
        public static void Serialize(Stream stream, CleanHeroLoadPrize instance)
		{
            if (instance.Items != null)
            {
                foreach (var i in instance.Items)
                {
                    stream.WriteByte((byte)10);
                    using (var msi = new global::System.IO.MemoryStream())
                    {
                        ItemList.Serialize(msi, i);
                        uint length = (uint)msi.Length;
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                        // Copies exactly the nested message's bytes from the shared buffer;
                        // reading past length would append stale buffer contents to the stream.
                        stream.Write(msi.GetBuffer(), 0, (int)length);
                    }
                }
            }
		}

        /// <summary>
        /// When there are no items this returns a zero-length array, which Deserialize(byte[])
        /// turns back into an instance with an empty list.
        /// </summary>
        public static byte[] SerializeToBytes(CleanHeroLoadPrize instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }


	}
	

	/// <summary>
	/// Six-field message: a string Name under field 2 and unsigned varints under fields 1 and 3 to
	/// 6.
	/// </summary>
	public class PlayerBoss 
	{
		public PlayerBoss() {}

        public const int PlayerIdFieldID = 1;
		public bool hasPlayerId;
        public uint PlayerId { get; set; }
	
        /// <summary>
        /// Field 2 with wire type 2 gives tag 18, the one length-delimited field in this message.
        /// </summary>
        public const int NameFieldID = 2;
		public bool hasName;
        /// <summary>
        /// Null until a reader sees tag 18; Serialize leaves the field out while it is null.
        /// </summary>
        public string Name { get; set; }
	
        public const int HeadFieldID = 3;
		public bool hasHead;
        public uint Head { get; set; }
	
        public const int LvFieldID = 4;
		public bool hasLv;
        public uint Lv { get; set; }
	
        public const int DamageFieldID = 5;
		public bool hasDamage;
        public uint Damage { get; set; }
	
        public const int SlotFieldID = 6;
		public bool hasSlot;
        public uint Slot { get; set; }

        public static PlayerBoss Deserialize(Stream stream)
        {
            var instance = new PlayerBoss();
            Deserialize(stream, instance);
            return instance;
        }
        public static PlayerBoss DeserializeLengthDelimited(Stream stream)
        {
            var instance = new PlayerBoss();
			DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static PlayerBoss Deserialize(byte[] buffer)
        {
            var instance = new PlayerBoss();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static PlayerBoss Deserialize(byte[] buffer, PlayerBoss instance)
        {
            using (var ms = new MemoryStream(buffer)) Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Same loop as the other readers, with tags 8, 18, 24, 32, 40 and 48 recognised and
        /// everything else skipped.
        /// </summary>
        public static PlayerBoss Deserialize(Stream stream, PlayerBoss instance)
        {
            int num;
            while ((num = stream.ReadByte()) != -1)
            {
                switch (num)
                {
						case 8:
                        instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
						case 18:
                        // The string is read with its own length prefix; a later tag 18 replaces
                        // it.
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
						case 24:
                        instance.Head = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;
						case 32:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
						case 40:
                        instance.Damage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasDamage = true;
                        continue;
						case 48:
                        instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

			
            return instance;
        }



        /// <summary>
        /// Bounded variant for a PlayerBoss embedded in a larger stream; the limit keeps the loop
        /// from reading the next message's bytes.
        /// </summary>
        public static PlayerBoss DeserializeLengthDelimited(Stream stream, PlayerBoss instance)
        {
            long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int num=stream.ReadByte();
				if (num == -1)
					throw new global::System.IO.EndOfStreamException();

                switch (num)
				{
						case 8:
                        instance.PlayerId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasPlayerId = true;
                        continue;
						case 18:
                        instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasName = true;
                        continue;
						case 24:
                        instance.Head = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasHead = true;
                        continue;
						case 32:
                        instance.Lv = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasLv = true;
                        continue;
						case 40:
                        instance.Damage = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasDamage = true;
                        continue;
						case 48:
                        instance.Slot = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        instance.hasSlot = true;
                        continue;
                  default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)num, stream);
                        if (key.Field == 0)
                            throw new global::System.IO.IOException("Invalid field id: 0, something went wrong in the stream");
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
        

			if (stream.Position != limit)
                throw new global::System.InvalidOperationException("Read past max limit");

            return instance;
        }

		
        /// <summary>
        /// Writes fields in ascending tag order: 8, then 18 if Name is set, then 24, 32, 40 and 48,
        /// with every uint field present even when 0.
        /// </summary>
        public static void Serialize(Stream stream, PlayerBoss instance)
		{
            stream.WriteByte((byte)8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.PlayerId);
            // Only null is skipped; an empty Name is written as tag 18 with a zero-length string.
            if (instance.Name != null)
            {
                stream.WriteByte((byte)18);
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
            }
            stream.WriteByte((byte)24);
            // Head, Lv, Damage and Slot each take a one-byte tag plus a one- to five-byte varint,
            // the full range of a uint.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Head);
			stream.WriteByte((byte)32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Lv);
			stream.WriteByte((byte)40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Damage);
			stream.WriteByte((byte)48);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)instance.Slot);
		}

        /// <summary>
        /// The result has no length prefix; a caller embedding it in another stream must add one
        /// for DeserializeLengthDelimited to read it back.
        /// </summary>
        public static byte[] SerializeToBytes(PlayerBoss instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }


	}
	
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
#endregion
