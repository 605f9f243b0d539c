/*
 * Renders a compact inline chip made of an optional leading element, the text in a growing content
 * box, and an optional trailing element or close button. GetStyles derives per-slot styles from
 * variant, color, size, radius and the disabled flag, and GetNode merges them with CustomStyles
 * before building the nodes. Variant and Radius are nullable per instance and fall back to the
 * static DefaultVariant and DefaultRadius, which every chip shares and reads on each render.
 */
using System.Diagnostics.CodeAnalysis;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class ChipAtom : Atom<ChipAtom>, IChip, IHasCustomStyles<ChipAtom.Styles>
{
    /// <summary>
    /// Static, so changing it alters every chip whose Variant is null the next time that chip
    /// renders.
    /// </summary>
    public static ChipVariant DefaultVariant { get; set; } = ChipVariant.Solid;

    /// <summary>
    /// Same fallback rule as DefaultVariant, used when Radius is null.
    /// </summary>
    public static Radius DefaultRadius { get; set; } = Atoms.Radius.Full;

    public string Text { get; set; }
    public Color Color { get; set; } = HeroColors.Default;
    public Size3 Size { get; set; } = Size3.Medium;
    public ChipVariant? Variant { get; set; }

    private ChipVariant EffectiveVariant => Variant ?? DefaultVariant;

    public Radius? Radius { get; set; }

    private Radius EffectiveRadius => Radius ?? DefaultRadius;

    public bool IsDisabled { get; set; } = false;
    /// <summary>
    /// When set, a close element is rendered at the end with this action passed to it; null renders
    /// EndContent alone.
    /// </summary>
    public Action Close { get; set; }
    public Style TextStyle { get; set; }
    /// <summary>
    /// In the Dot variant a supplied StartContent replaces the generated dot; EndContent replaces
    /// the default close icon when Close is set.
    /// </summary>
    public VNode StartContent { get; set; }
    public VNode EndContent { get; set; }
    public Styles CustomStyles { get; set; }

    public ChipAtom(string text, Color color, Size3 size, ChipVariant? variant, Radius? radius,
        bool isDisabled, Action close)
    {
        Text = text;
        Color = color;
        Size = size;
        Variant = variant;
        Radius = radius;
        IsDisabled = isDisabled;
        Close = close;
    }

    private Styles GetStyles()
    {
        // The Dot variant uses a neutral border and text on a transparent background, so the color
        // shows only in the dot; an unmatched variant combines null into Base.
        var styles = new Styles
        {
            Base = NUI.Styles.Relative & NUI.Styles.MaxWFit & NUI.Styles.MinWMin & NUI.Styles.InlineFlex
                & NUI.Styles.ItemsCenter & NUI.Styles.JustifyBetween & NUI.Styles.BoxBorder & NUI.Styles.WhitespaceNowrap
                & (EffectiveVariant switch
                {
                    ChipVariant.Solid => HeroUtils.Solid(Color),
                    ChipVariant.Bordered => HeroUtils.Bordered(Color) & HeroStyles.Border.Medium,
                    ChipVariant.Light => HeroUtils.Light(Color),
                    ChipVariant.Flat => HeroUtils.Flat(Color),
                    ChipVariant.Faded => HeroUtils.Faded(Color),
                    ChipVariant.Dot => HeroStyles.Border.Medium & HeroStyles.BorderColor.Default & HeroStyles.ForegroundTextColor & NUI.Styles.BgTransparent,
                    _ => null,
                }),
            Content = NUI.Styles.Flex1,
            Dot = NUI.Styles.W2 & NUI.Styles.H2 & NUI.Styles.ML1 & NUI.Styles.RoundedFull
                & (Color == HeroColors.Default ? HeroStyles.BgColor.Default : HeroStyles.BgColor[Color]),
            CloseButton = NUI.Styles.CursorPointer
        };

        // In the Dot variant, BgColor[Color] is added to the dot after the default-or-color choice
        // above, even when Color is Default.
        if (EffectiveVariant == ChipVariant.Dot)
            styles.Dot &= HeroStyles.BgColor[Color];

        // Size sets padding, height and text size, e.g. Size3.Medium gives PX1 and H7 on Base, PX2
        // on the content and a Large close icon; a Size outside these three cases adds nothing
        // here.
        switch (Size)
        {
            case Size3.Small:
                styles.Base &= NUI.Styles.PX1 & NUI.Styles.H6 & HeroStyles.TextSize.Tiny;
                styles.Content &= NUI.Styles.PX1;
                styles.CloseButton &= HeroStyles.TextSize.Medium;
                break;
            case Size3.Medium:
                styles.Base &= NUI.Styles.PX1 & NUI.Styles.H7 & HeroStyles.TextSize.Small;
                styles.Content &= NUI.Styles.PX2;
                styles.CloseButton &= HeroStyles.TextSize.Large;
                break;
            case Size3.Large:
                styles.Base &= NUI.Styles.PX2 & NUI.Styles.H8 & HeroStyles.TextSize.Medium;
                styles.Content &= NUI.Styles.PX2;
                styles.CloseButton &= HeroStyles.TextSize.Large;
                break;
        }

        // Radius and the disabled styles are added after size so they come last in Base; turning
        // off pointer events on the root also covers the close element inside it.
        styles.Base &= HeroUtils.Radius(EffectiveRadius);
        if (IsDisabled)
            styles.Base &= HeroStyles.OpacityDisabled & NUI.Styles.PointerEventsNone;

        return styles;
    }

    protected override VNode GetNode()
    {
        var styles = GetStyles() & CustomStyles;

        // A Dot chip without StartContent gets a generated dot div; other variants use
        // StartContent as is, possibly null.
        VNode startContent = EffectiveVariant == ChipVariant.Dot && StartContent is null
            ? DOM.Div(styles.Dot) : StartContent;

        // With Close set, the trailing node is a dimmed div that brightens on hover, given Close
        // as its action and holding EndContent or, when that is null, a RemoveCircle icon styled
        // by CloseButton.
        VNode endContent = Close is null
            ? EndContent
            : DOM.Div(
                NUI.Styles.Opacity70 & NUI.Styles.OpacityHover100, Close,
                EndContent ?? DOM.Icon(Icons.RemoveCircle, styles.CloseButton));

        return DOM.Div(
            styles.Base,
            startContent,
            DOM.Div(
                styles.Content,
                Text
            ),
            endContent
        );
    }

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style Base { get; set; }
        public Style Content { get; set; }
        public Style Dot { get; set; }
        public Style CloseButton { get; set; }

        [return: NotNullIfNotNull(nameof(left))]
        [return: NotNullIfNotNull(nameof(right))]
        public static ChipAtom.Styles operator &(ChipAtom.Styles left, ChipAtom.Styles right)
        {
            // A null operand returns the other, so two nulls give null; otherwise each slot
            // combines pairwise with the left value first.
            if (left is not { })
                return right;

            if (right is not { })
                return left;

            return new ChipAtom.Styles
            {
                Base = left.Base & right.Base,
                Content = left.Content & right.Content,
                Dot = left.Dot & right.Dot,
                CloseButton = left.CloseButton & right.CloseButton
            };
        }
    }
}
