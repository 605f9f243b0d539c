namespace ALBELOR.NUI;

/// <summary>
/// Named value sets for style permutations.
/// </summary>
public enum TailwindValues
{
    Colors
}
