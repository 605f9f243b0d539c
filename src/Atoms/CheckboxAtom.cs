/*
 * Renders a clickable checkbox as a row holding a bordered box with an SVG mark, followed by a
 * text label. GetNode first builds default styles from the current properties in GetStyles, merges
 * them with CustomStyles through the nested Styles & operator, and then assembles the virtual
 * nodes. A click only calls SetState with the negation of IsChecked; the atom never flips its own
 * state, so the caller must feed the new value back through IsChecked. The two static toggle
 * helpers give three-state cycles for callers that keep a nullable state.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ALBELOR.UI.React;
using ALBELOR.NUI.ThemeWrappers;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class CheckboxAtom : Atom<CheckboxAtom>, ICheckbox, IHasCustomStyles<CheckboxAtom.Styles>
{
    public string Label { get; set; }
    public bool IsChecked { get; set; }
    /// <summary>
    /// Must be set whenever IsDisabled is false, since the click handler built in GetNode calls it
    /// directly.
    /// </summary>
    public Action<bool> SetState { get; set; }
    public Color Color { get; set; } = HeroColors.Primary;
    public Size3 Size { get; set; } = Size3.Medium;
    public bool IsDisabled { get; set; }
    public bool HasError { get; set; }
    /// <summary>
    /// When true, the dash icon replaces the check mark and the box is filled as if checked,
    /// whatever IsChecked holds.
    /// </summary>
    public bool IsIndeterminate { get; set; }
    public Style LabelStyle { get; set; }
    public Styles CustomStyles { get; set; }

    /// <summary>
    /// The color and size arguments overwrite the HeroColors.Primary and Size3.Medium initializers;
    /// LabelStyle and CustomStyles stay null until set through their setters.
    /// </summary>
    public CheckboxAtom(string label, bool isChecked, Action<bool> setState, Color color, Size3 size,
        bool isDisabled, bool hasError, bool isIndeterminate)
    {
        Label = label;
        IsChecked = isChecked;
        SetState = setState;
        Color = color;
        Size = size;
        IsDisabled = isDisabled;
        HasError = hasError;
        IsIndeterminate = isIndeterminate;
    }

    /// <summary>
    /// Rebuilt on every render from the current properties. Disabled gives reduced opacity and a
    /// not-allowed cursor, otherwise a pointer. The box gets a Color background and transparent
    /// border when checked or indeterminate, a gray border otherwise. Size picks the dimensions and
    /// rounding, e.g. Size3.Large gives W6 &amp; H6 with Rounded70p; any other Size throws
    /// SwitchExpressionException. The icon style is null when a mark should show and Invisible
    /// otherwise, and the label turns red when HasError is set.
    /// </summary>
    private CheckboxAtom.Styles GetStyles() => new CheckboxAtom.Styles
    {
        Base = NUI.Styles.Flex & NUI.Styles.ItemsCenter & WrapperStyle & (IsDisabled ? HeroStyles.OpacityDisabled & NUI.Styles.CursorNotAllowed : NUI.Styles.CursorPointer),
        Wrapper = NUI.Styles.PointerEventsNone & NUI.Styles.OverflowHidden
            & NUI.Styles.Border2 & NUI.Styles.BorderSolid & HeroStyles.TextColor[Color].Foreground & (IsChecked || IsIndeterminate ? HeroStyles.BgColor[Color] & NUI.Styles.BorderTransparent : NUI.Styles.BorderGray300)
            & NUI.Styles.P0p5 & NUI.Styles.JustifyCenter
            & (Size switch
            {
                Size3.Small => NUI.Styles.W4 & NUI.Styles.H4 & HeroStyles.Rounded50p.Medium,
                Size3.Medium => NUI.Styles.W5 & NUI.Styles.H5 & HeroStyles.Rounded60p.Medium,
                Size3.Large => NUI.Styles.W6 & NUI.Styles.H6 & HeroStyles.Rounded70p.Medium,
                _ => throw new SwitchExpressionException(Size),
            }),
        Icon = IsChecked || IsIndeterminate ? null : NUI.Styles.Invisible,
        Label = NUI.Styles.PointerEventsNone & NUI.Styles.ML2 & HeroStyles.TextSize[Size] & (HasError ? NUI.Styles.TextRed500 : HeroStyles.ForegroundTextColor)
            & LabelStyle,
    };

    /// <summary>
    /// Cycles the checkbox state: indeterminate (null) becomes checked (true),
    /// checked becomes unchecked (false), and unchecked becomes indeterminate again.
    /// </summary>
    public static bool? ToggleIndeterminate(bool? currentState)
    {
        // Null is tested first because currentState == true is false for null, which would
        // otherwise fall through to return null; the full cycle is null, true, false, null.
        if (currentState is null)
        {
            return true;
        }
        if (currentState == true)
        {
            return false;
        }
        return null;
    }
    
    /// <summary>
    /// Cycles the checkbox state in reverse order: indeterminate (null) becomes unchecked (false),
    /// unchecked becomes checked (true), and checked becomes indeterminate again.
    /// </summary>
    public static bool? ToggleIndeterminateReverse(bool? currentState)
    {
        // Null is handled before the false comparison, which would not match null; the cycle runs
        // null, false, true, null.
        if (currentState == null) return false;
        if (currentState == false) return true;
        return null;
    }

    protected override VNode GetNode()
    {
        // Computed styles are the left operand and CustomStyles the right; a null CustomStyles
        // returns the computed set unchanged through the operator's null check.
        var styles = GetStyles() & CustomStyles;
        // The handler is null when disabled, so the row has no action; otherwise it requests
        // !IsChecked, so an indeterminate box that is not checked asks for true.
        return DOM.Div(
            styles.Base,
            IsDisabled ? null : () => SetState(!IsChecked),
            DOM.Col(styles.Wrapper,
            IsIndeterminate ?
                IndeterminateIcon(styles.Icon):
                CheckIcon(styles.Icon)
            ),
            DOM.Text(Label, styles.Label)
        );
    }

    /// <summary>
    /// Stroked in currentColor, so the mark takes the text color that the Wrapper style derives
    /// from Color.
    /// </summary>
    private static VNode CheckIcon(Style style) =>
        new VNode(VNodeType.Custom)
        {
            CustomTag = "svg",
            Style = style,
            CustomAttributes = "aria-hidden='true' fill='none' viewBox='0 0 16 12'",
            Children =
            [
                new VNode(VNodeType.Custom)
                {
                    CustomTag = "path",
                    CustomAttributes = "stroke='currentColor' stroke-linecap='round' stroke-linejoin='round' stroke-width='3' d='M1 5.917 5.724 10.5 15 1.5'"
                }
            ]
        };

    /// <summary>
    /// A horizontal dash across the middle of a 24 by 24 view box, stroked in currentColor like the
    /// check mark.
    /// </summary>
    private static VNode IndeterminateIcon(Style style) =>
        new VNode(VNodeType.Custom)
        {
            CustomTag = "svg",
            Style = style,
            CustomAttributes = "stroke='currentColor' stroke-width='3' viewBox='0 0 24 24'",
            Children =
            [
                new VNode(VNodeType.Custom)
                {
                    CustomTag = "line",
                    CustomAttributes = "x1='21' x2='3' y1='12' y2='12'"
                }
            ]
        };

    [AutoAmpersandOperator]
    public class Styles
    {
        public Style Base { get; set; }
        public Style Wrapper { get; set; }
        public Style Icon { get; set; }
        public Style Label { get; set; }

        /// <summary>
        /// A null operand returns the other one, so two nulls give null, matching the
        /// NotNullIfNotNull attributes; otherwise each slot is combined pairwise with the left
        /// value first.
        /// </summary>
        [return: NotNullIfNotNull(nameof(left))]
        [return: NotNullIfNotNull(nameof(right))]
        public static CheckboxAtom.Styles operator &(CheckboxAtom.Styles left, CheckboxAtom.Styles right)
        {
            if (left is not { })
                return right;

            if (right is not { })
                return left;

            return new CheckboxAtom.Styles
            {
                Base = left.Base & right.Base,
                Wrapper = left.Wrapper & right.Wrapper,
                Icon = left.Icon & right.Icon,
                Label = left.Label & right.Label,
            };
        }
    }
}
