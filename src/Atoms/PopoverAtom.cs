using ALBELOR.NUI.Components;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

/// <summary>
/// A panel floating next to its trigger. The trigger opens it, the content or a click on its
/// backdrop closes it; while open, the content is placed by the popper component.
/// </summary>
[GenerateDomMethod]
public class PopoverAtom : Atom<PopoverAtom>, IAtom, IHasColor, IHasSize3, IHasPopperPlacement, IHasRadius, IHasBackdrop,
    IHasShadow, IHasArrow, ICanBlockScroll, ICanBeDisabled, IHasCustomStyles<PopoverAtom.Styles>
{
    private class State
    {
        public bool IsOpen;
    }

    public PopoverOpeningNodeRenderer GetOpeningNode { get; set; }
    public PopoverContentRenderer GetContent { get; set; }
    public Color Color { get; set; }
    public Size3 Size { get; set; }
    public PopperComponent.Placement? Placement { get; set; }
    public Radius? Radius { get; set; }
    public Backdrop? Backdrop { get; set; }
    public Intensity? Shadow { get; set; }
    public bool ShowArrow { get; set; }
    public bool BlockScroll { get; set; }
    public bool IsDisabled { get; set; }
    public Styles? CustomStyles { get; set; }

    public PopoverAtom(PopoverOpeningNodeRenderer getOpeningNode, PopoverContentRenderer getContent, Color color = Color.Default,
        Size3 size = Size3.Medium, PopperComponent.Placement? placement = null, Radius? radius = null, Backdrop? backdrop = null,
        Intensity? shadow = null, bool showArrow = false, bool blockScroll = false, bool isDisabled = false)
    {
        GetOpeningNode = getOpeningNode;
        GetContent = getContent;
        Color = color;
        Size = size;
        Placement = placement;
        Radius = radius;
        Backdrop = backdrop;
        Shadow = shadow;
        ShowArrow = showArrow;
        BlockScroll = blockScroll;
        IsDisabled = isDisabled;
    }

    /// <summary>
    /// The default colour takes the content background, any other colour its solid look.
    /// </summary>
    private Style ColorStyle => Color == Color.Default
        ? HeroStyles.BgContent1 & HeroStyles.ForegroundTextColor
        : HeroUtils.Solid(Color);

    private Styles GetStyles() => new Styles
    {
        Content = NUI.Styles.Z50 & NUI.Styles.Flex & NUI.Styles.FlexCol & NUI.Styles.PX3 & NUI.Styles.PY1 & NUI.Styles.BoxBorder
                  & ColorStyle & HeroStyles.TextSize[Size] & HeroUtils.Radius(Radius, Size)
                  & (Shadow is { } shadow ? HeroUtils.Shadow(shadow) : null) & WrapperStyle,
    };

    protected override VNode GetNode()
    {
        return new ComponentNode<State>(state =>
        {
            var trigger = GetOpeningNode(() => state.IsOpen |= !IsDisabled);
            var placement = Placement ?? PopperComponent.Placement.Bottom;
            // The popper stays at the same position in both states, so it keeps its state and
            // runs its close script when the panel goes.
            if (!state.IsOpen)
                return DOM.Fragment(PopperComponent.Use(trigger, null, placement));

            var styles = GetStyles() & CustomStyles;
            var arrow = ShowArrow
                ? DOM.Div(PopperComponent.ArrowReference & NUI.Styles.Absolute & NUI.Styles.W2 & NUI.Styles.H2 & ColorStyle)
                : null;
            var panel = DOM.Div(styles.Content, arrow, GetContent(() => state.IsOpen = false));

            // An opaque or blurred backdrop covers the page behind the open panel; a click on it
            // closes the panel.
            var backdropStyle = HeroUtils.Backdrop(Backdrop ?? Atoms.Backdrop.Transparent);
            var backdrop = backdropStyle is null && !BlockScroll
                ? null
                : DOM.Div(NUI.Styles.Fixed & NUI.Styles.Inset0 & backdropStyle & (BlockScroll ? NUI.Styles.OverscrollContain : null),
                        () => state.IsOpen = false)
                    .WithDOMParentKey(PopperComponent.DomParentKey);

            return DOM.Fragment(PopperComponent.Use(trigger, panel, placement), backdrop);
        });
    }

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style? Content { get; set; }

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
                Content = left.Content & right.Content,
            };
        }
    }
}
