/*
 * Renders one menu entry: a clickable row with optional start content, a title with an optional
 * description, an optional selection check icon and optional end content, followed by an optional
 * divider. Color, variant and text styles come from the parent set by the enclosing menu or
 * section, and fall back to global defaults when there is none. GetStyles builds the row's styles
 * in layers: layout, disabled state, truncation, the variant's resting look, the item's own text
 * color, and then hover colors by variant and color. GetNode merges that result with CustomStyles.
 */
using System.Diagnostics.CodeAnalysis;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class MenuItemAtom : Atom<MenuItemAtom>, IMenuItem, IAtom, IMenuChild, IHasText, IHandleOnClick, IHasDescriptionText, IHasOverrideColor, ICanBeSelected, ICanBeDisabled, IHasStartContent, IHasEndContent, IHasCustomStyles<MenuItemAtom.Styles>
{
    public string? Text { get; set; }
    public object? OnClick { get; set; }
    public string? DescriptionText { get; set; }
    public bool IsSelectable { get; set; }
    public bool IsSelected { get; set; }
    public Color? Color { get; set; }
    /// <summary>
    /// The item's own Color is used first, then the parent's effective color, then Default; for
    /// example, an item with no Color, inside a section with no Color, inside a menu, ends up with
    /// the menu's Color.
    /// </summary>
    private Color EffectiveColor => Color ?? Parent?.EffectiveColor ?? Atoms.Color.Default;
    /// <summary>
    /// Items have no variant of their own: it comes from the parent chain, or from the static
    /// MenuAtom.DefaultVariant when no parent has been assigned.
    /// </summary>
    private MenuVariant EffectiveVariant => Parent?.EffectiveVariant ?? MenuAtom.DefaultVariant;
    public bool IsDisabled { get; set; }
    public CustomSelectedIconRenderer? SelectedIcon { get; set; }
    public bool HideSelectedIcon { get; set; }
    public bool ShowDivider { get; set; }
    public VNode? StartContent { get; set; }
    public VNode? EndContent { get; set; }
    public Style? TextStyle { get; set; }
    /// <summary>
    /// The parent's style is on the left and the item's own style on the right; when there is no
    /// parent, the left operand is null.
    /// </summary>
    private Style? EffectiveTextStyle => Parent?.EffectiveTextStyle & TextStyle;
    public Style? DescriptionTextStyle { get; set; }
    private Style? EffectiveDescriptionTextStyle => Parent?.EffectiveDescriptionTextStyle & DescriptionTextStyle;
    public Styles? CustomStyles { get; set; }

    public IMenuParent? Parent { get; set; }

    public MenuItemAtom(string? text, object? onClick, string? descriptionText, bool isSelectable,
        bool isSelected, Color? color, bool isDisabled, CustomSelectedIconRenderer? selectedIcon,
        bool hideSelectedIcon, bool showDivider)
    {
        Text = text;
        OnClick = onClick;
        DescriptionText = descriptionText;
        IsSelectable = isSelectable;
        IsSelected = isSelected;
        Color = color;
        IsDisabled = isDisabled;
        SelectedIcon = selectedIcon;
        HideSelectedIcon = hideSelectedIcon;
        ShowDivider = showDivider;
    }

    [MemberNotNullWhen(true, nameof(Text))]
    private bool HasTitleTextChild => Text is not null;
    
    private bool HasDescriptionTextChild => true;

    private Styles GetStyles()
    {
        var styles = new Styles
        {
            Base = ALBELOR.NUI.Styles.Flex & ALBELOR.NUI.Styles.Gap2 & ALBELOR.NUI.Styles.ItemsCenter & ALBELOR.NUI.Styles.JustifyBetween & ALBELOR.NUI.Styles.Relative & ALBELOR.NUI.Styles.PX2 & ALBELOR.NUI.Styles.PY1p5 & ALBELOR.NUI.Styles.WFull & ALBELOR.NUI.Styles.HFull & ALBELOR.NUI.Styles.BoxBorder & HeroStyles.Rounded.Small & ALBELOR.NUI.Styles.CursorPointer,
            Wrapper = ALBELOR.NUI.Styles.WFull & ALBELOR.NUI.Styles.Flex & ALBELOR.NUI.Styles.FlexCol & ALBELOR.NUI.Styles.ItemsStart & ALBELOR.NUI.Styles.JustifyCenter & ALBELOR.NUI.Styles.MinW0,
            Title = ALBELOR.NUI.Styles.Flex1 & HeroStyles.TextSize.Small & ALBELOR.NUI.Styles.FontNormal & ALBELOR.NUI.Styles.WFull,
            Description = ALBELOR.NUI.Styles.WFull & HeroStyles.TextSize.Tiny & HeroStyles.ForegroundTextColor._500,
            SelectedIcon = ALBELOR.NUI.Styles.TextInherit & ALBELOR.NUI.Styles.W3 & ALBELOR.NUI.Styles.H3 & ALBELOR.NUI.Styles.Shrink0,
            Shortcut = ALBELOR.NUI.Styles.PX1 & ALBELOR.NUI.Styles.PY0p5 & HeroStyles.Rounded.Small & HeroStyles.ForegroundTextColor._500 & HeroStyles.TextSize.Tiny & HeroStyles.Border.Small & HeroStyles.BorderColor.Default._300,
            Divider = ALBELOR.NUI.Styles.Shrink0 & HeroStyles.BgDivider & ALBELOR.NUI.Styles.BorderNone & ALBELOR.NUI.Styles.WFull & HeroStyles.HDivider & ALBELOR.NUI.Styles.MT1 & ALBELOR.NUI.Styles.MB1p5,
        };

        if (IsDisabled)
        {
            // Disabled items are dimmed and have pointer events turned off, so clicks do not reach
            // the row.
            styles.Base &= HeroStyles.OpacityDisabled & ALBELOR.NUI.Styles.PointerEventsNone;
        }

        if (HasTitleTextChild)
        {
            styles.Title &= ALBELOR.NUI.Styles.Truncate;
        }
        
        if (HasDescriptionTextChild)
        {
            styles.Description &= ALBELOR.NUI.Styles.Truncate;
        }
        
        var variant = EffectiveVariant;

        // The first variant pass sets the resting look: Solid and Flat add nothing, Bordered and
        // Faded add transparent borders, and Bordered and Light add a transparent background.
        styles.Base = styles.Base & variant switch
        {
            MenuVariant.Solid => null,
            MenuVariant.Bordered => HeroStyles.Border.Medium & ALBELOR.NUI.Styles.BorderTransparent & ALBELOR.NUI.Styles.BgTransparent,
            MenuVariant.Light => ALBELOR.NUI.Styles.BgTransparent,
            MenuVariant.Faded => HeroStyles.Border.Small & ALBELOR.NUI.Styles.BorderTransparent & HeroStyles.HoverBorderColor.Default & HeroStyles.HoverBgColor.Default._100,
            MenuVariant.Flat => null,
        };

        var color = EffectiveColor;
        var isDefaultColor = color is Atoms.Color.Default;

        // This checks the item's own Color, not the inherited one, so text is tinted only when
        // this item sets a non-Default color; inherited colors affect only the hover styles below.
        if (Color is not null && Color.Value is not Atoms.Color.Default)
        {
            styles.Base &= HeroStyles.TextColor[Color.Value];
        }
        
        // The second pass adds hover styles for the resolved color. For Flat, Faded and Light, the
        // Default color takes a neutral style instead of the indexed one, and Bordered with
        // Default changes only the border on hover.
        styles.Base = styles.Base & variant switch
        {
            MenuVariant.Solid => HeroStyles.HoverBgColor[color] & HeroStyles.HoverTextColor[color].Foreground,
            MenuVariant.Flat => isDefaultColor ? HeroStyles.HoverBgColor40pc.Default & HeroStyles.HoverTextColor.Default.Foreground : HeroStyles.HoverBgColor20pc[color].Base & HeroStyles.HoverTextColor[color],
            MenuVariant.Bordered => HeroStyles.HoverBorderColor[color].Base & (isDefaultColor ? null : HeroStyles.HoverTextColor[color]),
            MenuVariant.Faded => isDefaultColor ? HeroStyles.HoverTextColor.Default.Foreground : HeroStyles.HoverTextColor[color],
            MenuVariant.Light => isDefaultColor ? HeroStyles.HoverTextColor.Default._500 : HeroStyles.HoverTextColor[color],
        };

        return styles;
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

        [return: NotNullIfNotNull(nameof(left))]
        [return: NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right)
        {
            // A null on either side returns the other, so a null CustomStyles leaves the computed
            // defaults unchanged.
            if (left == null)
                return right;

            if (right == null)
                return left;

            return new Styles()
            {
                Base = left.Base & right.Base,
                Wrapper = left.Wrapper & right.Wrapper,
                Title = left.Title & right.Title,
                Description = left.Description & right.Description,
                SelectedIcon = left.SelectedIcon & right.SelectedIcon,
                Shortcut = left.Shortcut & right.Shortcut,
                Divider = left.Divider & right.Divider,
            };
        }
    }

    protected override VNode GetNode()
    {
        var styles = GetStyles() & CustomStyles;

        // A custom SelectedIcon renderer receives the default check icon plus the selected and
        // disabled flags, and its result is used as is. Without a renderer, an unselected item's
        // check is styled Invisible rather than removed.
        VNode getSelectedIcon()
        {
            var checkIcon = DOM.Icon(Icons.Check, styles.SelectedIcon);

            if (SelectedIcon != null)
                return SelectedIcon(checkIcon, IsSelected, IsDisabled);

            return checkIcon.AndStyle(IsSelected ? null : ALBELOR.NUI.Styles.Invisible);
        }

        var titleElement = DOM.Div(styles.Title & EffectiveTextStyle, Text!);

        // A null, empty or whitespace-only description counts as none, so the title is used alone,
        // without the column wrapper.
        var inner = !string.IsNullOrWhiteSpace(DescriptionText)
            ? DOM.Div(styles.Wrapper, titleElement, DOM.Div(styles.Description & EffectiveDescriptionTextStyle, DescriptionText))
            : titleElement;

        var node = DOM.Div(styles.Base,
            StartContent,
            inner,
            !IsSelectable || HideSelectedIcon ? null : getSelectedIcon(),
            EndContent
        );

        // The click handler is set on the row itself, not on the fragment, so the divider rendered
        // beside it does not carry the handler.
        node.OnClick = OnClick;

        // The fragment lets the divider render as a sibling after the row, outside the row's flex
        // layout.
        return DOM.Fragment(
            node,
            !ShowDivider ? null : DOM.Div(styles.Divider)
        );
    }
}
