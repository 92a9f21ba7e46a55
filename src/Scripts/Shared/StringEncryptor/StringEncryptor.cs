/// <summary>
/// Wraps XOREncryptionDecryption with two fixed keys: EncryptStr and DecryptStr share one, and the
/// Control variants share another. Text must be decoded with the same pair that encoded it;
/// SaveHelper uses only the first pair.
/// </summary>
public class StringEncryptor
{
    public static string EncryptStr(string valueStr)
    {
        return XOREncryptionDecryption.Encode(valueStr,
            "XOR_KEY_PLACEHOLDER");
    }

    public static string DecryptStr(string valueStr)
    {
        return XOREncryptionDecryption.Decode(valueStr,
            "XOR_KEY_PLACEHOLDER");
    }

    public static string EncryptStrControl(string valueStr)
    {
        return XOREncryptionDecryption.Encode(valueStr,
            "XOR_CONTROL_KEY_PLACEHOLDER");
    }

    public static string DecryptStrControl(string valueStr)
    {
        return XOREncryptionDecryption.Decode(valueStr,
            "XOR_CONTROL_KEY_PLACEHOLDER");
    }
}
