using Microsoft.Win32;

/// <summary>
/// Keeps the settings between runs as values under HKEY_CURRENT_USER\Software\AutoClick (Mono
/// keeps that key in the user's home folder).
/// </summary>
public class RegistryConfigStore : ConfigStoreCallback
{
    private const string KeyName = @"Software\AutoClick";

    /// <summary>
    /// Writing starts out enabled.
    /// </summary>
    private bool m_write = true;

    public override void SaveEntry(string field, int value)
    {
        // An int is stored as a DWORD, which ReadEntry(string, int) reads back.
        Save(field, value);
    }

    /// <summary>
    /// A null value is stored as an empty string.
    /// </summary>
    public override void SaveEntry(string field, string value)
    {
        Save(field, value ?? string.Empty);
    }

    public override void DeleteEntry(string field)
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName, true))
        {
            if (key != null)
            {
                // With false, a value that is not there is no error.
                key.DeleteValue(field, false);
            }
        }
    }

    /// <summary>
    /// Turns writing to the registry on or off and gives the previous setting. While it is off,
    /// SaveEntry stores nothing.
    /// </summary>
    public override bool RegistryWrite(bool registryFlag)
    {
        bool previous = m_write;
        m_write = registryFlag;
        return previous;
    }

    /// <summary>
    /// The stored value, or absent when there is none or it is not an integer.
    /// </summary>
    public int ReadEntry(string field, int absent)
    {
        object value = Read(field);
        // A value stored as a string gives absent, even if it holds digits.
        return value is int ? (int)value : absent;
    }

    public string ReadEntry(string field, string absent)
    {
        return Read(field) as string ?? absent;
    }

    /// <summary>
    /// Removes every stored setting.
    /// </summary>
    public void DeleteAll()
    {
        // With false, there is no error when the key was never created.
        Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
    }

    private void Save(string field, object value)
    {
        if (m_write)
        {
            // CreateSubKey opens the key or makes it the first time, so the first save needs no
            // setup.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue(field, value);
            }
        }
    }

    private static object Read(string field)
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
        {
            // A missing key and a missing value both give null, so both readers fall back to
            // absent.
            return key == null ? null : key.GetValue(field);
        }
    }
}
