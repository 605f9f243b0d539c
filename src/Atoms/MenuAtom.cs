/*
 * Builds a menu's virtual DOM: a base div holding optional top content, a list div of child nodes,
 * and optional bottom content. The menu acts as the parent of its children, which read its color,
 * variant and text styles through IMenuParent to work out their own effective values. Default
 * styles from GetStyles are merged slot by slot with CustomStyles before rendering. When there are
 * no child nodes, the top and bottom content are left out and the list shows EmptyContent or a
 * styled empty div instead.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class MenuAtom : Atom<MenuAtom>, IMenu, IAtom, IMenuParent, IHasColor, IHasMenuVariant, IHasTopContent, IHasBottomContent, IHasEmptyContent, IHasCustomStyles<MenuAtom.Styles>
{
    public IEnumerable<IMenuChild>? Children { get; set; }
    public Color Color { get; set; }
    /// <summary>
    /// Children get the menu's own Color directly here, because a menu has no parent to inherit a
    /// color from.
    /// </summary>
    Color IMenuParent.EffectiveColor => Color;
    /// <summary>
    /// Static, so a single value is shared by every menu, and children with no parent fall back to
    /// it as well.
    /// </summary>
    public static MenuVariant DefaultVariant { get; set; }
    public MenuVariant? Variant { get; set; }
    public MenuVariant EffectiveVariant => Variant ?? DefaultVariant;
    public VNode? TopContent { get; set; }
    public VNode? BottomContent { get; set; }
    public VNode? EmptyContent { get; set; }
    public Style? TextStyle { get; set; }
    public Style? EffectiveTextStyle => TextStyle;
    public Style? DescriptionTextStyle { get; set; }
    public Style? EffectiveDescriptionTextStyle => DescriptionTextStyle;
    public Styles? CustomStyles { get; set; }

    public MenuAtom(IEnumerable<IMenuChild>? children, Color color, MenuVariant? variant)
    {
        Children = children;
        Color = color;
        Variant = variant;
    }

    private Styles GetStyles() => new Styles
    {
        Base = ALBELOR.NUI.Styles.WFull & ALBELOR.NUI.Styles.Relative & ALBELOR.NUI.Styles.Flex & ALBELOR.NUI.Styles.FlexCol & ALBELOR.NUI.Styles.GapX1 & ALBELOR.NUI.Styles.GapY1 & ALBELOR.NUI.Styles.P1 & ALBELOR.NUI.Styles.OverflowClip,
        List = ALBELOR.NUI.Styles.WFull & ALBELOR.NUI.Styles.Flex & ALBELOR.NUI.Styles.FlexCol & ALBELOR.NUI.Styles.Gap0p5,
        EmptyContent = ALBELOR.NUI.Styles.H10 & ALBELOR.NUI.Styles.PX2 & ALBELOR.NUI.Styles.PY1p5 & ALBELOR.NUI.Styles.WFull & HeroStyles.ForegroundTextColor._400 & ALBELOR.NUI.Styles.TextStart,
    };

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style? Base { get; set; }
        public Style? List { get; set; }
        public Style? EmptyContent { get; set; }

        [return: NotNullIfNotNull(nameof(left))]
        [return: NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right)
        {
            // A null side returns the other one unchanged, so merging with a null CustomStyles
            // keeps the defaults object as it is.
            if (left == null)
                return right;

            if (right == null)
                return left;

            return new Styles
            {
                Base = left.Base & right.Base,
                List = left.List & right.List,
                EmptyContent = left.EmptyContent & right.EmptyContent,
            };
        }
    }

    protected override VNode GetNode()
    {
        // The defaults are on the left, so each slot becomes default & custom; for example, Base
        // is the layout style combined with CustomStyles.Base.
        var styles = GetStyles() & CustomStyles;

        // OfType drops null entries, and ToArray runs the Select at once, so every child has
        // Parent set to this menu before its Node is read.
        var childrenNodes = Children?
            .OfType<IMenuChild>()
            .Select(child =>
            {
                child.Parent = this;
                return child.Node;
            })
            .ToArray();

        // This is true only for a non-empty array, so both null Children and an empty sequence
        // take the empty branch below.
        var hasChildren = childrenNodes is { Length: > 0 };

        return DOM
            .Div(styles.Base,
                hasChildren ? TopContent : null,
                DOM
                    .Div(styles.List,
                        hasChildren ? DOM.Fragment(childrenNodes!) : EmptyContent ?? DOM.Div(styles.EmptyContent))
                    .WithAtomRole("list"),
                hasChildren ? BottomContent : null)
            .WithAtomRole("base");
    }
}
