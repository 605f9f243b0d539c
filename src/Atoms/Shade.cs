namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Shade/tone variants for visual hierarchy
/// </summary>
public enum Shade
{
    /// <summary>
    /// Base shade (original color)
    /// </summary>
    Base,
    
    /// <summary>
    /// Light shade (slightly lighter)
    /// </summary>
    Light,
    
    /// <summary>
    /// Lighter shade (most light)
    /// </summary>
    Lighter,
    
    /// <summary>
    /// Dark shade (slightly darker)
    /// </summary>
    Dark,
    
    /// <summary>
    /// Darker shade (most dark)
    /// </summary>
    Darker
}
