using System.Drawing;

/// <summary>
/// A window's placement: its position, its size (empty when none has been kept) and its
/// maximum size (empty for no limit).
/// </summary>
public struct WindowMetrics
{
    /// <summary>
    /// Screen coordinates, so either part may be negative.
    /// </summary>
    public Point pt;
    /// <summary>
    /// A struct field, so "none kept" is Size.Empty, never null.
    /// </summary>
    public Size sz;
    public Size max;
}
