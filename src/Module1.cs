using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

internal partial class Module1
{

    /// <summary>
    /// A stream that encrypts what is written to it into memoryStream, or null when the password
    /// is blank.
    /// </summary>
    internal static CryptoStream CreateStorageStream(MemoryStream memoryStream, string password)
    {
        return CreateCryptoStream(memoryStream, password, true);
    }

    /// <summary>
    /// The reverse of CreateStorageStream: a stream that decrypts memoryStream as it is read.
    /// </summary>
    internal static CryptoStream CreateRetrievalStream(MemoryStream memoryStream, string password)
    {
        return CreateCryptoStream(memoryStream, password, false);
    }

    private static CryptoStream CreateCryptoStream(MemoryStream memoryStream, string password, bool storing)
    {
        if (string.IsNullOrWhiteSpace(password))
        {
            return null;
        }
        string[] keyMaterial = new string[5];
        keyMaterial[0] = "KEY_MATERIAL_PART_1_PLACEHOLDER";
        keyMaterial[1] = "KEY_MATERIAL_PART_2_PLACEHOLDER";
        keyMaterial[2] = "KEY_MATERIAL_PART_3_PLACEHOLDER";
        keyMaterial[3] = "KEY_MATERIAL_PART_4_PLACEHOLDER";
        keyMaterial[4] = "KEY_MATERIAL_PART_5_PLACEHOLDER";
        DESCryptoServiceProvider cryptAlgorithm = new DESCryptoServiceProvider();
        if (!BlockSizeIsValid(cryptAlgorithm, 64u, 64u))
        {
            return null;
        }
        byte[] key = new byte[8];
        DeriveKey(keyMaterial, key, password);
        byte[] IV = new byte[8];
        DeriveIV(keyMaterial, IV, password);
        if (!storing)
        {
            return new CryptoStream(memoryStream, cryptAlgorithm.CreateDecryptor(key, IV), CryptoStreamMode.Read);
        }
        CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptAlgorithm.CreateEncryptor(key, IV), CryptoStreamMode.Write);
        return cryptoStream;
    }

    /// <summary>
    /// True when the algorithm's block size, in bits, lies within min..max.
    /// </summary>
    private static bool BlockSizeIsValid(SymmetricAlgorithm algorithm, uint min, uint max)
    {
        return algorithm.BlockSize >= min && algorithm.BlockSize <= max;
    }

    /// <summary>
    /// Fills key with the leading bytes of a SHA-256 hash of the key material followed by the
    /// password.
    /// </summary>
    private static void DeriveKey(string[] keyMaterial, byte[] key, string password)
    {
        FillFromHash(string.Concat(keyMaterial) + password, key);
    }

    /// <summary>
    /// Fills IV as DeriveKey fills the key, but with the password before the key material.
    /// </summary>
    private static void DeriveIV(string[] keyMaterial, byte[] IV, string password)
    {
        FillFromHash(password + string.Concat(keyMaterial), IV);
    }

    private static void FillFromHash(string text, byte[] target)
    {
        using (SHA256 sha = SHA256.Create())
        {
            System.Array.Copy(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text)), target, target.Length);
        }
    }
}
