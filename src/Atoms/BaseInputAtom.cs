/*
 * Builds the virtual DOM tree and the style classes for a themed text input atom. BaseInputAtom
 * turns the variant, size, color and label placement into one Style per rendered slot and merges
 * any caller overrides into them. It then arranges the label, start and end content, the input
 * element supplied by a subclass, a clear button and helper text into nested wrappers. Subclasses
 * report their value and placeholder state, clear their content, and call InternalGetNode with a
 * callback that renders the input. InputStyles holds shared style classes whose CSS rules float
 * the label when the field is filled or focused, and add a required asterisk.
 */
using ALBELOR.CSS;
using ALBELOR.NUI.StyleWrappers;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ALBELOR.NUI.Atoms
{
    public abstract class BaseInputAtom :
        Atom<InputAtom>,
        IInput,
        IHasLabel,
        IHasColor,
        IHasSize3,
        IHasInputVariant,
        IHasInputLabelPlacement,
        ICanBeReadonly,
        ICanBeDisabled,
        ICanBeRequired,
        IHasError,
        IHasErrorText,
        IHasDescriptionText,
        IHasStartContent,
        IHasEndContent,
        IHasCustomStyles<BaseInputAtom.Styles>
    {
        /// <summary>
        /// Holds one optional Style for each slot the atom renders: the base, main-wrapper,
        /// input-wrapper and inner-wrapper divs, plus the label, input, clear button and helper
        /// text slots.
        /// </summary>
        [AutoAmpersandOperator]
        public class Styles
        {
            public Style? Base { get; set; }
            public Style? MainWrapper { get; set; }
            public Style? Label { get; set; }
            public Style? InputWrapper { get; set; }
            public Style? InnerWrapper { get; set; }
            public Style? Input { get; set; }
            public Style? ClearButton { get; set; }
            public Style? HelperWrapper { get; set; }

            /// <summary>
            /// Merge that tolerates null: a null side returns the other side unchanged, so the
            /// result is null only when both sides are null. Otherwise a new Styles combines each
            /// slot pairwise with Style's &amp; operator, left side first.
            /// </summary>
            [return: NotNullIfNotNull(nameof(left))]
            [return: NotNullIfNotNull(nameof(right))]
            public static Styles? operator &(Styles? left, Styles? right)
            {
                if (left == null) return right;
                if (right == null) return left;
                return new Styles()
                {
                    Base = left.Base & right.Base,
                    MainWrapper = left.MainWrapper & right.MainWrapper,
                    Label = left.Label & right.Label,
                    InputWrapper = left.InputWrapper & right.InputWrapper,
                    InnerWrapper = left.InnerWrapper & right.InnerWrapper,
                    Input = left.Input & right.Input,
                    ClearButton = left.ClearButton & right.ClearButton,
                    HelperWrapper = left.HelperWrapper & right.HelperWrapper
                };
            }
        }

        /// <summary>
        /// Supplied by the subclass. HasValue decides whether the clear button is visible and, with
        /// HasPlaceholder, whether the field counts as filled for the floating label.
        /// </summary>
        protected abstract bool HasValue { get; }
        protected abstract bool HasPlaceholder { get; }
        /// <summary>
        /// Called when the clear button's div is clicked.
        /// </summary>
        protected abstract void ClearContent();

        public string? Label { get; set; }
        public Color Color { get; set; }
        public Size3 Size { get; set; }
        /// <summary>
        /// Static, so every instance shares it; an instance whose Variant is null picks up a change
        /// at its next GetStyles call.
        /// </summary>
        public static InputVariant DefaultVariant { get; set; } = InputVariant.Flat;
        public InputVariant? Variant { get; set; }
        private InputVariant EffectiveVariant => Variant ?? DefaultVariant;
        public static InputLabelPlacement DefaultLabelPlacement { get; set; } = InputLabelPlacement.Inside;
        public InputLabelPlacement? LabelPlacement { get; set; }
        /// <summary>
        /// An explicit LabelPlacement wins. Otherwise a null or empty Label forces Outside, and any
        /// other label uses DefaultLabelPlacement; for example, Label "Email" with nothing else set
        /// gives Inside.
        /// </summary>
        private InputLabelPlacement EffectiveLabelPlacement => LabelPlacement ?? (string.IsNullOrEmpty(Label) ? InputLabelPlacement.Outside : DefaultLabelPlacement);
        public bool IsClearable { get; set; }
        public bool IsMultiline { get; set; }
        public bool IsReadonly { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsRequired { get; set; }
        public bool HasError { get; set; }
        public string? ErrorText { get; set; }
        public string? DescriptionText { get; set; }
        public VNode? StartContent { get; set; }
        public VNode? EndContent { get; set; }
        public Style? LabelStyle { get; set; }
        public Style? ErrorTextStyle { get; set; }
        public Style? DescriptionTextStyle { get; set; }
        public Styles? CustomStyles { get; set; }

        /// <summary>
        /// Only these nine properties are set here; IsClearable, IsMultiline, the texts, the
        /// content nodes and the style overrides keep their defaults (false or null) until
        /// assigned.
        /// </summary>
        protected BaseInputAtom(string? label, Color color, Size3 size, InputVariant? variant,
            InputLabelPlacement? labelPlacement, bool isReadonly, bool isDisabled, bool isRequired,
            bool hasError)
        {
            Label = label;
            Color = color;
            Size = size;
            Variant = variant;
            LabelPlacement = labelPlacement;
            IsReadonly = isReadonly;
            IsDisabled = isDisabled;
            IsRequired = isRequired;
            HasError = hasError;
        }

        /// <summary>
        /// Shorthands over the resolved values, so each comparison sees the static default when the
        /// nullable property is unset.
        /// </summary>
        private bool IsFlat => EffectiveVariant == InputVariant.Flat;
        private bool IsBordered => EffectiveVariant == InputVariant.Bordered;
        private bool IsUnderlined => EffectiveVariant == InputVariant.Underlined;
        private bool IsFaded => EffectiveVariant == InputVariant.Faded;
        private bool IsInside => EffectiveLabelPlacement == InputLabelPlacement.Inside;
        private bool IsOutside => EffectiveLabelPlacement == InputLabelPlacement.Outside;
        private bool IsOutsideLeft => EffectiveLabelPlacement == InputLabelPlacement.OutsideLeft;
        private bool IsOutsideTop => EffectiveLabelPlacement == InputLabelPlacement.OutsideTop;

        /// <summary>
        /// Builds the default slot styles in stages, rebuilding them from the current properties on
        /// every call. The stages add a base per slot, then size, horizontal padding, label
        /// placement, variant colors, label color and error styling, each appended with &amp;= to
        /// what the earlier stages built.
        /// </summary>
        private Styles GetStyles()
        {
            // MainWrapper and HelperWrapper start as null, and only the placement switch gives
            // MainWrapper a value. Underlined inputs drop rounding; other variants use the rounded
            // corners for their size.
            var result = new Styles()
            {
                Base = NUI.Styles.Flex & (IsOutsideLeft ? NUI.Styles.FlexRow : NUI.Styles.FlexCol),
                MainWrapper = null,
                Label = NUI.Styles.Absolute & NUI.Styles.OriginTopLeft & NUI.Styles.PE2 & NUI.Styles.MaxWFull & NUI.Styles.Shrink0 & NUI.Styles.Truncate & NUI.Styles.PointerEventsNone,
                InputWrapper = NUI.Styles.Relative & NUI.Styles.WFull & NUI.Styles.InlineFlex & NUI.Styles.GapX3 & NUI.Styles.GapY3 & (IsInside ? NUI.Styles.FlexCol & NUI.Styles.ItemsStart & NUI.Styles.JustifyCenter : NUI.Styles.ItemsCenter) & NUI.Styles.CursorText & (IsUnderlined ? NUI.Styles.RoundedNone : HeroStyles.Rounded[Size]),
                InnerWrapper = NUI.Styles.InlineFlex & NUI.Styles.WFull & NUI.Styles.HFull & NUI.Styles.GapX1,
                Input = NUI.Styles.WFull & NUI.Styles.BgTransparent & NUI.Styles.OutlineNone & HeroStyles.PlaceholderForegroundTextColor._500,
                ClearButton = NUI.Styles.CursorPointer & NUI.Styles.P0p5,
                HelperWrapper = null
            };
            // Inside labels get taller wrappers so the label fits above the text; for example,
            // Medium gives H14 with PY2 when inside and H10 otherwise. A Size outside these three
            // cases adds no size styles.
            switch (Size)
            {
                case Size3.Small:
                    result.Label &= HeroStyles.TextSize.Tiny;
                    // Bordered and faded inside wrappers get the smaller PY1 padding; other
                    // variants get PY1p5.
                    result.InputWrapper &= IsInside ?
                        (NUI.Styles.H12 & (IsBordered || IsFaded ? NUI.Styles.PY1 : NUI.Styles.PY1p5)) :
                        (NUI.Styles.H8);
                    result.InputWrapper &= NUI.Styles.MinH8;
                    result.Input &= HeroStyles.TextSize.Small;
                    result.ClearButton &= HeroStyles.IconSize.Medium;
                    if (IsUnderlined) result.InnerWrapper &= NUI.Styles.PB1;
                    break;
                case Size3.Medium:
                    result.Label &= HeroStyles.TextSize.Small;
                    result.InputWrapper &= IsInside ?
                        (NUI.Styles.H14 & NUI.Styles.PY2) :
                        (NUI.Styles.H10);
                    result.InputWrapper &= NUI.Styles.MinH10;
                    result.Input &= HeroStyles.TextSize.Small;
                    result.ClearButton &= HeroStyles.IconSize.Large;
                    if (IsUnderlined) result.InnerWrapper &= NUI.Styles.PB1p5;
                    break;
                case Size3.Large:
                    result.Label &= HeroStyles.TextSize.Medium;
                    result.InputWrapper &= IsInside ?
                        (NUI.Styles.H16 & NUI.Styles.PY2p5) :
                        (NUI.Styles.H12);
                    result.InputWrapper &= NUI.Styles.MinH12;
                    result.Input &= HeroStyles.TextSize.Medium;
                    result.ClearButton &= HeroStyles.IconSize.Large;
                    if (IsUnderlined) result.InnerWrapper &= NUI.Styles.PB1p5;
                    break;
            }
            // Underlined always gets PX1. Otherwise only a Small input with a label that is not
            // inside gets PX2: Small with Outside gives PX2, while Small with Inside, or any
            // Medium or Large, gives PX3.
            result.InputWrapper &= IsUnderlined ? NUI.Styles.PX1 :
                ((Size == Size3.Small && !IsInside) ? NUI.Styles.PX2 : NUI.Styles.PX3);
            // Flat inputs with an inside label get a little bottom padding in the inner wrapper.
            if (IsInside && IsFlat) result.InnerWrapper &= NUI.Styles.PB0p5;
            // Placement picks the label style. Inside labels use the per-size floating offsets for
            // the variant, and Outside positions the label against the base, centring it
            // vertically for single-line inputs. OutsideLeft lays the base out as a non-wrapping
            // row with the input growing, and OutsideTop stacks the label above the input with
            // bottom padding.
            switch (EffectiveLabelPlacement)
            {
                case InputLabelPlacement.Inside:
                    result.Label &= IsUnderlined ? InputStyles.FloatingLabelInsideUnderlined[Size] :
                        (IsFaded || IsBordered ? InputStyles.FloatingLabelInsideFadedBordered[Size] : InputStyles.FloatingLabelInside[Size]);
                    break;
                case InputLabelPlacement.Outside:
                    result.MainWrapper &= NUI.Styles.Flex & NUI.Styles.FlexCol;
                    result.Label &= InputStyles.FloatingLabelOutside[Size];
                    result.Base &= InputStyles.FloatingLabelOutsideBase[Size];
                    if (!IsMultiline)
                    {
                        result.Base &= NUI.Styles.Relative & NUI.Styles.JustifyEnd;
                        result.Label &= NUI.Styles.PB0 & NUI.Styles.Top1of2 & InputStyles.NegativeTranslateY1of2 & InputStyles.LabelOutsideSingleLine;
                    }
                    break;
                case InputLabelPlacement.OutsideLeft:
                    // When helper text sits below the input, the row aligns to the top and the
                    // label gets top padding, so it lines up with the input rather than with the
                    // centre of input plus helper text.
                    result.Base &= NUI.Styles.FlexNowrap & (HasHelperContent ? NUI.Styles.ItemsStart : NUI.Styles.ItemsCenter);
                    result.InputWrapper &= NUI.Styles.Grow;
                    result.MainWrapper &= NUI.Styles.Flex & NUI.Styles.FlexCol;
                    result.Label &= NUI.Styles.Relative & NUI.Styles.PE2 & NUI.Styles.PS2 & (HasHelperContent ? NUI.Styles.PT3 : null);
                    break;
                case InputLabelPlacement.OutsideTop:
                    result.MainWrapper &= NUI.Styles.Flex & NUI.Styles.FlexCol;
                    result.Label &= NUI.Styles.Relative & NUI.Styles.PB2;
                    break;
            }
            // The variant decides wrapper background and borders. An error swaps in danger colors
            // for Flat and Bordered, while Underlined and Faded keep their colors whatever
            // HasError is.
            switch (EffectiveVariant)
            {
                case InputVariant.Flat:
                    result.InputWrapper &= HasError ? (
                        HeroStyles.BgColor.Danger._50 &
                        HeroStyles.HoverBgColor.Danger._100 &
                        HeroStyles.FocusBgColor.Danger._50
                    ) : (
                        HeroStyles.BgColor[Color]._100 & (
                            (Color == Atoms.Color.Default) ? (
                                HeroStyles.HoverBgColor.Default._200 &
                                HeroStyles.FocusBgColor.Default._200
                            ) : (
                                HeroStyles.HoverBgColor[Color]._50 &
                                HeroStyles.FocusBgColor[Color]._50
                            )
                        )
                    );
                    // Flat inputs also tint text and placeholder with the chosen color, except for
                    // the Default color or an error; the error case gets danger input colors at
                    // the end of GetStyles.
                    result.Input &= (HasError || Color == Atoms.Color.Default) ? null :
                        (HeroStyles.TextColor[Color] & (Color switch
                        {
                            Atoms.Color.Primary or Atoms.Color.Secondary => HeroStyles.PlaceholderTextColor[Color],
                            Atoms.Color.Danger => (HeroStyles.PlaceholderTextColor.Danger & HeroStyles.DarkPlaceholderTextColor.Danger._500),
                            _ => (HeroStyles.PlaceholderTextColor[Color]._600 & HeroStyles.DarkPlaceholderTextColor[Color])
                        }));
                    break;
                case InputVariant.Bordered:
                    result.InputWrapper &= HeroStyles.Border.Medium & (HasError ? HeroStyles.BorderColor.Danger : (
                        HeroStyles.BorderColor[Color]._200 &
                        HeroStyles.HoverBorderColor[Color]._400 &
                        (Color == Atoms.Color.Default ? HeroStyles.FocusBorderColor[Color].Foreground : HeroStyles.FocusBorderColor[Color])
                    ));
                    break;
                case InputVariant.Underlined:
                    result.InputWrapper &= NUI.Styles.PX1 & NUI.Styles.PB0 & NUI.Styles.GapX0 & NUI.Styles.GapY0 &
                        NUI.Styles.Relative & NUI.Styles.BoxBorder &
                        HeroStyles.BorderB.Medium &
                        HeroStyles.BorderColor.Default._200 &
                        HeroStyles.HoverBorderColor.Default._300 &
                        (Color == Atoms.Color.Default ? HeroStyles.FocusBorderColor.Default.Foreground : HeroStyles.FocusBorderColor[Color]);
                    break;
                case InputVariant.Faded:
                    result.InputWrapper &= HeroStyles.BgColor.Default._100 &
                        HeroStyles.Border.Medium &
                        HeroStyles.BorderColor.Default._200 &
                        (Color == Atoms.Color.Default ?
                            HeroStyles.HoverBorderColor.Default._400 & HeroStyles.FocusBorderColor.Default._400
                            : HeroStyles.HoverBorderColor[Color].Base & HeroStyles.FocusBorderColor[Color].Base);
                    break;
            }
            // An error wins for the label color, and OutsideLeft and OutsideTop labels use the
            // plain foreground. Other placements use the color's 600 shade, or the 500 foreground
            // for Default, with the underlined marker class added before it.
            result.Label &= HasError ? HeroStyles.TextColor.Danger :
                (IsOutsideLeft || IsOutsideTop ? HeroStyles.ForegroundTextColor :
                    (IsUnderlined ? InputStyles.LabelUnderlined : null) & (Color == Atoms.Color.Default ?
                        HeroStyles.ForegroundTextColor._500 : HeroStyles.TextColor[Color]._600));
            // An error also colors the input text and placeholder with danger.
            result.Input &= HasError ? (HeroStyles.TextColor.Danger & HeroStyles.PlaceholderTextColor.Danger.Base) : null;
            // InputStyles' rules style the LabelRequired marker so that an asterisk follows the
            // label.
            if (IsRequired) result.Label &= InputStyles.LabelRequired;
            return result;
        }

        /// <summary>
        /// Error text shows only when HasError is set and ErrorText has visible characters.
        /// HasHelperContent also counts a non-blank description, and it steers the OutsideLeft
        /// alignment in GetStyles.
        /// </summary>
        private bool ShouldShowError => HasError && !string.IsNullOrWhiteSpace(ErrorText);
        private bool HasHelperContent => ShouldShowError || !string.IsNullOrWhiteSpace(DescriptionText);

        protected VNode InternalGetNode(Func<Style?, VNode> renderInput)
        {
            // CustomStyles is merged after the computed styles; when it is null, the computed
            // styles pass through unchanged.
            var styles = GetStyles() & CustomStyles;
            var hasLabel = !string.IsNullOrWhiteSpace(Label);
            var hasValue = HasValue;
            // Being filled adds InputFilled, which the CSS rules use to keep the label floated
            // while unfocused; for example, an empty field with StartContent set still counts as
            // filled.
            var isFilled = hasValue || HasPlaceholder || StartContent != null;
            var hasOutsideLabel = IsOutside || IsOutsideLeft || IsOutsideTop;
            var label = !hasLabel ? null : DOM.Text(Label!, (InputStyles.Label & (IsInside ? InputStyles.LabelInside : null)) & styles.Label & LabelStyle);
            var input = renderInput(styles.Input);
            // Disabled takes precedence, so a disabled readonly input gets only the disabled
            // attribute.
            if (IsDisabled)
                input = input.WithCustomAttributes("disabled");
            else if (IsReadonly)
                input = input.WithCustomAttributes("readonly");
            // Inside labels sit above the text, so the content aligns to the bottom; otherwise it
            // centres. The clear button is rendered whenever IsClearable is set, staying in place
            // at Opacity0 while there is no value.
            var innerWrapper = DOM.Div(styles.InnerWrapper & (IsInside && hasLabel ? NUI.Styles.ItemsEnd : NUI.Styles.ItemsCenter),
                StartContent,
                input,
                EndContent,
                !IsClearable ? null : DOM.Div(!hasValue ? NUI.Styles.Opacity0 : NUI.Styles.Opacity70 & NUI.Styles.OpacityHover100, () => ClearContent(),
                    DOM.Icon(Icons.RemoveCircle, styles.ClearButton))
            ).WithAtomRole("inner-wrapper");
            // Error text replaces the description when both would show.
            var helperText = !HasHelperContent ? null : DOM.Div(styles.HelperWrapper,
                ShouldShowError ? DOM.Text(ErrorText!, HeroStyles.TextSize.Tiny & HeroStyles.TextColor.Danger & ErrorTextStyle) :
                    DOM.Text(DescriptionText!, HeroStyles.TextSize.Tiny & HeroStyles.ForegroundTextColor._400 & DescriptionTextStyle));
            // Outside placements wrap the input-wrapper and helper text in a main-wrapper column.
            // Outside keeps the label inside the input-wrapper, while OutsideLeft and OutsideTop
            // leave it out here. Inside uses a fragment, so the input-wrapper and helper text
            // become direct children of the base.
            var mainWrapper = hasOutsideLabel ? DOM.Div(styles.MainWrapper,
                    DOM.Div(styles.InputWrapper,
                        IsOutsideLeft || IsOutsideTop ? null : label,
                        innerWrapper
                    ).WithAtomRole("input-wrapper"),
                    helperText
                ).WithAtomRole("main-wrapper") : DOM.Fragment(DOM.Div(styles.InputWrapper,
                        label,
                        innerWrapper
                    ).WithAtomRole("input-wrapper"),
                    helperText);
            // OutsideLeft and OutsideTop labels go before the main wrapper as a sibling, laid out
            // as a row or column by the Base style. WrapperStyle is appended after the computed
            // base classes.
            return DOM.Div(InputStyles.Input & (!isFilled ? null : InputStyles.InputFilled) & styles.Base & WrapperStyle,
                (IsOutsideLeft || IsOutsideTop) ? label : null,
                mainWrapper
            ).WithFocusToChild().WithAtomRole("base");
        }
    }

    /// <summary>
    /// Shared style classes and theme-dependent CSS rules for the input atom; the theme is read
    /// only by InputFieldRules.
    /// </summary>
    public class InputStyles(HeroTheme theme)
    {
        private readonly HeroTheme theme = theme;

        public static Style Input;
        public static Style InputFilled;
        public static Style Label;
        public static Style LabelRequired;
        public static Style LabelInside;
        public static Style LabelOutsideSingleLine;
        public static Style LabelUnderlined;
        public static Size3Styles FloatingLabelInside = new("floating-label-inside");
        public static Size3Styles FloatingLabelInsideFadedBordered = new("floating-label-inside-faded-bordered");
        public static Size3Styles FloatingLabelInsideUnderlined = new("floating-label-inside-underlined");
        public static Size3Styles FloatingLabelOutsideBase = new("floating-label-outside-base");
        public static Size3Styles FloatingLabelOutside = new("floating-label-outside");
        public static Style NegativeTranslateY1of2;
        public static Style NegativeTranslateX1of2;

        /// <summary>
        /// Runs before the first access to any static member, so DOM registration happens before
        /// the style fields are used.
        /// </summary>
        static InputStyles()
        {
            DOM.RegisterStyles<InputStyles>();
        }

        private Rule[] InputFieldRules
        {
            get
            {
                // Each Size3Values holds three per-size offsets. The inside value, for example, is
                // 50% plus half the label font size minus a few pixels, and the faded/bordered
                // form also subtracts the medium border width.
                Size3Values floatingLabelInside = new("calc(50% + " + theme.FontSize.Tiny + "/2 - 8px)", "calc(50% + " + theme.FontSize.Small + "/2 - 6px)", "calc(50% + " + theme.FontSize.Small + "/2 - 8px)");
                Size3Values floatingLabelInsideFadedBordered = new($"calc(50% + {theme.FontSize.Tiny}/2 - 8px - {theme.BorderWidth.Medium})", $"calc(50% + {theme.FontSize.Small}/2 - 6px - {theme.BorderWidth.Medium})", $"calc(50% + {theme.FontSize.Small}/2 - 8px - {theme.BorderWidth.Medium})");
                Size3Values floatingLabelInsideUnderlined = new("calc(50% + " + theme.FontSize.Tiny + "/2 - 5px)", "calc(50% + " + theme.FontSize.Small + "/2 - 3.5px)", "calc(50% + " + theme.FontSize.Small + "/2 - 4px)");
                Size3Values floatingLabelOutside = new("calc(100% + " + theme.FontSize.Tiny + "/2 + 16px)", "calc(100% + " + theme.FontSize.Small + "/2 + 20px)", "calc(100% + " + theme.FontSize.Small + "/2 + 24px)");
                Size3Values floatingLabelOutsideBase = new("calc(" + theme.FontSize.Small + " + 8px)", "calc(" + theme.FontSize.Small + " + 10px)", "calc(" + theme.FontSize.Small + " + 12px)");
                // Any LabelRequired element under an input gets a danger-colored '*' through
                // :after. Under an input that is filled, focused, or not showing its placeholder,
                // inside labels scale to 85%, single-line outside labels move to the start in the
                // foreground color, underlined labels take the foreground color, and the floating
                // label classes shift up by their per-size offsets. Outside placements also get a
                // per-size top margin through DOM.MarginTop.
                return DOM.RuleSet(
                    DOM.Def(Input,
                        DOM.ChildDef(LabelRequired, DOM.AndDef(":after",
                            DOM.Content("'*'"),
                            HeroStyles.TextColor.Danger.Base, Styles.MS0p5)),
                        DOM.AndDef([$".{InputFilled}", ":focus-within", $":has(input:not(:placeholder-shown))"],
                            DOM.ChildDef(LabelInside, Styles.Scale85),
                            DOM.ChildDef(LabelOutsideSingleLine, [Styles.Start0, HeroStyles.ForegroundTextColor.Base]),
                            DOM.ChildDef(LabelUnderlined, HeroStyles.ForegroundTextColor.Base),
                            DOM.Def(FloatingLabelInside.GetRules(floatingLabelInside, NegativeTranslateY)),
                            DOM.Def(FloatingLabelInsideFadedBordered.GetRules(floatingLabelInsideFadedBordered, NegativeTranslateY)),
                            DOM.Def(FloatingLabelInsideUnderlined.GetRules(floatingLabelInsideUnderlined, NegativeTranslateY)),
                            DOM.Def(FloatingLabelOutside.GetRules(floatingLabelOutside, NegativeTranslateY))
                        ),
                        DOM.Def(FloatingLabelOutsideBase.GetRules(floatingLabelOutsideBase, DOM.MarginTop, DOM.AndDef))
                    ),
                    DOM.Def(NegativeTranslateY1of2, NegativeTranslateY("50%")),
                    DOM.Def(NegativeTranslateX1of2, NegativeTranslateX("50%"))
                );
            }
        }

        /// <summary>
        /// Negates the given length inside calc; for example, "50%" becomes translate "0 calc(50% *
        /// -1)", which moves the element up by half its own height.
        /// </summary>
        private static Declaration NegativeTranslateY(string val) => new("translate", "0 calc(" + val + " * -1)");
        private static Declaration NegativeTranslateX(string val) => new("translate", "calc(" + val + " * -1) 0");
    }
}
