/*
 * Lays out a group of buttons in an inline flex container whose radius and clipped overflow give
 * the group its rounded outer edge. Each child renderer receives a fresh ButtonAtom carrying the
 * group's color, size, variant and disabled state, with no text, no click handler and no radius of
 * its own, and returns the button to show. A null child yields null.
 */
using ALBELOR.UI.React;
using ALBELOR.NUI.Atoms;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public partial class ButtonGroupAtom : Atom<ButtonGroupAtom>, IButtonGroup
{
	public IEnumerable<TemplatedButtonRenderer?>? Children { get; }

	public ButtonGroupAtom(params TemplatedButtonRenderer?[] children) : this(children, Color.Default, Size3.Medium, null, null, false) { }

	public Color Color { get; set; } = Color.Default;
	public Size3 Size { get; set; }
	public ButtonVariant? Variant { get; set; }
	public Radius? Radius { get; set; }
	public bool IsDisabled { get; set; }

	public ButtonGroupAtom(IEnumerable<TemplatedButtonRenderer?>? children, Color color, Size3 size,
		ButtonVariant? variant, Radius? radius, bool isDisabled)
	{
		Children = children;
		Color = color;
		Size = size;
		Variant = variant;
		Radius = radius;
		IsDisabled = isDisabled;
	}

	protected override VNode GetNode()
	{
		var style = Styles.InlineFlex & Styles.ItemsCenterSafe & Styles.JustifyCenterSafe & Styles.HAuto & HeroUtils.Radius(Radius, Size) & Styles.OverflowClip;
		return DOM.Div
		(
			style,
			Children?.Select
			(
				(c => c?.Invoke(new ButtonAtom(null, null, Color, Size, Variant, Atoms.Radius.None, IsDisabled)))
			)
		);
	}
}
