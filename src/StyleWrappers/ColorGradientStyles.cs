/*
 * Builds CSS class styles for a color gradient, one base style and ten shades, each named by
 * appending its shade number to the given base name. GetRules pairs every style with the matching
 * color string of a theme record and hands each pair to a caller-supplied factory, in the fixed
 * order Base, 50 up to 900. ColorStyles adds a foreground style whose rule comes last.
 */
using ALBELOR.CSS;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;
using System.Diagnostics.CodeAnalysis;

namespace ALBELOR.NUI.StyleWrappers;

public class ColorGradientStyles<T> where T : ThemeColorGradient
{
    public ColorGradientStyles(string baseName)
    {
        // For example, a base name of "btn" yields "btn" for Base and "btn-500" for _500.
        Base = new Style { CSSName = baseName };

        _50 = new Style { CSSName = baseName + "-50" };
        _100 = new Style { CSSName = baseName + "-100" };
        _200 = new Style { CSSName = baseName + "-200" };
        _300 = new Style { CSSName = baseName + "-300" };
        _400 = new Style { CSSName = baseName + "-400" };
        _500 = new Style { CSSName = baseName + "-500" };
        _600 = new Style { CSSName = baseName + "-600" };
        _700 = new Style { CSSName = baseName + "-700" };
        _800 = new Style { CSSName = baseName + "-800" };
        _900 = new Style { CSSName = baseName + "-900" };
    }

    public Style Base { get; }
    public Style _50 { get; }
    public Style _100 { get; }
    public Style _200 { get; }
    public Style _300 { get; }
    public Style _400 { get; }
    public Style _500 { get; }
    public Style _600 { get; }
    public Style _700 { get; }
    public Style _800 { get; }
    public Style _900 { get; }

    /// <summary>
    /// Runs as an iterator, so getRule is called only when the result is enumerated, once per
    /// style, giving eleven rules.
    /// </summary>
    public virtual IEnumerable<Rule> GetRules(T color, Func<Style, string, Rule> getRule)
    {
        yield return getRule(Base, color.Base);
        yield return getRule(_50, color._50);
        yield return getRule(_100, color._100);
        yield return getRule(_200, color._200);
        yield return getRule(_300, color._300);
        yield return getRule(_400, color._400);
        yield return getRule(_500, color._500);
        yield return getRule(_600, color._600);
        yield return getRule(_700, color._700);
        yield return getRule(_800, color._800);
        yield return getRule(_900, color._900);
    }

    /// <summary>
    /// A null wrapper converts to null; otherwise the wrapper stands for its Base style.
    /// </summary>
    [return: NotNullIfNotNull(nameof(styles))]
    public static implicit operator Style(ColorGradientStyles<T> styles) => styles?.Base;
}

public class ColorStyles : ColorGradientStyles<ThemeColor>
{
    public ColorStyles(string baseName)
        : base(baseName)
    {
        Foreground = new Style { CSSName = baseName + "-foreground" };
    }

    public Style Foreground { get; }
    /// <summary>
    /// Appending after the base sequence puts the foreground rule twelfth, after all the gradient
    /// rules.
    /// </summary>
    public override IEnumerable<Rule> GetRules(ThemeColor color, Func<Style, string, Rule> getRule) => base.GetRules(color, getRule).Append(getRule(Foreground, color.Foreground));
}
