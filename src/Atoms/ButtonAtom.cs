/*
 * Renders a clickable button as a row of optional start content, text and end content. Its look is
 * assembled from color, size, variant, radius and disabled state. The Text setter keeps an
 * icon-only flag in step with the text, and the size style reads that flag to switch to fixed
 * square widths. GetNode joins the variant, size, text-size and radius styles, then attaches the
 * click handler only when the button is enabled.
 */
using ALBELOR.UI.React;
using ALBELOR.NUI.Atoms;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public partial class ButtonAtom : Atom<ButtonAtom>, IButton
{
	private string? text;
	public string? Text
	{
		get => text;
		set
		{
			text = value;
			// A null text marks the button icon-only. The constructor assigns through this setter,
			// so the flag is already correct once the button is constructed.
			IsIconOnly = value is null;
		}
	}

	public object? OnClick { get; set; }
	public Color Color { get; set; }
	public Size3 Size { get; set; }
	/// <summary>
	/// Shared by every button whose Variant is null, so changing it affects all such buttons the
	/// next time they render.
	/// </summary>
	public static ButtonVariant DefaultVariant { get; set; }
	public ButtonVariant? Variant { get; set; }
	private ButtonVariant EffectiveVariant => Variant ?? DefaultVariant;
	public Radius? Radius { get; set; }
	public bool IsDisabled { get; set; }

	public Style? TextStyle { get; set; }

	public VNode? StartContent { get; set; }
	public VNode? EndContent { get; set; }

	private bool IsIconOnly;

	public ButtonAtom(string? text, object? onClick, Color color, Size3 size, ButtonVariant? variant,
		Radius? radius, bool isDisabled)
	{
		Text = text;
		OnClick = onClick;
		Color = color;
		Size = size;
		Variant = variant;
		Radius = radius;
		IsDisabled = isDisabled;
	}

	/// <summary>
	/// A disabled button gets the disabled opacity and a not-allowed cursor, and any hover style
	/// passed in is ignored. An enabled button gets the given hover style, or the default hover
	/// opacity when none is passed, plus a pointer cursor.
	/// </summary>
	Style? InteractionStyle(Style? hover = null)
	{
		if (IsDisabled) return HeroStyles.OpacityDisabled & Styles.CursorNotAllowed;
		return (hover ?? HeroStyles.OpacityHover) & Styles.CursorPointer;
	}

	/// <summary>
	/// Icon-only buttons get a fixed square width (for example W8 with H8 when small) instead of
	/// horizontal padding and a minimum width.
	/// </summary>
	Style? SizeStyle => Size switch
	{
		Size3.Small => (IsIconOnly ? Styles.MinW8 & Styles.W8 : Styles.PX3 & Styles.MinW16) & Styles.H8 & Styles.Gap2,
		Size3.Medium => (IsIconOnly ? Styles.MinW10 & Styles.W10 : Styles.PX4 & Styles.MinW20) & Styles.H10 & Styles.Gap2,
		Size3.Large => (IsIconOnly ? Styles.MinW12 & Styles.W12 : Styles.PX6 & Styles.MinW24) & Styles.H12 & Styles.Gap3,

		_ => throw new System.Runtime.CompilerServices.SwitchExpressionException(Size),
	};

	/// <summary>
	/// Ghost and Light pass their own hover colors to InteractionStyle; the other variants use the
	/// default hover opacity.
	/// </summary>
	Style? VariantStyle => EffectiveVariant switch
	{
		ButtonVariant.Solid => HeroUtils.Solid(Color) & InteractionStyle(),

		ButtonVariant.Flat => HeroUtils.Flat(Color) & InteractionStyle(),

		ButtonVariant.Bordered => HeroUtils.Bordered(Color) & HeroStyles.Border.Medium & InteractionStyle(),

		ButtonVariant.Ghost => HeroUtils.Ghost(Color)
											& Styles.BgTransparent
											& HeroStyles.Border.Medium
											& InteractionStyle(HeroStyles.HoverBgColor[Color] & HeroStyles.HoverTextColor[Color].Foreground),

		ButtonVariant.Faded => HeroUtils.Faded(Color) & HeroStyles.Border.Medium & InteractionStyle(),

		ButtonVariant.Light => HeroUtils.Light(Color) & InteractionStyle(HeroStyles.HoverBgColor20pc[Color]),

		_ => throw new System.Runtime.CompilerServices.SwitchExpressionException(EffectiveVariant),
	};

	protected override VNode GetNode()
	{
		var node = DOM.Row
		(
			Styles.ItemsCenter & Styles.JustifyCenter & Styles.BoxBorder & Styles.SelectNone & Styles.ItemsCenter
			& VariantStyle & SizeStyle & HeroStyles.TextSize[Size] & HeroUtils.Radius(Radius, Size)
			& WrapperStyle,
			StartContent,
			Text is null ? null : DOM.Div(TextStyle, Text),
			EndContent
		);
		// OnClick is set after the node is built; a disabled button takes no click.
		node.OnClick = IsDisabled ? null : OnClick;
		return node;
	}
}
