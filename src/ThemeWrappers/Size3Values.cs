namespace ALBELOR.NUI.ThemeWrappers;

/// <summary>
///     Tailwind values for small, medium, and large.
/// </summary>
public record Size3Values(string Small, string Medium, string Large);
