/// <summary>
/// Told when the run screen has closed.
/// </summary>
public abstract class RunFormCompletedCallback
{
    /// <summary>
    /// Takes no arguments, so an implementer must hold any state it needs.
    /// </summary>
    public abstract void Completed();
}
