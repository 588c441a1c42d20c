/*
 * Reads and writes the payment-success message in protocol-buffer wire format; Deserialize loops
 * over tag bytes until the stream ends, and Serialize writes the bill number only when it is set.
 */
namespace Msg {
    /// <summary>
    /// Payment-success report with one optional string field, number 1: the bill number.
    /// </summary>
    public class PayOk {
        public bool hasBillno;

        public string Billno { get; set; }

        public static PayOk Deserialize(System.IO.Stream stream) {
            Msg.PayOk instance = new Msg.PayOk();
            Msg.PayOk.Deserialize(stream, instance);

            return instance;
        }

        public static Msg.PayOk Deserialize(System.IO.Stream stream, Msg.PayOk instance) {
            // Reads to the end of the stream with no length prefix, so the stream must hold this
            // message alone.
            while (true) {
                int num = stream.ReadByte();
                if (num == -1)
                    break;
                switch (num) {
                    // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
                    case 10:
                        instance.Billno = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        instance.hasBillno = true;
                        continue;
                    default:
                        // Any other byte starts a key that is read in full and skipped, so unknown
                        // fields do not stop the parse.
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) num, stream);
                        uint field = key.Field;
                        if (field == 0U)
                            throw new System.IO.IOException("Invalid field id: 0, something went wrong in the stream");

                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        public static void Serialize(System.IO.Stream stream, Msg.PayOk instance) {
            // hasBillno is not checked here; a null Billno writes nothing.
            if (instance.Billno != null) {
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Billno));
            }
        }
    }
}
