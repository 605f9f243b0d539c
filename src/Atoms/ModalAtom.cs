/*
 * Renders a trigger node together with a modal dialog that appears once a content provider has
 * been stored. ComponentNode supplies a State object; the opening renderer receives a callback
 * that writes a provider into it, and RenderModal draws the dialog only while one is present. The
 * provider builds header, body and footer content and is given State.Close, which clears the
 * provider so the next render yields no dialog. Size, placement, radius, backdrop and shadow use
 * the instance value when set and otherwise a static default shared by all instances.
 */
using ALBELOR.NUI.Components;

namespace ALBELOR.NUI.Atoms;

public class ModalAtom : Atom<ModalAtom>, IModal
{
    /// <summary>
    /// Holds the current content provider; null means the modal is closed.
    /// </summary>
    private class State
    {
        public IModalContentProvider? Content;

        public void Close()
        {
            Content = null;
        }
    }

    /// <summary>
    /// The constructor assigns this; the null! initializer only suppresses the nullable warning.
    /// </summary>
    public ModalOpeningNodeRenderer GetOpeningNode { get; set; } = null!;

    /// <summary>
    /// Static defaults are shared: changing one affects every modal that leaves the matching
    /// instance property null.
    /// </summary>
    public static ModalSize DefaultSize { get; set; } = ModalSize.Large;
    public ModalSize? Size { get; set; }

    private ModalSize EffectiveSize => Size ?? DefaultSize;

    public static ModalPlacement DefaultPlacement { get; set; } = ModalPlacement.Auto;
    public ModalPlacement? Placement { get; set; }

    private ModalPlacement EffectivePlacement => Placement ?? DefaultPlacement;

    public static Intensity DefaultRadius { get; set; } = Intensity.Large;
    public Intensity? Radius { get; set; }

    private Intensity EffectiveRadius => Radius ?? DefaultRadius;
    public static Backdrop DefaultBackdrop { get; set; } = Atoms.Backdrop.Opaque;
    public Backdrop? Backdrop { get; set; }

    private Backdrop EffectiveBackdrop => Backdrop ?? DefaultBackdrop;

    public static Intensity DefaultShadow { get; set; } = Intensity.Large;
    public Intensity? Shadow { get; set; }

    private Intensity EffectiveShadow => Shadow ?? DefaultShadow;

    public ScrollBehavior ScrollBehavior { get; set; }

    public bool IsDismissible { get; set; }

    public bool HideCloseButton { get; set; }

    public bool BlockScroll { get; set; }

    public Styles? CustomStyles { get; set; }

    /// <summary>
    /// Nullable arguments left null are not replaced here; they fall back to the static defaults
    /// when styles are computed.
    /// </summary>
    public ModalAtom(ModalOpeningNodeRenderer getOpeningNode, ModalSize? size, ModalPlacement? placement, Intensity? radius,
        Backdrop? backdrop, Intensity? shadow, ScrollBehavior scrollBehavior, bool isDismissible, bool hideCloseButton,
        bool blockScroll)
    {
        GetOpeningNode = getOpeningNode;
        Size = size;
        Placement = placement;
        Radius = radius;
        Backdrop = backdrop;
        Shadow = shadow;
        ScrollBehavior = scrollBehavior;
        IsDismissible = isDismissible;
        HideCloseButton = hideCloseButton;
        BlockScroll = blockScroll;
    }

    private Styles GetStyles()
    {
        // Full size drops the wrapper padding so the dialog meets the wrapper edges.
        var styles = new Styles
        {
            Wrapper = NUI.Styles.Flex & NUI.Styles.WScreen & NUI.Styles.HDvh & NUI.Styles.Fixed & NUI.Styles.Inset0 & NUI.Styles.Z50
                      & NUI.Styles.OverflowXAuto
                      & (EffectiveSize == ModalSize.Full ? null : NUI.Styles.PX6 & NUI.Styles.PY16),
            Base = NUI.Styles.Flex & NUI.Styles.FlexCol & NUI.Styles.Relative & NUI.Styles.Z50 & NUI.Styles.WFull & NUI.Styles.BoxBorder
                   & HeroStyles.BgContent1 & HeroStyles.ForegroundTextColor & NUI.Styles.MXAuto,
            Backdrop = NUI.Styles.Z50 & NUI.Styles.WScreen & NUI.Styles.HScreen & NUI.Styles.Fixed & NUI.Styles.Inset0,
            Header = NUI.Styles.PX6 & NUI.Styles.PY4,
            Body = NUI.Styles.PX6 & NUI.Styles.PY2 & NUI.Styles.Flex & NUI.Styles.Flex1 & NUI.Styles.FlexCol & NUI.Styles.GapX3,
            Footer = NUI.Styles.PX6 & NUI.Styles.PY4 & NUI.Styles.Flex & NUI.Styles.FlexRow & NUI.Styles.GapX2 & NUI.Styles.JustifyEnd,
            CloseButton = NUI.Styles.Absolute & NUI.Styles.SelectNone & NUI.Styles.CursorPointer & NUI.Styles.Top1 & NUI.Styles.End1 &
                          NUI.Styles.P2 & HeroStyles.ForegroundTextColor._500 & NUI.Styles.RoundedFull &
                          HeroStyles.HoverBgColor.Default._100
        };

        // Every size except Full caps the maximum width; Full instead sets MinHFull.
        styles.Base &= EffectiveSize switch
        {
            ModalSize.ExtraSmall => NUI.Styles.MaxWXs,
            ModalSize.Small => NUI.Styles.MaxWSm,
            ModalSize.Medium => NUI.Styles.MaxWMd,
            ModalSize.Large => NUI.Styles.MaxWLg,
            ModalSize.ExtraLarge => NUI.Styles.MaxWXl,
            ModalSize.ExtraLarge2 => NUI.Styles.MaxW2xl,
            ModalSize.ExtraLarge3 => NUI.Styles.MaxW3xl,
            ModalSize.ExtraLarge4 => NUI.Styles.MaxW4xl,
            ModalSize.ExtraLarge5 => NUI.Styles.MaxW5xl,
            ModalSize.Full => NUI.Styles.MinHFull,
            var v => throw new SwitchExpressionException(v)
        };

        // Full size always gets square corners; the radius setting applies only to other sizes.
        styles.Base &= EffectiveSize == ModalSize.Full
            ? NUI.Styles.RoundedNone
            : EffectiveRadius switch
            {
                Intensity.None => NUI.Styles.RoundedNone,
                Intensity.Small => HeroStyles.Rounded.Small,
                Intensity.Medium => HeroStyles.Rounded.Medium,
                Intensity.Large => HeroStyles.Rounded.Large,
                var v => throw new SwitchExpressionException(v)
            };

        // Top keeps only an auto bottom margin and Bottom only an auto top margin; every other
        // placement, the center ones included, gets auto vertical margins.
        styles.Base &= EffectivePlacement switch
        {
            ModalPlacement.Auto => NUI.Styles.MYAuto,
            ModalPlacement.Center => NUI.Styles.MYAuto,
            ModalPlacement.Top => NUI.Styles.MBAuto,
            ModalPlacement.TopCenter => NUI.Styles.MYAuto,
            ModalPlacement.Bottom => NUI.Styles.MTAuto,
            ModalPlacement.BottomCenter => NUI.Styles.MYAuto,
            var v => throw new SwitchExpressionException(v)
        };

        // Shadow and backdrop styles come from HeroUtils helpers for the resolved shadow intensity
        // and backdrop kind.
        styles.Base &= HeroUtils.Shadow(EffectiveShadow);

        styles.Backdrop &= HeroUtils.Backdrop(EffectiveBackdrop);

        // With Normal, the dialog hides its overflow. With Inside, the body scrolls and the dialog is
        // capped at full height. With Outside, the whole wrapper scrolls.
        if (ScrollBehavior == ScrollBehavior.Normal)
            styles.Base &= NUI.Styles.OverflowYHidden;
        else if (ScrollBehavior == ScrollBehavior.Inside)
        {
            styles.Body &= NUI.Styles.OverflowYAuto;
            styles.Base &= NUI.Styles.MaxHFull;
        }
        else if (ScrollBehavior == ScrollBehavior.Outside)
            styles.Wrapper &= NUI.Styles.OverflowYAuto;

        // BlockScroll adds only OverscrollContain to the wrapper, independent of ScrollBehavior.
        if (BlockScroll)
            styles.Wrapper &= NUI.Styles.OverscrollContain;

        return styles;
    }

    protected override VNode GetNode()
    {
        return new ComponentNode<State>(
            state => DOM.Fragment(
                GetOpeningNode(content => state.Content = content),
                RenderModal(state)
            )
        );
    }

    private VNode? RenderModal(State state)
    {
        // Returns null while no provider is stored. Each time this runs the provider is asked for
        // fresh content and handed Close, so its own controls can dismiss the modal.
        if (state.Content is not { } provider) return null;
        var content = provider.GetModalContent(state.Close);

        var styles = GetStyles() & CustomStyles;

        // No close button is built when it is hidden or the modal is not dismissible; its handler
        // still rechecks IsDismissible at click time.
        var closeButton = HideCloseButton || !IsDismissible
            ? null
            : DOM.Div(styles.CloseButton, () =>
            {
                if (IsDismissible)
                    state.Close();
            }, DOM.Icon(Icons.Remove));

        // Header and footer children may be null and are replaced by empty arrays; body children
        // are passed as given.
        var modal = DOM.Div(styles.Base, () => { }, closeButton,
                        DOM.Div(styles.Header, content.HeaderChildren ?? []),
                        DOM.Div(styles.Body, content.BodyChildren),
                        DOM.Div(styles.Footer, content.FooterChildren ?? []))
           .WithAtomRole("base");

        // A click on the wrapper area around the dialog closes it only when IsDismissible is true.
        var wrapper = DOM.Div(styles.Wrapper, () =>
        {
            if (IsDismissible)
                state.Close();
        }, modal)
           .WithCustomStyle($"transform: translateY(0px) scale(100%);")
           .WithAtomRole("wrapper");

        // Backdrop and wrapper are siblings inside one container, which is tagged with
        // PopperComponent's DOM parent key.
        return DOM.Div(
            DOM.Div(styles.Backdrop)
               .WithAtomRole("backdrop"),
            wrapper
        ).WithDOMParentKey(PopperComponent.DomParentKey);
    }

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style? Wrapper { get; set; }
        public Style? Base { get; set; }
        public Style? Backdrop { get; set; }
        public Style? Header { get; set; }
        public Style? Body { get; set; }
        public Style? Footer { get; set; }
        public Style? CloseButton { get; set; }

        /// <summary>
        /// If either operand is null the other is returned unchanged; otherwise each of the seven
        /// slots combines left with right.
        /// </summary>
        [return: NotNullIfNotNull(nameof(left)), NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right)
        {
            if (left == null) return right;
            if (right == null) return left;

            return new Styles
            {
                Wrapper = left.Wrapper & right.Wrapper,
                Base = left.Base & right.Base,
                Backdrop = left.Backdrop & right.Backdrop,
                Header = left.Header & right.Header,
                Body = left.Body & right.Body,
                Footer = left.Footer & right.Footer,
                CloseButton = left.CloseButton & right.CloseButton
            };
        }
    }
}
