/// <summary>
/// Abstract callback whose subclasses save and delete named int or string entries; public Dispose
/// calls the overridable Dispose(true), then suppresses finalization.
/// </summary>
public abstract class ConfigStoreCallback : System.IDisposable
{
    public abstract void SaveEntry(string field, int value);
    public abstract void SaveEntry(string field, string value);
    public abstract void DeleteEntry(string field);
    public abstract bool RegistryWrite(bool registryFlag);

    void Destroy()
    {
    }
    public ConfigStoreCallback()
    {
    }
    /// <summary>
    /// The base version releases nothing, so subclasses override it to free their own resources.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }
    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
