/*
 * Effective colour, variant, text style and description style that a menu parent exposes to its
 * children.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public interface IMenuParent
{
    Color EffectiveColor { get; }
    MenuVariant EffectiveVariant { get; }
    Style? EffectiveTextStyle { get; }
    Style? EffectiveDescriptionTextStyle { get; }
}
