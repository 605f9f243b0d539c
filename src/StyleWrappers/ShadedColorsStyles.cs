using ALBELOR.CSS;
using ALBELOR.NUI.Atoms;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;
using System.Runtime.CompilerServices;



namespace ALBELOR.NUI.StyleWrappers;

/// <summary>
/// Provides CSS style names for some colors.
/// </summary>
public class ShadedColorsStyles
{
    /// <summary>
    /// Instantiate the current instance with derived CSS style names based on the provided base CSS class name.
    /// </summary>
    /// <param name="baseName">Base CSS class name for refining the style names assigned to the subsets of the current instance.</param>
    public ShadedColorsStyles(string baseName)
    {
        // Each colour name becomes a suffix, so "btn" yields "btn-primary", whose shades are then
        // "btn-primary-50" and so on.
        Default = new(baseName + "-default");
        Primary = new(baseName + "-primary");
        Secondary = new(baseName + "-secondary");
        Success = new(baseName + "-success");
        Attention = new(baseName + "-attention");
        Danger = new(baseName + "-danger");
    }

    public ColorStyles Default { get; }
    public ColorStyles Primary { get; }
    public ColorStyles Secondary { get; }
    public ColorStyles Success { get; }
    public ColorStyles Attention { get; }
    public ColorStyles Danger { get; }

    /// <summary>
    /// Any value outside the six named colours throws, so new enum members need a case here.
    /// </summary>
    public ColorStyles this[Color color] => color switch
    {
        Color.Default => Default,
        Color.Primary => Primary,
        Color.Secondary => Secondary,
        Color.Success => Success,
        Color.Attention => Attention,
        Color.Danger => Danger,
        _ => throw new SwitchExpressionException(color)
    };

    /// <summary>
    /// Materialises all six colours in this fixed order into one array of seventy-two rules, twelve
    /// per colour; getRule is called eagerly here.
    /// </summary>
    public Rule[] GetRules(HeroTheme theme, Func<Style, string, Rule> getRule) => [.. Default.GetRules(theme.Default, getRule).Concat(Primary.GetRules(theme.Primary, getRule)).Concat(Secondary.GetRules(theme.Secondary, getRule)).Concat(Success.GetRules(theme.Success, getRule)).Concat(Attention.GetRules(theme.Attention, getRule)).Concat(Danger.GetRules(theme.Danger, getRule))];
}
