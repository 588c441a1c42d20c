/// <summary>
/// Returns a copy of the input minus its final eight bytes.
/// </summary>
public class CDecryption
{
    public static byte[] Decryption(byte[] data)
    {
        byte[] temp = new byte[data.Length - 8];
        System.Buffer.BlockCopy(data, 0, temp, 0, temp.Length);
        return temp;
    }
}
