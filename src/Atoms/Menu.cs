/*
 * Renders a menu as a base container holding a list of its children's nodes, or a single
 * empty-content row when there are none. Each child gets this menu as its parent just before its
 * node is read, which exposes the Effective members defined here through the parent interface.
 * CustomStyles are combined part by part with the built-in styles on every render.
 */
using ALBELOR.UI.React;
using DOM = ALBELOR.NUI.DOM;

namespace ALBELOR.NUI.Atoms;

public class Menu : Atom<Menu>, IMenu
{
    #region Implementation of IMenuParent

    public IEnumerable<IMenuChild>? Children { get; set; }

    #endregion
    #region Implementation of IHasColor

    public Color Color { get; set; }
    /// <inheritdoc cref="IHasParentColor{TParentColor, TChildQueryColor}.EffectiveColor"/>
    Color IMenuParent.EffectiveColor => Color;

    #endregion
    #region Implementation of IHasMenuVariant

    /// <summary>
    /// Static and shared by all menus whose Variant is null.
    /// </summary>
    public static MenuVariant DefaultVariant { get; set; } = MenuVariant.Default;

    public MenuVariant? Variant { get; set; }
    public MenuVariant EffectiveVariant => Variant ?? DefaultVariant;
    #endregion
    #region Implementation of IHasTextStyle

    public Style? TextStyle { get; set; }
    public Style? EffectiveTextStyle => TextStyle;

    #endregion
    #region Implementation of IHasDescriptionTextStyle

    public Style? DescriptionTextStyle { get; set; }
    public Style? EffectiveDescriptionTextStyle => DescriptionTextStyle;

    #endregion
    #region Implementation of IHasCustomStyles

    public Styles? CustomStyles { get; set; }

    #endregion

    private Styles GetStyles() => new()
    {
        Base = WFull & Relative & Flex & FlexCol & GapX1 & GapY1 & P1 & OverflowClip,
        List = WFull & Flex & FlexCol & Gap0p5,
        EmptyContent = H10 & PX2 & PY1p5 & WFull & HeroStyles.ForegroundTextColor._400 & TextStart
    };

    /// <summary>
    /// Rebuilds the whole node, and reassigns each child's parent, on every call.
    /// </summary>
    protected override VNode GetNode()
    {
        Styles styles = GetStyles() & CustomStyles;
        // OfType drops null entries. ToArray runs the query eagerly, so each child's Parent is
        // assigned once per render, immediately before its Node is read.
        VNode[]? children = Children?.OfType<IMenuChild>()
            .Select(child =>
            {
                child.Parent = this;
                return child.Node;
            })
            .ToArray();

        // A null or empty child list renders the EmptyContent div in place of any children.
        return T.Div(styles.Base, [
            T.Div(styles.List, [
                children is null || children.Length == 0
                    ? T.Div(styles.EmptyContent)
                    : T.Fragment(children)
            ]).WithAtomRole("list")
        ]).WithAtomRole("base");
    }

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style Base { get; set; } = default!;
        public Style List { get; set; } = default!;
        public Style EmptyContent { get; set; }

        /// <summary>
        /// Null on either side returns the other side unchanged; otherwise Base, List and
        /// EmptyContent are each combined with &amp;.
        /// </summary>
        [return: NotNullIfNotNull(nameof(left)), NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right) => left is null
            ? right
            : right is null
                ? left
                : new()
                {
                    Base = left.Base & right.Base,
                    List = left.List & right.List,
                    EmptyContent = left.EmptyContent & right.EmptyContent
                };
    }
}
