/*
 * Builds a badge as a virtual DOM tree: a relative inline box holding Children, plus an absolutely
 * positioned text bubble pinned to one of its corners. GetStyles derives the bubble style from the
 * size, resolved variant and placement, child shape, and a shape picked from the text length.
 * GetNode then combines it with CustomStyles, WrapperStyle and TextStyle. Variant and placement
 * fall back to static defaults shared by every badge, and unknown enum values throw
 * SwitchExpressionException.
 */
using ALBELOR.UI.React;
using ALBELOR.NUI.Atoms;
using System.Runtime.CompilerServices;
using static ALBELOR.NUI.Styles;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public partial class BadgeAtom : Atom<BadgeAtom>, IBadge
{
    public VNode? Children { get; set; }

    public string? Text { get; set; }
    public Color Color { get; set; }
    public Size3 Size { get; set; }

    public static BadgeVariant DefaultVariant { get; set; } = BadgeVariant.Flat;
    public BadgeVariant? Variant { get; set; }
    private BadgeVariant EffectiveVariant => Variant ?? DefaultVariant;

    public BadgeChildShape ChildShape { get; set; } = BadgeChildShape.Rectangle;

    public static CornerPlacement DefaultPlacement { get; set; } = CornerPlacement.TopRight;
    public CornerPlacement? Placement { get; set; }
    private CornerPlacement EffectivePlacement => Placement ?? DefaultPlacement;

    public BadgeShape Shape { get; set; }
    public bool ShowOutline { get; set; } = true;
    public bool IsInvisible { get; set; }
    public Style? TextStyle { get; set; }
    public Styles? CustomStyles { get; set; }

    /// <summary>
    /// Assigns every argument, so the initializers for ChildShape and ShowOutline are always
    /// overwritten by the constructor.
    /// </summary>
    public BadgeAtom(VNode? children, string? text, Color color, Size3 size, BadgeVariant? variant,
        BadgeChildShape childShape, CornerPlacement? placement, BadgeShape shape, bool showOutline,
        bool isInvisible)
    {
        Children = children;
        Text = text;
        Color = color;
        Size = size;
        Variant = variant;
        ChildShape = childShape;
        Placement = placement;
        Shape = shape;
        ShowOutline = showOutline;
        IsInvisible = isInvisible;
    }

    private Styles GetStyles()
    {
        var styles = new Styles
        {
            Base = Relative
                 & InlineFlex
                 & Shrink0,
            Badge = Flex.FlexWrap.Absolute.BoxBorder
                  & RoundedFull
                  & WhitespaceNowrap
                  & PlaceContentCenter
                  & OriginCenter
                  & ItemsCenter
                  & TextInherit
                  & SelectNone
        };

        // Invisible badges are scaled to zero and made fully transparent rather than left out of
        // the tree.
        styles.Badge &= IsInvisible ? Scale0.Opacity0 : Scale100.Opacity100;

        if (EffectiveVariant == BadgeVariant.Faded)
        {
            styles.Badge &= HeroStyles.Border.Medium;
        }

        // The shape drawn: empty text becomes a dot and one character a fixed square; null or
        // longer text keeps the set shape. The Shape property is left as set.
        var shape = Text?.Length switch
        {
            0 => BadgeShape.Dot,
            1 => BadgeShape.OneChar,
            _ => Shape,
        };

        // Medium and Large share the small text size; only Small uses tiny text.
        styles.Badge &= Size switch
        {
            Size3.Small => HeroStyles.TextSize.Tiny,
            Size3.Medium => HeroStyles.TextSize.Small,
            Size3.Large => HeroStyles.TextSize.Small,
            _ => throw new SwitchExpressionException(Size)
        };
        // Worked example: Text "7" at Medium becomes OneChar and gets PX0 with W5, H5 and matching
        // minimums. Text "" at Small becomes Dot with W3, H3 and matching minimums. Text "12" with
        // Shape Regular gets only PX1.
        styles.Badge &= shape switch
        {
            BadgeShape.Regular => PX1,
            BadgeShape.OneChar => PX0 & Size switch
            {
                Size3.Small => W4.H4.MinW4.MinH4,
                Size3.Medium => W5.H5.MinW5.MinH5,
                Size3.Large => W6.H6.MinW6.MinH6,
                _ => throw new SwitchExpressionException(Size)
            },
            BadgeShape.Dot => Size switch
            {
                Size3.Small => W3.H3.MinW3.MinH3,
                Size3.Medium => W3p5.H3p5.MinW3p5.MinH3p5,
                Size3.Large => W4.H4.MinW4.MinH4,
                _ => throw new SwitchExpressionException(Size)
            },
            _ => throw new SwitchExpressionException(shape)
        };

        // The outline is Border2 in the background color; without it the border is zero and
        // transparent.
        styles.Badge &= ShowOutline 
            ? Border2.BorderBackground
            : Border0.BorderTransparent;

        styles.Badge &= EffectiveVariant switch
        {
            BadgeVariant.Solid => HeroUtils.Solid(Color),
            BadgeVariant.Flat => HeroUtils.Flat(Color),
            BadgeVariant.Faded => HeroUtils.Faded(Color),
            _ => throw new SwitchExpressionException(EffectiveVariant)
        };

        // Edge offsets are 10pc for a circular child and 5pc for a rectangular one.
        var (top, right, bottom, left) = ChildShape switch
        {
            BadgeChildShape.Rectangle => (Top5pc, Right5pc, Bottom5pc, Left5pc),
            BadgeChildShape.Circle => (Top10pc, Right10pc, Bottom10pc, Left10pc),
            _ => throw new SwitchExpressionException(ChildShape)
        };

        // Each corner pairs a half-size translate whose signs match that corner with its two edge
        // offsets. TopRight, for example, uses positive X, negative Y, top and right.
        styles.Badge &= EffectivePlacement switch
        {
            CornerPlacement.TopRight => TranslateX1of2.TranslateYN1of2.And(top, right),
            CornerPlacement.BottomRight => TranslateX1of2.TranslateY1of2.And(bottom, right),
            CornerPlacement.BottomLeft => TranslateXN1of2.TranslateY1of2.And(bottom, left),
            CornerPlacement.TopLeft => TranslateXN1of2.TranslateYN1of2.And(top, left),
            _ => throw new SwitchExpressionException(EffectivePlacement)
        };

        return styles;
    }

    /// <summary>
    /// Recomputed on every call. WrapperStyle goes only on the outer box and TextStyle only on the
    /// bubble, each after CustomStyles is merged.
    /// </summary>
    protected override VNode GetNode()
    {
        var styles = GetStyles()
            & CustomStyles;

        return DOM.Div(styles.Base
                     & WrapperStyle,
            Children,
            DOM.Text(Text, styles.Badge
                         & TextStyle)
        ).WithAtomRole("base");
    }

    [AutoAmpersandOperator]
    public partial class Styles
    {
        public Style? Base { get; set; }
        public Style? Badge { get; set; }

        /// <summary>
        /// Same null handling as the alert Styles: a null side returns the other, and two sets give
        /// a new one combined slot by slot.
        /// </summary>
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
                Badge = left.Badge & right.Badge,
            };
        }
    }
}
