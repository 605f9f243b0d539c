namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Layout orientation
/// </summary>
public enum Orientation
{
    /// <summary>
    /// Horizontal layout
    /// </summary>
    Horizontal,
    
    /// <summary>
    /// Vertical layout
    /// </summary>
    Vertical
}
