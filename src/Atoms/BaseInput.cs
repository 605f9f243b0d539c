/*
 * Builds the shared visual tree and style set for text inputs, leaving the actual input element,
 * the value and placeholder checks, and clearing to subclasses. GetStyles derives per-part styles
 * from size, effective variant, effective label placement, color, error and required state.
 * InternalGetNode merges those styles with CustomStyles and passes the input style to a render
 * callback from the subclass. It then arranges label, start and end content, clear button and
 * helper text into nested wrappers. The static defaults apply to every instance that leaves its
 * own Variant or LabelPlacement null.
 */
using static ALBELOR.NUI.Atoms.InputLabelPlacement;
using Styles = ALBELOR.NUI.Atoms.BaseInput.Styles;

namespace ALBELOR.NUI.Atoms
{
    /// <summary>
    /// Subclasses supply the three abstract members below and pass a render callback to
    /// InternalGetNode, which hands that callback the computed input style.
    /// </summary>
    public abstract class BaseInput : Atom<Input>, IInput
    {
        #region Properties

        /// <summary>
        /// InternalGetNode reads this once per render. It fades the clear button in or out and,
        /// together with HasPlaceholder and StartContent, decides whether the filled style is
        /// added.
        /// </summary>
        protected abstract bool HasValue { get; }
        protected abstract bool HasPlaceholder { get; }

        /// <summary>
        /// Invoked when the clear button is clicked; that button exists only while IsClearable is
        /// set.
        /// </summary>
        protected abstract void ClearContent();

        #endregion
        #region Implementation of IHasLabel

        public string? Label { get; set; }

        #endregion
        #region Implementation of IHasColor

        public Color Color { get; set; }

        #endregion
        #region Implementation of IHasSize3

        public Size3 Size { get; set; }

        #endregion
        #region Implementation of IHasInputVariant

        /// <summary>
        /// Static, so changing it affects every input whose Variant is null the next time its
        /// styles are built.
        /// </summary>
        public static InputVariant DefaultVariant { get; set; } = InputVariant.Flat;

        public InputVariant? Variant { get; set; }

        private InputVariant EffectiveVariant => Variant ?? DefaultVariant;
        #endregion
        #region Implementation of IHasInputLabelPlacement

        public static InputLabelPlacement DefaultLabelPlacement { get; set; } = Inside;

        public InputLabelPlacement? LabelPlacement { get; set; }

        /// <summary>
        /// An explicit LabelPlacement always wins. Otherwise a non-empty Label uses
        /// DefaultLabelPlacement and a null or empty Label falls back to Outside. For example,
        /// Label null with LabelPlacement null gives Outside even when DefaultLabelPlacement is
        /// Inside.
        /// </summary>
        private InputLabelPlacement EffectiveLabelPlacement => LabelPlacement ?? (!string.IsNullOrEmpty(Label) ? DefaultLabelPlacement : Outside);
        #endregion
        #region Implementation of ICanBeClearable

        public bool IsClearable { get; set; }

        #endregion
        #region Implementation of ICanBeMultiline

        public bool IsMultiline { get; set; }

        #endregion
        #region Implementation of ICanBeReadonly

        public bool IsReadonly { get; set; }

        #endregion
        #region Implementation of ICanBeDisabled

        public bool IsDisabled { get; set; }

        #endregion
        #region Implementation of ICanBeRequired

        public bool IsRequired { get; set; }

        #endregion
        #region Implementation of IHasError

        public bool HasError { get; set; }

        #endregion
        #region Implementation of IHasErrorText

        public string? ErrorText { get; set; }

        #endregion
        #region Implementation of IHasDescriptionText

        public string? DescriptionText { get; set; }

        #endregion
        #region Implementation of IHasStartContent

        public VNode? StartContent { get; set; }

        #endregion
        #region Implementation of IHasEndContent

        public VNode? EndContent { get; set; }

        #endregion
        #region Implementation of IHasLabelStyle

        public Style? LabelStyle { get; set; }

        #endregion
        #region Implementation of IHasErrorTextStyle

        public Style? ErrorTextStyle { get; set; }

        #endregion
        #region Implementation of IHasDescriptionTextStyle

        public Style? DescriptionTextStyle { get; set; }

        #endregion
        #region Implementation of IHasCustomStyles

        public Styles? CustomStyles { get; set; }

        #endregion

        /// <summary>
        /// These shorthands are re-evaluated on every access, so styles follow Variant,
        /// LabelPlacement or Label changes made between renders.
        /// </summary>
        private bool IsFlat => EffectiveVariant == InputVariant.Flat;
        private bool IsBordered => EffectiveVariant == InputVariant.Bordered;
        private bool IsUnderlined => EffectiveVariant == InputVariant.Underlined;
        private bool IsFaded => EffectiveVariant == InputVariant.Faded;
        private bool IsInside => EffectiveLabelPlacement == Inside;
        private bool IsOutside => EffectiveLabelPlacement == Outside;
        private bool IsOutsideLeft => EffectiveLabelPlacement == OutsideLeft;
        private bool IsOutsideTop => EffectiveLabelPlacement == OutsideTop;

        /// <summary>
        /// Builds a new Styles on each call. It starts from base values, then adds size, horizontal
        /// padding, placement, variant and colour rules in that order. Each step combines with
        /// &amp;= onto what earlier steps set.
        /// </summary>
        private Styles GetStyles()
        {
            // Only OutsideLeft lays the base out as a row so the label sits beside the field;
            // every other placement uses a column.
            Styles styles = new()
            {
                Base = Flex & (IsOutsideLeft ? FlexRow : FlexCol),
                MainWrapper = null!,
                Label = Absolute & OriginTopLeft & PE2 & MaxWFull & Shrink0 & Truncate & PointerEventsNone,
                InputWrapper = Relative & WFull & InlineFlex & GapX3 & GapY3 & (IsInside ? FlexCol & ItemsStart & JustifyCenter : ItemsCenter) & CursorText & (IsUnderlined ? RoundedNone : HeroStyles.Rounded[Size]),
                InnerWrapper = InlineFlex & WFull & HFull & GapX1,
                Input = WFull & BgTransparent & OutlineNone & HeroStyles.PlaceholderForegroundTextColor._500,
                ClearButton = CursorPointer & P0p5,
                HelperWrapper = null!
            };

            // Size picks label and input text sizes and the wrapper height, and Inside placements
            // get taller wrappers. Example: Small, Inside, Bordered gives H12 with PY1, Small,
            // Inside, Flat gives H12 with PY1p5, and Small, Outside gives H8; each case also adds
            // its minimum height.
            switch (Size)
            {
                case Size3.Small:
                    styles.Label &= HeroStyles.TextSize.Tiny;
                    styles.InputWrapper &= (IsInside ? H12 & (IsBordered || IsFaded ? PY1 : PY1p5) : H8) & MinH8;
                    styles.Input &= HeroStyles.TextSize.Small;
                    styles.ClearButton &= HeroStyles.IconSize.Medium;
                    if (IsUnderlined)
                        styles.InnerWrapper &= PB1;
                    break;
                case Size3.Medium:
                    styles.Label &= HeroStyles.TextSize.Small;
                    styles.InputWrapper &= (IsInside ? H14 & PY2 : H10) & MinH10;
                    styles.Input &= HeroStyles.TextSize.Small;
                    styles.ClearButton &= HeroStyles.IconSize.Large;
                    if (IsUnderlined)
                        styles.InnerWrapper &= PB1p5;
                    break;
                case Size3.Large:
                    styles.Label &= HeroStyles.TextSize.Medium;
                    styles.InputWrapper &= (IsInside ? H16 & PY2p5 : H12) & MinH12;
                    styles.Input &= HeroStyles.TextSize.Medium;
                    styles.ClearButton &= HeroStyles.IconSize.Large;
                    if (IsUnderlined)
                        styles.InnerWrapper &= PB1p5;
                    break;
            }
            // For horizontal padding, Underlined always gets PX1; otherwise Small with a
            // non-Inside label gets PX2 and everything else gets PX3. For example, Medium,
            // Outside, Flat gives PX3.
            styles.InputWrapper &= IsUnderlined ? PX1 : Size == Size3.Small && !IsInside ? PX2 : PX3;

            // Flat inputs with an inside label get extra bottom padding on the inner wrapper.
            if (IsInside && IsFlat)
                styles.InnerWrapper &= PB0p5;

            // Placement decides label positioning and whether MainWrapper gets a column flex.
            // Inside leaves MainWrapper untouched because InternalGetNode does not use it for that
            // placement.
            switch (EffectiveLabelPlacement)
            {
                case Inside:
                    styles.Label &= IsUnderlined
                        ? InputStyles.FloatingLabelInsideUnderlined[Size]
                        : IsFaded || IsBordered ? InputStyles.FloatingLabelInsideFadedBordered[Size] : InputStyles.FloatingLabelInside[Size];
                    break;
                case Outside:
                    styles.MainWrapper &= Flex & FlexCol;
                    styles.Label &= InputStyles.FloatingLabelOutside[Size];
                    styles.Base &= InputStyles.FloatingLabelOutsideBase[Size];

                    // Single-line Outside inputs keep the label absolutely positioned at half
                    // height, shifted up by half of itself and raised with Z20, and the base is
                    // made relative and aligned to the end. Multiline Outside inputs skip these
                    // additions.
                    if (!IsMultiline)
                    {
                        styles.Base &= Relative & JustifyEnd;
                        styles.Label &= PB0 & Z20 & Top1of2 & InputStyles.NegativeTranslateY1of2 & InputStyles.LabelOutsideSingleLine;
                    }
                    break;
                case OutsideLeft:
                    // When helper text is shown, the row aligns items to the start and the label
                    // gains PT3; otherwise items are centred.
                    styles.Base &= FlexNowrap & (HasHelperContent ? ItemsStart : ItemsCenter);
                    styles.InputWrapper &= Grow;
                    styles.MainWrapper &= Flex & FlexCol;
                    styles.Label &= Relative & PE2 & PS2 & (HasHelperContent ? PT3 : null);
                    break;
                case OutsideTop:
                    styles.MainWrapper &= Flex & FlexCol;
                    styles.Label &= Relative & PB2;
                    break;
            }

            // Variant sets the wrapper background or border. HasError replaces the colour choices
            // with danger shades where the variant checks it, and Color.Default uses neutral hover
            // and focus shades instead of the colour palette.
            switch (EffectiveVariant)
            {
                case InputVariant.Flat:
                    styles.InputWrapper &= HasError ? HeroStyles.BgColor.Danger._50 & HeroStyles.HoverBgColor.Danger._100 & HeroStyles.FocusBgColor.Danger._50 : HeroStyles.BgColor[Color]._100 & (Color == Color.Default ? HeroStyles.HoverBgColor.Default._200 & HeroStyles.FocusBgColor.Default._200 : HeroStyles.HoverBgColor[Color]._50 & HeroStyles.FocusBgColor[Color]._50);
                    // Input text and placeholder colours are set here only for a non-default
                    // colour without error; the error case gets its danger text near the end of
                    // this method.
                    styles.Input &= HasError || Color == Color.Default ? null : HeroStyles.TextColor[Color] & (Color switch
                    {
                        Color.Primary or Color.Secondary => HeroStyles.PlaceholderTextColor[Color],
                        Color.Danger => HeroStyles.PlaceholderTextColor.Danger & HeroStyles.DarkPlaceholderTextColor.Danger._500,
                        _ => HeroStyles.PlaceholderTextColor[Color]._600 & HeroStyles.DarkPlaceholderTextColor[Color]
                    });
                    break;
                case InputVariant.Bordered:
                    styles.InputWrapper &= HeroStyles.Border.Medium & (HasError ? HeroStyles.BorderColor.Danger : HeroStyles.BorderColor[Color]._200 & HeroStyles.HoverBorderColor[Color]._400 & (Color == Color.Default ? HeroStyles.FocusBorderColor[Color].Foreground : HeroStyles.FocusBorderColor[Color]));
                    break;
                case InputVariant.Underlined:
                    styles.InputWrapper &= PX1 & PB0 & GapX0 & GapY0 & Relative & BoxBorder & HeroStyles.BorderB.Medium & HeroStyles.BorderColor.Default._200 & HeroStyles.HoverBorderColor.Default._300 & (Color == Color.Default ? HeroStyles.FocusBorderColor.Default.Foreground : HeroStyles.FocusBorderColor[Color]);
                    break;
                case InputVariant.Faded:
                    styles.InputWrapper &= HeroStyles.BgColor.Default._100 & HeroStyles.Border.Medium & HeroStyles.BorderColor.Default._200 & (Color == Color.Default ? HeroStyles.HoverBorderColor.Default._400 & HeroStyles.FocusBorderColor.Default._400 : HeroStyles.HoverBorderColor[Color].Base & HeroStyles.FocusBorderColor[Color].Base);
                    break;
            }
            // Label colour precedence is error first, then plain foreground for OutsideLeft or
            // OutsideTop, else a colour-based shade, plus an underline-specific style when
            // Underlined.
            styles.Label &= HasError
                ? HeroStyles.TextColor.Danger
                : IsOutsideLeft || IsOutsideTop
                    ? HeroStyles.ForegroundTextColor
                    : (IsUnderlined ? InputStyles.LabelUnderlined : null) & (Color == Color.Default ? HeroStyles.ForegroundTextColor._500 : HeroStyles.TextColor[Color]._600);
            styles.Input &= HasError ? HeroStyles.TextColor.Danger & HeroStyles.PlaceholderTextColor.Danger.Base : null;

            // The required marker style is added last, regardless of error state or placement.
            if (IsRequired)
                styles.Label &= InputStyles.LabelRequired;

            return styles;
        }

        /// <summary>
        /// Error text shows only when HasError is set and ErrorText has non-whitespace content, and
        /// it then takes the place of the description text.
        /// </summary>
        private bool ShouldShowError => HasError && !string.IsNullOrWhiteSpace(ErrorText);
        private bool HasHelperContent => ShouldShowError || !string.IsNullOrWhiteSpace(DescriptionText);

        /// <summary>
        /// renderInput receives the merged Input style and returns the input node, which is then
        /// marked disabled or readonly and wrapped. Nothing is cached, so each call rebuilds the
        /// whole tree and recomputes styles.
        /// </summary>
        protected VNode InternalGetNode(Func<Style, VNode> renderInput)
        {
            // CustomStyles are combined after the computed styles, part by part; a null
            // CustomStyles leaves the computed set unchanged.
            Styles styles = GetStyles() & CustomStyles;

            var hasLabel = !string.IsNullOrWhiteSpace(Label);
            var hasValue = HasValue;
            // The filled flag adds InputFilled to the base; a start adornment counts as filled
            // just as a value or placeholder does.
            var isFilled = hasValue || HasPlaceholder || StartContent is not null;

            var hasOutsideLabel = IsOutside || IsOutsideLeft || IsOutsideTop;

            // Inside placements add the LabelInside style, and LabelStyle is combined last so
            // per-instance label styling follows the computed one.
            VNode label = !hasLabel
                ? null!
                : T.Text(Label!, InputStyles.Label & (IsInside ? InputStyles.LabelInside : null) & styles.Label & LabelStyle);

            VNode input = renderInput(styles.Input);

            // Disabled takes precedence: an input that is both disabled and readonly only gets the
            // disabled attribute.
            if (IsDisabled)
                input = input.WithCustomAttributes("disabled");
            else if (IsReadonly)
                input = input.WithCustomAttributes("readonly");

            VNode innerWrapper = T.Div(styles.InnerWrapper & (IsInside && hasLabel ? ItemsEnd : ItemsCenter), [
                StartContent,
                input,
                EndContent,
                !IsClearable ? null : T.Div(!hasValue ? Opacity0 : (Opacity70 & OpacityHover100), () => ClearContent(), [
                    DOM.Icon(Icons.RemoveCircle, styles.ClearButton)
                ])
            ]).WithAtomRole("inner-wrapper");

            // Helper content holds either the error or the description, never both.
            VNode helperWrapper = !HasHelperContent ? null! : T.Div(styles.HelperWrapper, [
                ShouldShowError
                    ? T.Text(ErrorText!, HeroStyles.TextSize.Tiny & HeroStyles.TextColor.Danger & ErrorTextStyle)
                    : T.Text(DescriptionText!, HeroStyles.TextSize.Tiny & HeroStyles.ForegroundTextColor._400 & DescriptionTextStyle)
            ]);

            // Inside uses a fragment with the label in the input wrapper. Outside keeps the label
            // there but adds MainWrapper around it and the helper. OutsideLeft and OutsideTop drop
            // the label here and place it on the base instead.
            VNode mainWrapper = hasOutsideLabel ? T.Div(styles.MainWrapper, [
                T.Div(styles.InputWrapper, [
                    !IsOutsideLeft && !IsOutsideTop ? label : null,
                    innerWrapper
                ]).WithAtomRole("input-wrapper"),
                helperWrapper
            ]).WithAtomRole("main-wrapper") : T.Fragment([
                T.Div(styles.InputWrapper, [
                    label,
                    innerWrapper
                ]).WithAtomRole("input-wrapper"),
                helperWrapper
            ]);

            // WrapperStyle is combined after styles.Base. The label appears at this level only for
            // OutsideLeft and OutsideTop, ahead of the main wrapper.
            return T.Div(InputStyles.Input & (isFilled ? InputStyles.InputFilled : null) & styles.Base & WrapperStyle,
            [
                IsOutsideLeft || IsOutsideTop ? label : null,
                mainWrapper
            ]).WithFocusToChild().WithAtomRole("base");
        }

        /// <summary>
        /// A custom style block for an <see cref="Input"/>.
        /// </summary>
        [AutoAmpersandOperator]
        public class Styles
        {
            /// <summary>
            /// Styles that are always applied to the base <see cref="HTMLDivElement"/> element.
            /// </summary>
            public Style Base { get; set; } = default!;
            /// <summary>
            /// Column container around the input wrapper and helper text, used only when the label
            /// placement is one of the outside kinds.
            /// </summary>
            public Style MainWrapper { get; set; } = default!;
            /// <summary>
            /// Styles that are always applied to the label.
            /// </summary>
            public Style Label { get; set; } = default!;
            /// <summary>
            /// Styles that are always applied to the input wrapper div.
            /// </summary>
            public Style InputWrapper { get; set; } = default!;
            /// <summary>
            /// Styles that are always applied to the inner wrapper div.
            /// </summary>
            public Style InnerWrapper { get; set; } = default!;
            /// <summary>
            /// Styles that are always applied to the input.
            /// </summary>
            public Style Input { get; set; } = default!;
            /// <summary>
            /// Styles that are always applied to the clear button.
            /// </summary>
            public Style ClearButton { get; set; } = default!;
            /// <summary>
            /// Container for the error or description text under the field.
            /// </summary>
            public Style HelperWrapper { get; set; } = default!;

            /// <summary>
            /// Combines two style blocks part by part; when either side is null the other is
            /// returned unchanged, so a null block adds nothing.
            /// </summary>
            [return: NotNullIfNotNull(nameof(left)), NotNullIfNotNull(nameof(right))]
            public static Styles? operator &(Styles? left, Styles? right) => left is null
                ? right
                : right is null
                    ? left
                    : new()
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
}
