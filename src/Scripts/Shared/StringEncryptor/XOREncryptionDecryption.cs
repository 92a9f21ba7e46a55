using System;
using System.Text;

public class XOREncryptionDecryption
{
    // XORs the text with the key repeated, as Base64.
    public static string Encode(string text, string key)
    {
        return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text), key));
    }

    public static string Decode(string text, string key)
    {
        return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(text), key));
    }

    private static byte[] Xor(byte[] data, string key)
    {
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);
        for (int i = 0; i < data.Length; i++)
        {
            data[i] ^= keyBytes[i % keyBytes.Length];
        }
        return data;
    }
}
