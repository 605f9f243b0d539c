/*
 * Builds an alert box as a virtual DOM tree. The tree is a row holding optional start content, an
 * icon in a round wrapper, a column with title, description and children, optional end content and
 * an optional close button. Each render recomputes a Styles set from the variant, color, radius
 * and hide flags, merges it with CustomStyles, and hands each slot to its element. Nullable
 * instance settings fall back to static defaults shared by every alert. Visibility lives in
 * per-component State, so the built-in close button hides the alert only when no OnDismiss handler
 * is given.
 */
using ALBELOR.UI.React;
using ALBELOR.NUI.Atoms;
using static ALBELOR.NUI.Atoms.Color;
using static ALBELOR.NUI.Styles;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public partial class AlertAtom : Atom<AlertAtom>, IAlert
{
    /// <summary>
    /// Render state held by the ComponentNode built in GetNode. It starts visible, and once Close
    /// runs the render callback returns no node.
    /// </summary>
    private class State
    {
        public bool IsVisible = true;

        /// <summary>
        /// Closes the alert
        /// </summary>
        public void Close() => IsVisible = false;
    }

    public string? Text { get; set; }
    public string? DescriptionText { get; set; }
    public Color Color { get; set; }
    public VNode? Children { get; set; }
    public VNode? Icon { get; set; }
    /// <summary>
    /// Static, so changing it affects every alert whose Variant is null from its next render on.
    /// </summary>
    public static AlertVariant DefaultVariant { get; set; } = AlertVariant.Flat;
    public AlertVariant? Variant { get; set; }
    /// <summary>
    /// Resolves the variant actually drawn: Variant null with DefaultVariant left at Flat gives
    /// Flat. The radius and both hide flags resolve the same way.
    /// </summary>
    private AlertVariant EffectiveVariant => Variant ?? DefaultVariant;
    public static Radius DefaultRadius { get; set; } = ALBELOR.NUI.Atoms.Radius.Medium;
    public Radius? Radius { get; set; }
    private Radius EffectiveRadius => Radius ?? DefaultRadius;
    public VNode? StartContent { get; set; }
    public VNode? EndContent { get; set; }
    public bool IsInvisible { get; set; }
    public bool IsDismissible { get; set; }
    /// <summary>
    /// When set, clicking the close button calls this instead of State.Close, so the alert's own
    /// visibility is not changed. Setting it also adds the close button even if IsDismissible is
    /// false.
    /// </summary>
    public Action? OnDismiss { get; set; }

    public static bool DefaultHideIcon { get; set; } = false;
    public bool? HideIcon { get; set; }
    private bool EffectiveHideIcon => HideIcon ?? DefaultHideIcon;

    public static bool DefaultHideIconWrapper { get; set; } = false;
    public bool? HideIconWrapper { get; set; }
    private bool EffectiveHideIconWrapper => HideIconWrapper ?? DefaultHideIconWrapper;

    public Style? TextStyle { get; set; }
    public Style? DescriptionTextStyle { get; set; }
    public Styles? CustomStyles { get; set; }

    /// <summary>
    /// Copies every argument onto its property. TextStyle, DescriptionTextStyle and CustomStyles
    /// are not parameters and stay null until set.
    /// </summary>
    public AlertAtom(string? text, string? descriptionText, Color color, VNode? children, VNode? icon,
        AlertVariant? variant, Radius? radius, VNode? startContent, VNode? endContent, bool isInvisible,
        bool isDismissible, Action? onDismiss, bool? hideIcon, bool? hideIconWrapper)
    {
        Text = text;
        DescriptionText = descriptionText;
        Color = color;
        Children = children;
        Icon = icon;
        Variant = variant;
        Radius = radius;
        StartContent = startContent;
        EndContent = endContent;
        IsInvisible = isInvisible;
        IsDismissible = isDismissible;
        OnDismiss = onDismiss;
        HideIcon = hideIcon;
        HideIconWrapper = hideIconWrapper;
    }

    /// <summary>
    /// Works in three steps. First comes a base set common to every alert, then additions chosen by
    /// the resolved variant and color, then the icon wrapper look, collected in a local and applied
    /// at the end. Every step appends with &amp;=.
    /// </summary>
    private Styles GetStyles()
    {
        // The gap drops from 1 to 0 when the icon wrapper is hidden.
        var styles = new Styles
        {
            Base = Flex.Grow
                 & FlexRow.WFull
                 & ItemsCenter.PY4.PX4
                 & (EffectiveHideIconWrapper ? GapX0 : GapX1),
            MainWrapper = HFull.Grow
                        & MinH10
                        & MS2
                        & Flex.FlexCol
                        & BoxBorder
                        & ItemsStart
                        & TextInherit
                        & JustifyCenter,      // vertical align = center
            Title = HeroStyles.TextSize.Small
                  & WFull
                  & FontMedium
                  & Block
                  & TextInherit
                  & Leading5,
            Description = PLPx
                        & HeroStyles.TextSize.Small
                        & FontNormal
                        & TextInherit,
            CloseButton = Relative
                        & TextInherit
                        & TranslateX1.TranslateYN1,
            IconWrapper = FlexNone
                        & Relative
                        & W9
                        & H9
                        & RoundedFull
                        & Grid
                        & PlaceItemsCenter,
            AlertIcon = FillCurrent
                      & W6
                      & Absolute.Top1of2.Left1of2
                      & TranslateN1of2,
        };

        // base
        styles.Base &= EffectiveVariant switch
        {
            AlertVariant.Bordered => HeroStyles.Border.Small.BgTransparent,
            AlertVariant.Faded => HeroStyles.Border.Small,
            _ => null,
        };

        styles.Base &= HeroUtils.Radius(EffectiveRadius);

        // Hiding the icon also hides its wrapper here, and GetNode then builds no icon node at
        // all.
        if (EffectiveHideIcon)
        {
            styles.IconWrapper &= Hidden;
        }

        // With no visible title or description, for example Text null and DescriptionText "  ",
        // the content is centered on both axes.
        if (string.IsNullOrWhiteSpace(Text) && string.IsNullOrWhiteSpace(DescriptionText))
        {
            styles.Base &= ItemsCenter;
            styles.MainWrapper &= JustifyCenter.ItemsCenter;
        }

        // Wrapper colors, shadow and border gather here and apply at the end only if the wrapper
        // is not hidden. The Solid variant adds nothing to this local.
        Style? iconWrapperStyle = null;
        
        // if color is default, theme these as default (neutral)
        if (EffectiveVariant == AlertVariant.Solid && Color == Default)
        {
            // Solid with the Default color adds neutral hover and icon colors on top of the
            // Solid(Default) base added just below.
            styles.CloseButton &= HeroStyles.HoverBgColor.Default._100;
            styles.AlertIcon &= HeroStyles.TextColor.Default.Foreground;
        }

        if (EffectiveVariant == AlertVariant.Solid)
        {
            styles.Base &= HeroUtils.Solid(Color);
        }

        // Flat and Faded share these colors. Default gets a shade-100 background with neutral text
        // and a muted description and close button; any other color gets a shade-50 background and
        // a colored close button.
        if (EffectiveVariant is AlertVariant.Flat or AlertVariant.Faded)
        {
            if (Color == Default)
            {
                styles.Base &= HeroUtils.Flat(Color) & HeroStyles.BgColor[Color]._100 & HeroStyles.TextColor.Default.Foreground;
                styles.Description &= HeroStyles.TextColor.Default._600;
                styles.CloseButton &= HeroStyles.TextColor.Default._400;
                iconWrapperStyle &= HeroStyles.BgColor.Default._50 & HeroStyles.BorderColor.Default._200;
            }
            else
            {
                styles.Base &= HeroUtils.Flat(Color) & HeroStyles.BgColor[Color]._50;
                styles.CloseButton &= HeroStyles.TextColor[Color]._500 & HeroStyles.HoverBgColor[Color]._200;
                iconWrapperStyle &= HeroStyles.BgColor[Color]._50 & HeroStyles.BorderColor[Color]._200;
            }
        }

        // Faded then adds a shade-200 border color on top of the small border set in the variant
        // step.
        if (EffectiveVariant == AlertVariant.Faded)
        {
            styles.Base &= HeroStyles.BorderColor[Color]._200;
        }

        if (EffectiveVariant == AlertVariant.Bordered)
        {
            styles.Base &= HeroUtils.Bordered(Color);
            if (Color == Default)
            {
                styles.Description &= HeroStyles.TextColor.Default._600;
                styles.CloseButton &= HeroStyles.TextColor.Default._400;
                iconWrapperStyle &= HeroStyles.BgColor.Default._200;
            }
            else
            {
                // Attention takes the fixed Attention hover at shade 100, while every other
                // non-default color gets its own hover at shade 50.
                styles.CloseButton &= Color == Attention ? HeroStyles.HoverBgColor.Attention._100 : HeroStyles.HoverBgColor[Color]._50;
                iconWrapperStyle &= HeroStyles.BgColor[Color]._100;
            }
        }

        // Worked example, Flat with Success: the wrapper gets BgColor[Success]._50 and
        // BorderColor[Success]._200, then ShadowSmall, then Border.
        if (EffectiveVariant is AlertVariant.Flat or AlertVariant.Bordered or AlertVariant.Faded)
        {
            iconWrapperStyle &= HeroStyles.ShadowSmall;
        }
        if (EffectiveVariant is AlertVariant.Flat or AlertVariant.Faded)
        {
            iconWrapperStyle &= Border;
        }

        // A hidden wrapper discards everything collected above and becomes transparent with no
        // shadow or border.
        styles.IconWrapper &= EffectiveHideIconWrapper
            ? BgTransparent.ShadowNone.BorderNone
            : iconWrapperStyle;

        return styles;
    }

    /// <summary>
    /// The callback runs on each render, so styles and icon follow the current property values.
    /// Once State.IsVisible is false it returns null and builds nothing.
    /// </summary>
    protected override VNode GetNode()
    {
        return new ComponentNode<State>(state =>
        {
            if (!state.IsVisible)
            {
                return null!;
            }

            // If CustomStyles is null the Styles & operator returns the computed set unchanged;
            // otherwise each slot is combined pairwise.
            var styles = GetStyles() & CustomStyles;

            VNode? icon = null;
            if (!EffectiveHideIcon)
            {
                // A supplied Icon wins. Otherwise the built-in SVG follows the color and is sized
                // 20 for Danger and 24 for every other color, with the AlertIcon style applied.
                icon = Icon ?? CustomIcon(PathData, Color == Danger ? "20" : "24", Color == Danger ? "20" : "24", styles.AlertIcon);
            }

            VNode? closeButton = null;
            // Either flag adds the button. It uses the alert color, small size, light variant and
            // full radius, with a remove icon as its start content.
            if (IsDismissible || OnDismiss != null)
            {
                closeButton = DOM.Button(null, () =>
                {
                    (OnDismiss ?? state.Close)();
                }, Color, Size3.Small, ButtonVariant.Light, ALBELOR.NUI.Atoms.Radius.Full, false)
                    .AndWrapperStyle(styles.CloseButton)
                    .WithStartContent(DOM.Icon(Icons.Remove));

            }

            // Child order is start content, icon wrapper, main column (title, description,
            // children), end content, close button.
            return DOM.Div(styles.Base,
                StartContent,
                DOM.Div(styles.IconWrapper, icon).WithAtomRole("icon-wrapper"),
                DOM.Div(styles.MainWrapper,
                    DOM.Text(Text, styles.Title & TextStyle),
                    DOM.Text(DescriptionText, styles.Description & DescriptionTextStyle),
                    Children
                ).WithAtomRole("main-wrapper"),
                EndContent,
                closeButton
            ).WithAtomRole("base");
        });
    }

    /// <summary>
    /// Wraps one path in an svg element. Width, height and the viewBox size all come from the same
    /// two strings. The path data is inserted raw into a single-quoted d attribute and filled with
    /// the evenodd rule.
    /// </summary>
    private static VNode CustomIcon(string pathData, string width, string height, Style? style)
    {
        return new VNode(VNodeType.CustomHTML)
        {
            CustomTag = "svg",
            Style = style,
            CustomAttributes = $"fill='none' height='{height}' width='{width}' viewBox='0 0 {width} {height}'",
            Children = new[]
            {
                new VNode(VNodeType.CustomHTML)
                {
                    CustomTag = "path",
                    CustomAttributes = "clip-rule='evenodd' fill-rule='evenodd' d='"+ pathData +"'"
                }
            }
        };
    }

    /// <summary>
    /// Success, Attention and Danger have their own paths; Default and any other color fall back to
    /// the info path.
    /// </summary>
    private string PathData =>
        Color switch
        {
            Success => SuccessIcon,
            Attention => AttentionIcon,
            Danger => DangerIcon,
            _ => InfoIcon
        };

    private const string InfoIcon = "M12 22C17.51 22 22 17.51 22 12C22 6.49 17.51 2 12 2C6.49 2 2 6.49 2 12C2 17.51 6.49 22 12 22ZM12.75 16C12.75 16.41 12.41 16.75 12 16.75C11.59 16.75 11.25 16.41 11.25 16L11.25 11C11.25 10.59 11.59 10.25 12 10.25C12.41 10.25 12.75 10.59 12.75 11L12.75 16ZM11.08 7.62C11.13 7.49 11.2 7.39 11.29 7.29C11.39 7.2 11.5 7.13 11.62 7.08C11.74 7.03 11.87 7 12 7C12.13 7 12.26 7.03 12.38 7.08C12.5 7.13 12.61 7.2 12.71 7.29C12.8 7.39 12.87 7.49 12.92 7.62C12.97 7.74 13 7.87 13 8C13 8.13 12.97 8.26 12.92 8.38C12.87 8.5 12.8 8.61 12.71 8.71C12.61 8.8 12.5 8.87 12.38 8.92C12.14 9.02 11.86 9.02 11.62 8.92C11.5 8.87 11.39 8.8 11.29 8.71C11.2 8.61 11.13 8.5 11.08 8.38C11.03 8.26 11 8.13 11 8C11 7.87 11.03 7.74 11.08 7.62Z";
    private const string SuccessIcon = " M12 2C6.49 2 2 6.49 2 12C2 17.51 6.49 22 12 22C17.51 22 22 17.51 22 12C22 6.49 17.51 2 12 2Z M16.78 9.7L11.11 15.37C10.97 15.51 10.78 15.59 10.58 15.59C10.38 15.59 10.19 15.51 10.05 15.37L7.22 12.54 C6.93 12.25 6.93 11.77 7.22 11.48C7.51 11.19 7.99 11.19 8.28 11.48L10.58 13.78L15.72 8.64 C16.01 8.35 16.49 8.35 16.78 8.64C17.07 8.93 17.07 9.4 16.78 9.7Z";
    private const string AttentionIcon = "M3 10.417C3 7.219 3 5.62 3.378 5.082C3.755 4.545 5.258 4.03 8.265 3.001L8.838 2.805C10.405 2.268 11.188 2 12 2C12.812 2 13.595 2.268 15.162 2.805L15.735 3.001C18.742 4.03 20.245 4.545 20.622 5.082C21 5.62 21 7.22 21 10.417V11.991C21 17.629 16.761 20.366 14.101 21.527C13.38 21.842 13.02 22 12 22C10.98 22 10.62 21.842 9.899 21.527C7.239 20.365 3 17.63 3 11.991V10.417ZM12 7.25C12.1989 7.25 12.3897 7.32902 12.5303 7.46967C12.671 7.61032 12.75 7.80109 12.75 8V12C12.75 12.1989 12.671 12.3897 12.5303 12.5303C12.3897 12.671 12.1989 12.75 12 12.75C11.8011 12.75 11.6103 12.671 11.4697 12.5303C11.329 12.3897 11.25 12.1989 11.25 12V8C11.25 7.80109 11.329 7.61032 11.4697 7.46967C11.6103 7.32902 11.8011 7.25 12 7.25ZM12 16C12.2652 16 12.5196 15.8946 12.7071 15.7071C12.8946 15.5196 13 15.2652 13 15C13 14.7348 12.8946 14.4804 12.7071 14.2929C12.5196 14.1054 12.2652 14 12 14C11.7348 14 11.4804 14.1054 11.2929 14.2929C11.1054 14.4804 11 14.7348 11 15C11 15.2652 11.1054 15.5196 11.2929 15.7071C11.4804 15.8946 11.7348 16 12 16Z";
    private const string DangerIcon = "M17.51 3.85L11.57 0.42C10.6 -0.14 9.4 -0.14 8.42 0.42L2.49 3.85C1.52 4.41 0.919998 5.45 0.919998 6.58V13.42C0.919998 14.54 1.52 15.58 2.49 16.15L8.43 19.58C9.4 20.14 10.6 20.14 11.58 19.58L17.52 16.15C18.49 15.59 19.09 14.55 19.09 13.42V6.58C19.08 5.45 18.48 4.42 17.51 3.85ZM9.25 5.75C9.25 5.34 9.59 5 10 5C10.41 5 10.75 5.34 10.75 5.75V11C10.75 11.41 10.41 11.75 10 11.75C9.59 11.75 9.25 11.41 9.25 11V5.75ZM10.92 14.63C10.87 14.75 10.8 14.86 10.71 14.96C10.52 15.15 10.27 15.25 10 15.25C9.87 15.25 9.74 15.22 9.62 15.17C9.49 15.12 9.39 15.05 9.29 14.96C9.2 14.86 9.13 14.75 9.07 14.63C9.02 14.51 9 14.38 9 14.25C9 13.99 9.1 13.73 9.29 13.54C9.39 13.45 9.49 13.38 9.62 13.33C9.99 13.17 10.43 13.26 10.71 13.54C10.8 13.64 10.87 13.74 10.92 13.87C10.97 13.99 11 14.12 11 14.25C11 14.38 10.97 14.51 10.92 14.63Z";

    [AutoAmpersandOperator]
    public partial class Styles
    {
        /// <summary>
        /// One optional style per slot. Base goes on the outer row, MainWrapper on the text column,
        /// and the rest on the parts they name.
        /// </summary>
        public Style? Base { get; set; }
        public Style? MainWrapper { get; set; }
        public Style? Title { get; set; }
        public Style? Description { get; set; }
        public Style? CloseButton { get; set; }
        public Style? IconWrapper { get; set; }
        public Style? AlertIcon { get; set; }

        [return: NotNullIfNotNull(nameof(left))]
        [return: NotNullIfNotNull(nameof(right))]
        public static Styles? operator &(Styles? left, Styles? right)
        {
            // A null side yields the other side itself, not a copy. Two non-null sets produce a
            // new Styles with each slot combined, leaving both input objects unassigned.
            if (left == null)
                return right;

            if (right == null)
                return left;

            return new Styles
            {
                Base = left.Base & right.Base,
                MainWrapper = left.MainWrapper & right.MainWrapper,
                Title = left.Title & right.Title,
                Description = left.Description & right.Description,
                CloseButton = left.CloseButton & right.CloseButton,
                IconWrapper = left.IconWrapper & right.IconWrapper,
                AlertIcon = left.AlertIcon & right.AlertIcon,
            };
        }
    }
}
