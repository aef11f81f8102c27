using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

internal partial class Module1
{

    internal static CryptoStream CreateStorageStream(MemoryStream memoryStream, string password)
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
        CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptAlgorithm.CreateEncryptor(key, IV), CryptoStreamMode.Write);
        return cryptoStream;
    }
}
