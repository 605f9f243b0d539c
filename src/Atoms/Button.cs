/*
 * Builds a clickable row node whose look comes from its variant, size, radius and disabled state.
 * Setting Text also decides whether the button is sized as icon-only. GetNode combines the
 * variant, size, text-size and radius styles with WrapperStyle, then places the start content, an
 * optional text div and the end content in a row. It attaches OnClick only while the button is
 * enabled. When Variant is unset, the shared static DefaultVariant is used.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public partial class Button : Atom<Button>, IButton
{
  private string? text;
  private bool IsIconOnly;

  public string? Text
  {
    get
    {
      return text;
    }
    set
    {
      text = value;
      // IsIconOnly changes only through this setter. A null Text makes SizeStyle use fixed square
      // widths, such as W8 for Small, instead of horizontal padding and a minimum width.
      IsIconOnly = value is null;
    }
  }

  public object? OnClick { get; set; }

  public Color Color { get; set; }

  public Size3 Size { get; set; }

  public static ButtonVariant DefaultVariant { get; set; }

  public ButtonVariant? Variant { get; set; }

  /// <summary>
  /// DefaultVariant is static, so changing it restyles every button whose own Variant is null.
  /// </summary>
  private ButtonVariant EffectiveVariant => Variant ?? DefaultVariant;

  public Radius? Radius { get; set; }

  public bool IsDisabled { get; set; }

  public Style? TextStyle { get; set; }

  public VNode? StartContent { get; set; }

  public VNode? EndContent { get; set; }

  /// <summary>
  /// A disabled button gets disabled opacity and a not-allowed cursor, and the hover argument is
  /// ignored. An enabled button gets the given hover style, or HeroStyles.OpacityHover when none is
  /// given, plus a pointer cursor.
  /// </summary>
  private Style? InteractionStyle(Style? hover = null)
  {
    if (IsDisabled)
    {
      return HeroStyles.OpacityDisabled & Styles.CursorNotAllowed;
    }

    return (hover ?? HeroStyles.OpacityHover) & Styles.CursorPointer;
  }

  /// <summary>
  /// The switch matches only Small, Medium and Large; any other Size3 value makes it throw at
  /// render time.
  /// </summary>
  private Style? SizeStyle => Size switch
  {
    Size3.Small => (IsIconOnly ? Styles.MinW8 & Styles.W8 : Styles.PX3 & Styles.MinW16) & Styles.H8 & Styles.Gap2,
    Size3.Medium => (IsIconOnly ? Styles.MinW10 & Styles.W10 : Styles.PX4 & Styles.MinW20) & Styles.H10 & Styles.Gap2,
    Size3.Large => (IsIconOnly ? Styles.MinW12 & Styles.W12 : Styles.PX6 & Styles.MinW24) & Styles.H12 & Styles.Gap3,
  };

  /// <summary>
  /// Ghost and Light pass color-specific hover backgrounds in place of the default opacity hover.
  /// Bordered, Ghost and Faded also add a medium border.
  /// </summary>
  private Style? VariantStyle => EffectiveVariant switch
  {
    ButtonVariant.Solid => HeroUtils.Solid(Color) & InteractionStyle(),
    ButtonVariant.Flat => HeroUtils.Flat(Color) & InteractionStyle(),
    ButtonVariant.Bordered => HeroUtils.Bordered(Color) & HeroStyles.Border.Medium & InteractionStyle(),
    ButtonVariant.Ghost => HeroUtils.Ghost(Color) & Styles.BgTransparent & HeroStyles.Border.Medium
      & InteractionStyle(HeroStyles.HoverBgColor[Color] & HeroStyles.HoverTextColor[Color].Foreground),
    ButtonVariant.Faded => HeroUtils.Faded(Color) & HeroStyles.Border.Medium & InteractionStyle(),
    ButtonVariant.Light => HeroUtils.Light(Color) & InteractionStyle(HeroStyles.HoverBgColor20pc[Color]),
  };

  protected override VNode GetNode()
  {
    var node = DOM.Row(
      Styles.ItemsCenter & Styles.JustifyCenter & Styles.BoxBorder & Styles.SelectNone & Styles.ItemsCenter
        & VariantStyle & SizeStyle & HeroStyles.TextSize[Size] & HeroUtils.Radius(Radius, Size) & WrapperStyle,
      StartContent,
      Text is not null ? DOM.Div(TextStyle, Text) : null,
      EndContent
    );
    // A disabled button takes no click.
    node.OnClick = IsDisabled ? null : OnClick;
    return node;
  }
}
