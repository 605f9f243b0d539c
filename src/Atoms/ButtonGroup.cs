/*
 * Renders a rounded, overflow-clipped inline flex container. Each child renderer is handed a new
 * Button that carries the group's color, size, variant and disabled flag with Radius.None, so only
 * the container's clipped corners appear rounded.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

public partial class ButtonGroup : Atom<ButtonGroup>, IButtonGroup
{
  /// <summary>
  /// Lets children be passed inline, starting from Color.Default and Size3.Medium.
  /// </summary>
  public ButtonGroup(params TemplatedButtonRenderer[] children)
    : this((IEnumerable<TemplatedButtonRenderer>)children, Color.Default, Size3.Medium, null, null, false) { }
  public IEnumerable<TemplatedButtonRenderer> Children { get; }

  public Color Color { get; set; }

  public Size3 Size { get; set; }

  public ButtonVariant? Variant { get; set; }

  public Radius? Radius { get; set; }

  public bool IsDisabled { get; set; }

  protected override VNode GetNode()
  {
    // A null Children sequence gives no content. A null renderer gives a null entry instead of
    // throwing.
    return DOM.Div(
      Styles.InlineFlex & Styles.ItemsCenterSafe & Styles.JustifyCenterSafe & Styles.HAuto
        & HeroUtils.Radius(Radius, Size) & Styles.OverflowClip,
      Children?.Select(c => c?.Invoke(new Button(
        null, null, Color, Size, Variant, Atoms.Radius.None, IsDisabled
      )))
    );
  }
}
