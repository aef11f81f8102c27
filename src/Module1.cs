using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

internal partial class Module1
{
    internal const uint MOUSEEVENTF_MOVE = 0x0001;
    internal const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
    internal const uint MOUSEEVENTF_LEFTUP = 0x0004;
    internal const uint KEYEVENTF_KEYUP = 0x0002;

    [DllImport("user32.dll")]
    internal static extern void mouse_event(uint dwFlags, int dx, int dy, uint dwData, UIntPtr dwExtraInfo);

    [DllImport("user32.dll")]
    internal static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

    /// <summary>
    /// The virtual key for a character in the low byte, and the shift state (1 Shift, 2 Ctrl, 4
    /// Alt) in the high byte; -1 when the keyboard has no key for it.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "VkKeyScanW")]
    internal static extern short VkKeyScan(char ch);

    internal const int WH_MOUSE_LL = 14;
    internal const uint MF_STRING = 0x0000;
    internal const uint MF_SEPARATOR = 0x0800;

    /// <summary>
    /// A hook procedure; for the low-level mouse hook lParam points to an MSLLHOOKSTRUCT.
    /// </summary>
    internal delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

    [StructLayout(LayoutKind.Sequential)]
    internal struct MSLLHOOKSTRUCT
    {
        public int x;
        public int y;
        public uint mouseData;
        public uint flags;
        public uint time;
        public UIntPtr dwExtraInfo;
    }

    /// <summary>
    /// The low-level mouse hook the editor holds while it follows the pointer, or zero.
    /// </summary>
    internal static IntPtr mouseHook;

    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SetWindowsHookExW")]
    internal static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool UnhookWindowsHookEx(IntPtr hhk);

    [DllImport("user32.dll")]
    internal static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetSystemMenu(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bRevert);

    [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "AppendMenuW")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool AppendMenu(IntPtr hMenu, uint uFlags, UIntPtr uIDNewItem, string lpNewItem);

    /// <summary>
    /// How many purchase reminders the run screen has shown in this session.
    /// </summary>
    internal static uint nh;

    internal static void Sleep(int milliseconds)
    {
        Thread.Sleep(milliseconds);
    }

    internal static void DisplayRestrictionPopup(IWin32Window owner, string title, string text)
    {
        MessageBox.Show(owner, text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// The picture of an icon file (or of any image file) for a button, or null when the path is
    /// empty or holds no picture.
    /// </summary>
    internal static Image LoadButtonIcon(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }
        try
        {
            if (path.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
            {
                using (Icon icon = new Icon(path))
                {
                    return icon.ToBitmap();
                }
            }
            return Image.FromFile(path);
        }
        catch (Exception)
        {
            return null;
        }
    }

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
        return new CryptoStream(memoryStream, cryptAlgorithm.CreateEncryptor(key, IV), CryptoStreamMode.Write);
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
