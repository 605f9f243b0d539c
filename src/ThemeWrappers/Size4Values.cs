namespace ALBELOR.NUI.ThemeWrappers;

/// <summary>
///     Tailwind values for extra small, small, medium, and large.
/// </summary>
public record Size4Values(string Tiny, string Small, string Medium, string Large);
