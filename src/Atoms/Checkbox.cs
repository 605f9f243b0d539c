using System;
using ALBELOR.NUI.StyleWrappers;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;
using ThemeColor = ALBELOR.NUI.ThemeWrappers.ThemeColor;
using ALBELOR.UI.Resources.Fonts.FontAwesome;
using static ALBELOR.NUI.Styles;
using static ALBELOR.NUI.StyleWrappers.HeroStyles;
using static ALBELOR.UI.React.DOM;

namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Represents a checkbox component for user selection.
/// </summary>
/// <remarks>
/// The <see cref="Checkbox"/> component provides an interactive checkbox element
/// with customizable label, size, color, and styling.
/// </remarks>
public class Checkbox : Atom<Checkbox>,ICheckbox
{
    /// <summary>
    /// Gets or sets the label text displayed next to the checkbox.
    /// </summary>
    public string? Label { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the checkbox is checked.
    /// </summary>
    public bool IsChecked { get; set; }

    /// <summary>
    /// Gets or sets the action to invoke when the checkbox state changes.
    /// </summary>
    /// <value>
    /// An <see cref="System.Action{Boolean}"/> delegate that accepts a boolean
    /// parameter indicating the new checked state.
    /// </value>
    public Action<bool> SetState { get; set; } = null!;

    /// <summary>
    /// Gets or sets the color of the checkbox.
    /// </summary>
    /// <value>
    /// A <see cref="Color"/> value. Default is <see cref="Color.Default"/>.
    /// </value>
    public Color Color { get; set; }

    /// <summary>
    /// Gets or sets the size of the checkbox.
    /// </summary>
    /// <value>
    /// A <see cref="Size3"/> value.
    /// </value>
    public Size3 Size { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the checkbox is disabled.
    /// </summary>
    public bool IsDisabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the checkbox displays an error state.
    /// </summary>
    public bool HasError { get; set; }

    /// <summary>
    /// Gets or sets the CSS style to apply to the label element.
    /// </summary>
    /// <value>
    /// A <see cref="Style"/> instance containing CSS class names.
    /// </value>
    public Style LabelStyle { get; set; }

    /// <summary>
    /// Gets or sets the custom styles for various parts of the <see cref="Checkbox"/> component.
    /// </summary>
    /// <remarks>
    /// This property allows overriding the default styles for the <see cref="Checkbox"/>'s base,
    /// wrapper, icon, and label elements.
    /// </remarks>
    public Styles CustomStyles { get; set; }
    
    /// <summary>
    /// Generates the default styles for the <see cref="Checkbox"/> component based on its current properties.
    /// </summary>
    /// <remarks>
    /// This method calculates styles for the base checkbox element, including sizing, colors,
    /// and the checked/unchecked state appearance. The styles are determined by the <see cref="Size"/>,
    /// <see cref="Color"/>, <see cref="IsChecked"/>, <see cref="IsDisabled"/>, <see cref="HasError"/>,
    /// and <see cref="LabelStyle"/> properties.
    /// </remarks>
    /// <returns>
    /// A <see cref="Styles"/> instance containing the CSS styles (React.VNode.Style) for the base,
    /// wrapper, icon, and label elements of the checkbox.
    /// </returns>
    private Styles GetStyles() => new()
    {
        Base = Flex & ItemsCenter & WrapperStyle
               & (IsDisabled
                   ? OpacityDisabled & CursorNotAllowed
                   : CursorPointer),
        Wrapper = PointerEventsNone & OverflowHidden & Border2 & BorderSolid
                  & TextColor[Color].Foreground
                  & (IsChecked
                      ? BgColor[Color] & BorderTransparent
                      : BorderGray300)
                  & P0p5 & JustifyCenter
                  & Size switch
                  {
                      Size3.Small => W4 & H4 & Rounded50p.Medium,
                      Size3.Medium => W5 & H5 & Rounded60p.Medium,
                      Size3.Large => W6 & H6 & Rounded70p.Medium
                  },
        Icon = IsChecked ? null : Hidden,
        Label = PointerEventsNone & ML2 
                                  & TextSize[Size] 
                                  & (HasError ? TextRed500 : ForegroundTextColor)
                                  & LabelStyle
    };

    /// <summary>
    /// Gets the virtual DOM node representing the checkbox's visual structure and behavior.
    /// </summary>
    /// <remarks>
    /// This method constructs the complete DOM tree for the checkbox including its container div,
    /// visual wrapper with checkmark icon, and optional label text. It applies computed styles,
    /// merges custom styles, and sets up interactive behavior for state changes when not disabled.
    /// </remarks>
    /// <returns>
    /// A <see cref="VNode"/> representing the complete virtual DOM structure of the checkbox,
    /// including its interactive div wrapper, visual checkbox element with SVG checkmark, and
    /// optional label text element.
    /// </returns>
    protected override VNode GetNode()
    {
        // Custom styles are merged after the computed defaults, so any part set in CustomStyles is
        // combined on top of the base, wrapper, icon and label styles derived from Size, Color and
        // the state flags.
        var combinedStyles = GetStyles() & CustomStyles;

        // When IsDisabled is true the click handler is null, so the div never calls SetState;
        // otherwise each click passes the inverse of IsChecked and leaves storing the new value to
        // the caller. SetState must be assigned before an enabled checkbox is clicked.
        return Div(combinedStyles.Base, 
                    IsDisabled ? null : () => SetState(!IsChecked),
                        Col(combinedStyles.Wrapper, CheckIcon(combinedStyles.Icon)),
                        Text(Label, combinedStyles.Label) 
                );
    }

    /// <summary>
    /// Creates an SVG element for rendering a checkmark icon within the checkbox component.
    /// </summary>
    /// <param name="style">The CSS style to apply to the SVG element's styling container.</param>
    /// <remarks>
    /// This method constructs a standardized SVG checkmark icon with specific viewBox dimensions
    /// and stroke properties used for the checkbox's checked state visualization.
    /// </remarks>
    /// <returns>
    /// A <see cref="VNode"/> representing an SVG element containing a checkmark path with
    /// appropriate styling and accessibility attributes.
    /// </returns>
    private static VNode CheckIcon(Style style) => new(VNodeType.Element)
    {
        CustomTag = "svg",
        Style = style,
        CustomAttributes = "aria-hidden='true' fill='none' viewBox='0 0 16 12'",
        Children =
        [
            new VNode(VNodeType.Element)
            {
                // The path is drawn with currentColor, so the checkmark takes the wrapper's
                // foreground text colour; the icon is hidden rather than removed while unchecked,
                // keeping the same DOM shape in both states.
                CustomTag = "path",
                CustomAttributes =
                    "stroke='currentColor' stroke-linecap='round' stroke-linejoin='round' stroke-width='3' d='M1 5.917 5.724 10.5 15 1.5'"
            }
        ]
    };

    /// <summary>
    /// Represents custom style settings for various parts of the <see cref="Checkbox"/> component.
    /// </summary>
    /// <remarks>
    /// This class allows for customization of various visual aspects of the Checkbox.
    /// It includes styles for the overall component, the visual wrapper,
    /// the internal icon, and the associated label.
    /// </remarks>
    [AutoAmpersandOperator]
    public class Styles
    {
        /// <summary>
        /// Gets or sets the base style for the entire <see cref="Checkbox"/> component.
        /// </summary>
        public Style? Base { get; set; }
        /// <summary>
        /// Gets or sets the style applied to the visual wrapper of the <see cref="Checkbox"/> component,
        /// which contains the actual checkbox element.
        /// </summary>
        public Style? Wrapper { get; set; }
        /// <summary>
        /// Gets or sets the style applied to the visual check mark icon of the checked <see cref="Checkbox"/>.
        /// </summary>
        public Style? Icon { get; set; }
        /// <summary>
        /// Gets or sets the style applied to the label text of the <see cref="Checkbox"/>.
        /// </summary>
        public Style? Label { get; set; }
    }
}
