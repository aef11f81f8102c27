public abstract class ConfigStoreCallback : System.IDisposable
{
    public abstract void SaveEntry(string field, int value);
    public abstract void SaveEntry(string field, string value);
    public abstract void DeleteEntry(string field);
    /// <summary>
    /// U1 marshals these bools as a single byte instead of the default four-byte Win32 BOOL.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public abstract bool RegistryWrite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool registryFlag);

    void Destroy()
    {
    }
    public ConfigStoreCallback()
    {
    }
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
    }
    public void Dispose()
    {
        Dispose(true);
        // Cleanup has already run, so the finalizer is skipped.
        System.GC.SuppressFinalize(this);
    }
}
