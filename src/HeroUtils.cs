using ALBELOR.NUI.Atoms;
using ALBELOR.UI.React;
using static ALBELOR.NUI.HeroStyles;

namespace ALBELOR.NUI;

public static class HeroUtils
{
  /// <summary>
  /// Combines the background of the chosen colour with its matching foreground text colour, so the
  /// text stays readable on the filled background.
  /// </summary>
  public static Style Solid(Color color) => BgColor[color] & TextColor[color].Foreground;

  /// <summary>
  /// The default colour uses the general foreground text colour, while other colours tint the text
  /// to match the border.
  /// </summary>
  public static Style Bordered(Color color) =>
    Styles.BgTransparent &
    BorderColor[color] &
    (color == Color.Default ? ForegroundTextColor : TextColor[color]);

  /// <summary>
  /// Specifying the flat color produces a button style with a less opaque tinted background than the default.
  /// </summary>
  public static Style Flat(Color color)
  {
    // The default colour has its own lighter background token, while other colours get a
    // background tinted at twenty percent.
    var background = color == Color.Default ? BgDefault40pc : BgColor20pc(color);
    // An enum value not listed here throws a SwitchExpressionException at run time, so a new Color
    // member needs an arm here.
    var textColor = color switch
    {
      Color.Default => TextColor.Default._700,
      Color.Primary or Color.Secondary => TextColor[color]._600,
      Color.Success or Color.Attention => TextColor[color]._700 & DarkTextColor[color],
      Color.Danger => TextColor.Danger._600 & DarkTextColor.Danger._500,
    };
    // The tinted background and the text shade are combined into one style.
    return background & textColor;
  }

  /// <summary>
  /// Specifying the faded color allows cancel or destructive actions to be de-emphasized until desired by the user.
  /// </summary>
  public static Style Faded(Color color) =>
    BorderColor.Default & BgColor.Default._100 &
    (color == Color.Default
      ? TextColor.Default.Foreground
      : TextColor[color]);

  public static Style Light(Color color) =>
    Styles.BgTransparent &
    (color == Color.Default
      ? TextColor.Default.Foreground
      : TextColor[color]);

  public static Style Ghost(Color color) =>
    BorderColor[color] &
    (color == Color.Default
      ? TextColor.Default.Foreground
      : TextColor[color]);

  /// <summary>
  /// An Intensity value not listed here throws at run time instead of falling back to no shadow.
  /// </summary>
  public static Style Shadow(Intensity shadow) => shadow switch
  {
    Intensity.None => ShadowNone,
    Intensity.Small => ShadowSmall,
    Intensity.Medium => ShadowMedium,
    Intensity.Large => ShadowLarge,
  };

  /**
- `"blur"` By default, the color used for the backdrop (`bg-overlay/50`) is set to a semi-opaque overlay.
  On an opaque with `"blur"` applied, for example, the backdrop can be changed to a semi-opaque, blurred,
  and saturated one (`backdrop-blur-md backdrop-saturate-150 bg-overlay/30`), which provides a much
  lighter look.
  @see https://heroui.com/docs/components/button#defaults
  */
  public static Style Backdrop(Backdrop backdrop) => backdrop switch
  {
    Atoms.Backdrop.Transparent => null,
    Atoms.Backdrop.Opaque => Styles.Opacity50 & BgOverlay,
    Atoms.Backdrop.Blur => Styles.BackdropBlurMd & BgOverlay30pc & Styles.BackdropSaturate150,
  };

  /// <summary>
  /// None and Full come from the shared Styles, while the three sized steps come from the Rounded
  /// table.
  /// </summary>
  internal static Style Radius(Radius r) => r switch
  {
    Atoms.Radius.None => Styles.RoundedNone,
    Atoms.Radius.Small => Rounded.Small,
    Atoms.Radius.Medium => Rounded.Medium,
    Atoms.Radius.Large => Rounded.Large,
    Atoms.Radius.Full => Styles.RoundedFull,
  };

  /// <summary>
  /// An explicit radius wins; when it is null, the corner rounding follows the component size.
  /// </summary>
  internal static Style Radius(Radius? radius, Size3 size) =>
    radius is { } r ? Radius(r) : Rounded[size];
}
