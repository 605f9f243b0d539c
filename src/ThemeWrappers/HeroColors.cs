using ALBELOR.NUI.Atoms;

namespace ALBELOR.NUI.ThemeWrappers;

/// <summary>
/// The theme colours that atoms start from.
/// </summary>
public static class HeroColors
{
    public const Color Default = Color.Default;
    public const Color Primary = Color.Primary;
}
