/*
 * Renders a labelled group of menu children: a heading from Label, then a group div holding the
 * children's nodes and an optional divider after them. A section is both a child of a menu,
 * receiving Parent, and a parent of its own children. It passes the variant through unchanged and
 * combines its own color and text styles with the inherited ones, so nested items resolve their
 * values through the section up to the menu.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class MenuSectionAtom : Atom<MenuSectionAtom>, IMenuSection, IAtom, IMenuParent, IMenuChild, IHasLabel, IHasOverrideColor, IHasDivider, IHasCustomStyles<MenuSectionAtom.Styles>
{
    public string? Label { get; set; }
    public IEnumerable<IMenuChild>? Children { get; set; }
    public Color? Color { get; set; }
    /// <summary>
    /// The section's own Color wins, then the parent's effective color, then Default; the section's
    /// children read this value as their parent color.
    /// </summary>
    public Color EffectiveColor => Color ?? Parent?.EffectiveColor ?? Atoms.Color.Default;
    public MenuVariant EffectiveVariant => Parent?.EffectiveVariant ?? MenuAtom.DefaultVariant;
    public bool ShowDivider { get; set; }
    public Style? TextStyle { get; set; }
    /// <summary>
    /// The inherited text style is on the left and this section's on the right, so an item's style
    /// ends up as menu, then section, then its own, in that order.
    /// </summary>
    public Style? EffectiveTextStyle => Parent?.EffectiveTextStyle & TextStyle;
    public Style? DescriptionTextStyle { get; set; }
    public Style? EffectiveDescriptionTextStyle => Parent?.EffectiveDescriptionTextStyle & DescriptionTextStyle;
    public Style? LabelStyle { get; set; }
    public Styles? CustomStyles { get; set; }
    public IMenuParent? Parent { get; set; }

    public MenuSectionAtom(string? label, IEnumerable<IMenuChild>? children, Color? color, bool showDivider)
    {
        Label = label;
        Children = children;
        Color = color;
        ShowDivider = showDivider;
    }

    private Styles GetStyles() => new Styles
    {
        Base = ALBELOR.NUI.Styles.Relative & ALBELOR.NUI.Styles.MB2,
        Heading = ALBELOR.NUI.Styles.PL1 & HeroStyles.TextSize.Tiny & HeroStyles.ForegroundTextColor._500 & ALBELOR.NUI.Styles.MB1,
        Group = null,
        Divider = ALBELOR.NUI.Styles.Shrink0 & HeroStyles.BgDivider & ALBELOR.NUI.Styles.BorderNone & ALBELOR.NUI.Styles.WFull & HeroStyles.HDivider & ALBELOR.NUI.Styles.MT2,
    };

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style? Base { get; set; }
        public Style? Heading { get; set; }
        public Style? Group { get; set; }
        public Style? Divider { get; set; }

        [return: NotNullIfNotNull(nameof(left))]
        [return: NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right)
        {
            if (left == null)
                return right;

            if (right == null)
                return left;

            return new Styles
            {
                Base = left.Base & right.Base,
                Heading = left.Heading & right.Heading,
                Group = left.Group & right.Group,
                Divider = left.Divider & right.Divider,
            };
        }
    }

    protected override VNode GetNode()
    {
        // With a null CustomStyles, the & operator returns the defaults unchanged; otherwise each
        // slot is combined as default & custom.
        var styles = GetStyles() & CustomStyles;

        return DOM.Div(styles.Base,
            DOM.Text(Label, styles.Heading),
            DOM.Div(styles.Group,
                DOM.Fragment(Children!.Select(child =>
                {
                    // Null entries stay in the sequence, but they produce a null node instead of
                    // being given a parent.
                    if (child is not null)
                        child.Parent = this;

                    return child?.Node;
                })),
                !ShowDivider ? null : DOM.Div(styles.Divider)
            )
        );
    }
}
