using ALBELOR.NUI.Atoms;
using ALBELOR.NUI.ThemeWrappers;

using System.Linq;

using ALBELOR.UI.React;

using static ALBELOR.CSS.DOM;

namespace ALBELOR.NUI.StyleWrappers;

/// <summary>
/// Groups one Style per size, each named from a common base so the CSS class names stay
/// predictable.
/// </summary>
public class Size4Styles
{
    public Size4Styles(string baseName)
    {
        // For a base name "btn" this yields the classes "btn-tiny", "btn-small", "btn-medium" and
        // "btn-large".
        Tiny = new() { CSSName = baseName + "-tiny" };
        Small = new() { CSSName = baseName + "-small" };
        Medium = new() { CSSName = baseName + "-medium" };
        Large = new() { CSSName = baseName + "-large" };
    }

    public Style Tiny { get; }

    public Style Small { get; }

    public Style Medium { get; }

    public Style Large { get; }


    /// <summary>
    /// A value outside the four named members matches no arm and throws a
    /// SwitchExpressionException.
    /// </summary>
    public Style this[Size4 size] => size switch
    {
        Size4.Tiny => Tiny,
        Size4.Small => Small,
        Size4.Medium => Medium,
        Size4.Large => Large,
    };

    /// <summary>
    /// Size3 has no Tiny, so the Tiny style is never reachable through this indexer.
    /// </summary>
    public Style this[Size3 size] => size switch
    {
        Size3.Small => Small,
        Size3.Medium => Medium,
        Size3.Large => Large,
    };

    /// <summary>
    /// Gets or creates all Styles for the wrapped style for each size.
    /// </summary>
    /// <param name="values">the values where each item of the style should have different values for.</param>
    /// <param name="getDeclaration">a function to get the specific declaration for a specific Size4Values</param>
    public CSS.Rule[] GetRules(Size4Values values, System.Func<string, CSS.Declaration> getDeclaration) =>
        GetRules((values, getDeclaration));

    /// <summary>
    /// Builds exactly four rules in the order Tiny, Small, Medium, Large; each rule gathers one
    /// declaration per tuple, taken from that tuple's value for the same size. An empty argument
    /// list still yields four rules, each with no declarations.
    /// </summary>
    public CSS.Rule[] GetRules(params (Size4Values values, System.Func<string, CSS.Declaration> getDeclaration)[] declarations) =>
    [
        // Tiny
        CSS.DOM.Def(Tiny, [.. declarations.Select(d => d.getDeclaration(d.values.Tiny))]),
        // small
        CSS.DOM.Def(Small, [.. declarations.Select(d => d.getDeclaration(d.values.Small))]),
        // medium
        CSS.DOM.Def(Medium, [.. declarations.Select(d => d.getDeclaration(d.values.Medium))]),
        // large
        CSS.DOM.Def(Large, [.. declarations.Select(d => d.getDeclaration(d.values.Large))]),
    ];

}
