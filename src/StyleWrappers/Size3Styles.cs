namespace ALBELOR.NUI.StyleWrappers;

using ALBELOR.NUI.Atoms;
using ALBELOR.CSS;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;
using System.Runtime.CompilerServices;


/// <summary>
/// Provides CSS style names for some size categories.
/// </summary>
public class Size3Styles
{
    /// <summary>
    /// Instantiate the current instance with derived CSS style names based on the provided base CSS class name.
    /// </summary>
    /// <param name="baseName">Base CSS class name for refining style names assigned to the subsets of the current instance.</param>
    public Size3Styles(string baseName)
    {
        // Suffixes the base class with the size name, e.g. "btn" gives "btn-small".
        Small = new() { CSSName = baseName + "-small" };
        Medium = new() { CSSName = baseName + "-medium" };
        Large = new() { CSSName = baseName + "-large" };
    }

    public Style Small { get; }
    public Style Medium { get; }
    public Style Large { get; }

    /// <summary>
    /// Throws for any Size3 value other than the three listed, so new members need a case here.
    /// </summary>
    public Style this[Size3 size] => size switch
    {
        Size3.Small => Small,
        Size3.Medium => Medium,
        Size3.Large => Large,
        _ => throw new SwitchExpressionException(size)
    };

    /// <summary>
    /// Single-declaration shortcut; a null customDef falls back to DOM.Def.
    /// </summary>
    public Rule[] GetRules(Size3Values values, Func<string, IRulePart> getDeclaration, Func<Style, IRulePart[], Rule> customDef = null) => GetRules(customDef, (values, getDeclaration));
    public Rule[] GetRules(params (Size3Values values, Func<string, IRulePart> getDeclaration)[] declarations) => GetRules(null, declarations);

    /// <summary>
    /// Always returns three rules in small, medium, large order; each rule gathers one declaration
    /// per tuple, taking that size's value, so an empty array gives rules with no declarations.
    /// </summary>
    public Rule[] GetRules(Func<Style, IRulePart[], Rule> customDef, params (Size3Values values, Func<string, IRulePart> getDeclaration)[] declarations) =>
    [
        (customDef ?? CSS.DOM.Def)(Small, [.. declarations.Select(d => d.getDeclaration(d.values.Small))]),
        (customDef ?? CSS.DOM.Def)(Medium, [.. declarations.Select(d => d.getDeclaration(d.values.Medium))]),
        (customDef ?? CSS.DOM.Def)(Large, [.. declarations.Select(d => d.getDeclaration(d.values.Large))]),
    ];
}
