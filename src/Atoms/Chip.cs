using System;
using ALBELOR.NUI.StyleWrappers;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;
using ALBELOR.UI.Resources.Fonts.FontAwesome;
using static ALBELOR.NUI.Styles;
using static ALBELOR.NUI.StyleWrappers.HeroStyles;
using static ALBELOR.UI.React.DOM;
using ThemeColor = ALBELOR.NUI.ThemeWrappers.ThemeColor;

namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Represents a chip component that displays text with optional custom content and removable functionality
/// </summary>
public class Chip : Atom<Chip>,IChip
{
    /// <summary>
    /// Text shown in the content area between the start and end content; null leaves that area
    /// empty but still rendered.
    /// </summary>
    public string? Text { get; set; }

    /// <summary>
    /// Sets the color theme of the Chip. All colors from <see cref="Color"/> are supported,
    /// including custom, translucent, and semantic color options.
    /// </summary>
    public Color Color { get; set; }

    /// <summary>
    /// Gets or sets the size of the chip component using the <see cref="Size3"/> enum.
    /// </summary>
    /// <value>
    /// A <see cref="Size3"/> value.
    /// </value>
    public Size3 Size { get; set; }

    /// <summary>
    /// Sets the default chip variant for all <see cref="Chip"/> instances that don't explicitly specify
    /// a <see cref="Variant"/>.
    /// </summary>
    public static ChipVariant DefaultVariant { get; set; }

    /// <summary>
    /// Gets or sets the chip variant. When <c>null</c>, uses <see cref="DefaultVariant"/>.
    /// </summary>
    public ChipVariant? Variant { get; set; }

    /// <summary>
    /// A chip with no Variant of its own follows DefaultVariant as it is at render time, so
    /// changing the static default restyles every such chip on its next render.
    /// </summary>
    private ChipVariant EffectiveVariant => Variant ?? DefaultVariant;

    /// <summary>
    /// Disabling only dims the chip and turns off pointer events on the base, so the close action
    /// cannot be reached by clicks while disabled.
    /// </summary>
    public bool IsDisabled { get; set; }

    /// <summary>
    /// Sets an action to be invoked when the user closes the component. If null, the close icon will not be shown.
    /// </summary>
    public Action? Close { get; set; }

    /// <summary>
    /// Kept for callers, but GetNode does not apply it to the text container.
    /// </summary>
    public Style? TextStyle { get; set; }

    /// <summary>
    /// Leading content; on the Dot variant, setting this replaces the coloured dot.
    /// </summary>
    public VNode? StartContent { get; set; }

    /// <summary>
    /// Trailing content; when Close is set this becomes the clickable close content in place of the
    /// default remove icon.
    /// </summary>
    public VNode? EndContent { get; set; }

    /// <summary>
    /// Combined over the computed styles in GetNode, so each part set here adds to the defaults
    /// rather than replacing them.
    /// </summary>
    public Styles CustomStyles { get; set; }

    private Styles GetStyles()
    {
        // Variants outside the switch arms give no colour style for the base.
        var styles = new Styles
        {
            Base = Relative 
                   & MaxWFit 
                   & MinWMin 
                   & InlineFlex 
                   & ItemsCenter
                   & JustifyBetween 
                   & BoxBorder 
                   & WhitespaceNowrap
                   & RoundedFull
                   & EffectiveVariant switch
                   {
                       ChipVariant.Solid => HeroUtils.Solid(Color),
                       ChipVariant.Bordered => HeroUtils.Bordered(Color) & Border.Medium,
                       ChipVariant.Light => HeroUtils.Light(Color),
                       ChipVariant.Flat => HeroUtils.Flat(Color),
                       ChipVariant.Faded => HeroUtils.Faded(Color),
                       ChipVariant.Dot => Border.Medium & BorderColor.Default & ForegroundTextColor & BgTransparent,
                       _ => null
                   },
            Content = Flex1,
            Dot = W2 & H2 & ML1 & RoundedFull & (Color == Color.Default ? BgColor.Default : BgColor[Color]),
            CloseButton = Z10 & CursorPointer
        };

        // The Dot variant always adds the theme colour, even for Color.Default, whereas other
        // variants fall back to BgColor.Default for the dot.
        if (EffectiveVariant == ChipVariant.Dot)
            styles.Dot &= BgColor[Color];

        // A Size outside the three arms leaves padding, height and text size unset.
        switch (Size)
        {
            case Size3.Small:
                styles.Base &= PX1 & H6 & TextSize.Tiny;
                styles.Content &= PX1;
                styles.CloseButton &= TextSize.Medium;
                break;
            case Size3.Medium:
                styles.Base &= PX1 & H7 & TextSize.Small;
                styles.Content &= PX2;
                styles.CloseButton &= TextSize.Large;
                break;
            case Size3.Large:
                styles.Base &= PX2 & H8 & TextSize.Medium;
                styles.Content &= PX2;
                styles.CloseButton &= TextSize.Large;
                break;
        }

        // Applied after sizing so the disabled opacity and pointer block are the last base styles
        // before custom styles.
        if (IsDisabled)
            styles.Base &= OpacityDisabled & PointerEventsNone;

        return styles;
    }

    protected override VNode GetNode()
    {
        // Custom styles are merged last so callers can add to any computed part.
        var styles = GetStyles() & CustomStyles;

        // The dot is shown only for the Dot variant when no StartContent is given; otherwise
        // StartContent is used as is, which may be null.
        VNode? startContent = EffectiveVariant != ChipVariant.Dot || StartContent != null
            ? StartContent
            : Div(styles.Dot);
        // With no Close action, EndContent is shown without a click handler; with one, the wrapper
        // invokes Close and shows EndContent or, if that is null, a remove icon at the close
        // button size.
        VNode? endContent =
            Close == null
                ? EndContent
                : Div(Opacity70 & OpacityHover100, Close,
                    EndContent ?? DOM.Icon(Icons.RemoveCircle, styles.CloseButton));

        // Children stay in a fixed order of start content, text, end content, matching the base's
        // justify-between layout.
        return Div(styles.Base,
            startContent,
            Div(styles.Content, Text),
            endContent
        );
    }
    
    /// <summary>
    /// Represents CSS styles for various parts of the <see cref="Chip"/> component.
    /// </summary>
    [AutoAmpersandOperator]
    public class Styles
    {
        /// <summary>
        /// Gets or sets the base CSS style applied to the chip container.
        /// </summary>
        public Style? Base { get; set; }

        /// <summary>
        /// Gets or sets the CSS style applied to the content area of the chip.
        /// </summary>
        public Style? Content { get; set; }

        /// <summary>
        /// Gets or sets the CSS style applied to the dot element within the chip.
        /// </summary>
        public Style? Dot { get; set; }

        /// <summary>
        /// Gets or sets the CSS style applied to the close button within the chip.
        /// </summary>
        public Style? CloseButton { get; set; }
    }
}
