/*
 * Renders a labeled group of menu children: a heading text, then each child's node inside a group
 * container, then an optional divider inside that container. Color, variant and text styles
 * resolve through the section's own Parent with library defaults. The section makes itself the
 * parent of every non-null child, so those children resolve their inherited values through it.
 */
namespace ALBELOR.NUI.Atoms;

public class MenuSection : Atom<MenuSection>, IMenuSection
{
    public string? Label { get; set; }

    public IEnumerable<IMenuChild?>? Children { get; set; }

    public Color? Color { get; set; }
    /// <summary>
    /// Own Color first, then the parent's effective color, then Color.Default.
    /// </summary>
    public Color EffectiveColor => Color ?? Parent?.EffectiveColor ?? Atoms.Color.Default;

    public MenuVariant EffectiveVariant => Parent?.EffectiveVariant ?? Menu.DefaultVariant;

    public bool ShowDivider { get; set; }

    public Style? TextStyle { get; set; }
    public Style? EffectiveTextStyle => Parent?.EffectiveTextStyle & TextStyle;

    public Style? DescriptionTextStyle { get; set; }

    public Style? EffectiveDescriptionTextStyle => Parent?.EffectiveDescriptionTextStyle
                                                  & DescriptionTextStyle;


    public Style? LabelStyle { get; set; }

    public Styles? CustomStyles { get; set; }

    public IMenuParent? Parent { get; set; }

    private Styles GetStyles()
    {
        // Group is null, so it adds nothing unless CustomStyles sets it.
        return new Styles
        {
            Base = NUI.Styles.Relative & NUI.Styles.MB2,
            Heading = NUI.Styles.PL1 & HeroStyles.TextSize.Tiny & HeroStyles.ForegroundTextColor._500 & NUI.Styles.MB1,
            Group = null,
            Divider = NUI.Styles.Shrink0 & HeroStyles.BgDivider & NUI.Styles.BorderNone & NUI.Styles.WFull & HeroStyles.HDivider
                      & NUI.Styles.MT2
        };
    }

    protected override VNode? GetNode()
    {
        var s = GetStyles() & CustomStyles;

        return DIV(s.Base,
                   TEXT(Label, s.Heading),
                   DIV(s.Group,
                       DOM.Fragment(
                           Children!.Select(child =>
                           {
                               if (child != null) child.Parent = this;
                               return child?.Node;
                           })
                       ),
                       !ShowDivider ? null : DIV(s.Divider)
                   )
        );
    }

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style? Base { get; set; }
        public Style? Heading { get; set; }
        public Style? Group { get; set; }
        public Style? Divider { get; set; }

        /// <summary>
        /// If either operand is null the other is returned unchanged; otherwise each of the four
        /// slots combines left with right.
        /// </summary>
        [return: NotNullIfNotNull(nameof(left)), NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right)
        {
            if (left == null) return right;
            if (right == null) return left;

            return new Styles
            {
                Base = left.Base & right.Base,
                Heading = left.Heading & right.Heading,
                Group = left.Group & right.Group,
                Divider = left.Divider & right.Divider
            };
        }
    }
}
