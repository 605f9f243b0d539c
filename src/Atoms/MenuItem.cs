/*
 * Builds the virtual node for one menu entry: a row with optional start content, a title with an
 * optional description, an optional check icon and optional end content, then an optional divider.
 * Color, variant and text styles resolve through the Parent link and fall back to library defaults
 * when no parent is set. GetStyles derives per-slot styles from those values, and GetNode merges
 * in CustomStyles and assembles the nodes.
 */
namespace ALBELOR.NUI.Atoms;

public class MenuItem : Atom<MenuItem>, IMenuItem
{
    public string? Text { get; set; }
    public object? OnClick { get; set; }
    public string? DescriptionText { get; set; }
    public bool IsSelectable { get; set; }
    public bool IsSelected { get; set; }

    public Color? Color { get; set; }

    /// <summary>
    /// Resolves in order: this item's Color, then the parent's effective color, then Color.Default;
    /// e.g. Color null under a parent resolving to a non-default color yields that color.
    /// </summary>
    private Color EffectiveColor => Color ?? Parent?.EffectiveColor ?? Atoms.Color.Default;

    /// <summary>
    /// The item has no variant of its own; it comes only from the parent, else Menu.DefaultVariant.
    /// </summary>
    private MenuVariant EffectiveVariant => Parent?.EffectiveVariant ?? Menu.DefaultVariant;

    public bool IsDisabled { get; set; }

    public CustomSelectedIconRenderer? SelectedIcon { get; set; }

    public bool HideSelectedIcon { get; set; }

    public bool ShowDivider { get; set; }

    public VNode? StartContent { get; set; }
    public VNode? EndContent { get; set; }

    public Style? TextStyle { get; set; }

    /// <summary>
    /// The parent's style is the left operand and this item's TextStyle the right; with no parent
    /// the left side is null.
    /// </summary>
    private Style? EffectiveTextStyle => Parent?.EffectiveTextStyle & TextStyle;

    public Style? DescriptionTextStyle { get; set; }

    private Style? EffectiveDescriptionTextStyle => Parent?.EffectiveDescriptionTextStyle
                                                    & DescriptionTextStyle;

    public Styles? CustomStyles { get; set; }

    public IMenuParent? Parent { get; set; }

    private bool HasTitleTextChild => Text != null;
    /// <summary>
    /// Always true, so GetStyles always adds Truncate to the Description slot, whether or not
    /// DescriptionText is set.
    /// </summary>
    private bool HasDescriptionTextChild => true;

    private Styles GetStyles()
    {
        var s = new Styles
        {
            Base = NUI.Styles.Flex & NUI.Styles.Gap2 & NUI.Styles.ItemsCenter & NUI.Styles.JustifyBetween & NUI.Styles.Relative
                   & NUI.Styles.PX2 & NUI.Styles.PY1p5 & NUI.Styles.WFull & NUI.Styles.HFull & NUI.Styles.BoxBorder
                   & HeroStyles.Rounded.Small & NUI.Styles.CursorPointer,
            Wrapper = NUI.Styles.WFull & NUI.Styles.Flex & NUI.Styles.FlexCol & NUI.Styles.ItemsStart & NUI.Styles.JustifyCenter
                      & NUI.Styles.MinW0,
            Title = NUI.Styles.Flex1 & HeroStyles.TextSize.Small & NUI.Styles.FontNormal & NUI.Styles.WFull,
            Description = NUI.Styles.WFull & HeroStyles.TextSize.Tiny & HeroStyles.ForegroundTextColor._500,
            SelectedIcon = NUI.Styles.TextInherit & NUI.Styles.W3 & NUI.Styles.H3 & NUI.Styles.Shrink0,
            Shortcut = NUI.Styles.PX1 & NUI.Styles.PY0p5 & HeroStyles.Rounded.Small & HeroStyles.ForegroundTextColor._500
                       & HeroStyles.TextSize.Tiny & HeroStyles.Border.Small & HeroStyles.BorderColor.Default._300,
            Divider = NUI.Styles.Shrink0 & HeroStyles.BgDivider & NUI.Styles.BorderNone & NUI.Styles.WFull & HeroStyles.HDivider
                      & NUI.Styles.MT1 & NUI.Styles.MB1p5
        };

        if (IsDisabled)
            s.Base &= HeroStyles.OpacityDisabled & NUI.Styles.PointerEventsNone;

        if (HasTitleTextChild)
            s.Title &= NUI.Styles.Truncate;

        if (HasDescriptionTextChild)
            s.Description &= NUI.Styles.Truncate;

        // First variant layer covers border and background at rest; Solid and Flat add nothing
        // here. A value outside the listed cases throws SwitchExpressionException, here and in the
        // hover switch below.
        s.Base &= EffectiveVariant switch
        {
            MenuVariant.Solid => null,
            MenuVariant.Bordered => HeroStyles.Border.Medium & NUI.Styles.BorderTransparent & NUI.Styles.BgTransparent,
            MenuVariant.Light => NUI.Styles.BgTransparent,
            MenuVariant.Faded => HeroStyles.Border.Small & NUI.Styles.BorderTransparent
                                 & HeroStyles.HoverBorderColor.Default & HeroStyles.HoverBgColor.Default._100,
            MenuVariant.Flat => null,
            var v => throw new SwitchExpressionException(v)
        };

        var color = EffectiveColor;
        var isDefaultColor = color == Atoms.Color.Default;

        // A fixed text color is applied only when this item sets its own non-default Color. With
        // Color null under a parent resolving to a non-default color, there is no TextColor, but
        // the hover styles below still use that inherited color.
        if (Color != null && Color != Atoms.Color.Default)
            s.Base &= HeroStyles.TextColor[Color.Value];

        // Second variant layer adds hover styles for the resolved color: Flat uses a 40%
        // background for the default color and a 20% one otherwise, and Bordered adds hover text
        // color only for non-default colors.
        s.Base &= EffectiveVariant switch
        {
            MenuVariant.Solid => HeroStyles.HoverBgColor[color] & HeroStyles.HoverTextColor[color].Foreground,
            MenuVariant.Flat => isDefaultColor
                ? HeroStyles.HoverBgColor40pc.Default & HeroStyles.HoverTextColor.Default.Foreground
                : HeroStyles.HoverBgColor20pc[color].Base & HeroStyles.HoverTextColor[color],
            MenuVariant.Bordered => HeroStyles.HoverBorderColor[color].Base & (isDefaultColor? null : HeroStyles.HoverTextColor[color]),
            MenuVariant.Faded => isDefaultColor
                ? HeroStyles.HoverTextColor.Default.Foreground
                : HeroStyles.HoverTextColor[color],
            MenuVariant.Light => isDefaultColor ? HeroStyles.HoverTextColor.Default._500 : HeroStyles.HoverTextColor[color],
            var v => throw new SwitchExpressionException(v)
        };

        return s;
    }

    protected override VNode? GetNode()
    {
        // Computed styles are the left operand and CustomStyles the right, combined per slot; a
        // null CustomStyles leaves the computed set as is.
        var s = GetStyles() & CustomStyles;

        // A custom SelectedIcon renderer receives the check icon plus the selected and disabled
        // flags and returns its own node; without one, the check icon is always emitted and styled
        // Invisible when not selected.
        VNode? getSelectedIcon()
        {
            var icon = DOM.Icon(Icons.Check, s.SelectedIcon);
            if (SelectedIcon != null)
                return SelectedIcon(icon, IsSelected, IsDisabled);

            return icon.AndStyle(IsSelected ? null : NUI.Styles.Invisible);
        }

        var title = DIV(s.Title & EffectiveTextStyle, Text);

        // The wrapper column is built only when DescriptionText has non-whitespace content;
        // otherwise the title node stands alone.
        var inner = string.IsNullOrWhiteSpace(DescriptionText)
            ? title
            : DIV(s.Wrapper, title, DIV(s.Description & EffectiveDescriptionTextStyle, DescriptionText));

        // The icon slot is filled only for selectable items that do not hide it.
        var node = DIV(s.Base, StartContent, inner,
                      IsSelectable && !HideSelectedIcon ? getSelectedIcon() : null, EndContent);

        node.OnClick = OnClick;

        // The divider is a sibling after the row, so the row's click handler and Base styles do
        // not apply to it.
        return DOM.Fragment(
            node,
            !ShowDivider ? null : DIV(s.Divider)
        );
    }

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style? Base { get; set; }
        public Style? Wrapper { get; set; }
        public Style? Title { get; set; }
        public Style? Description { get; set; }
        public Style? SelectedIcon { get; set; }
        public Style? Shortcut { get; set; }
        public Style? Divider { get; set; }

        /// <summary>
        /// If either operand is null the other is returned unchanged; otherwise each slot combines
        /// the left style with the right one.
        /// </summary>
        [return: NotNullIfNotNull(nameof(left)), NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right)
        {
            if (left == null) return right;
            if (right == null) return left;

            return new Styles
            {
                Base = left.Base & right.Base,
                Wrapper = left.Wrapper & right.Wrapper,
                Title = left.Title & right.Title,
                Description = left.Description & right.Description,
                SelectedIcon = left.SelectedIcon & right.SelectedIcon,
                Shortcut = left.Shortcut & right.Shortcut,
                Divider = left.Divider & right.Divider
            };
        }
    }
}
