/*
 * Builds the stylesheet's utility rules as arrays: alignment, placement, flex order, float, clear,
 * position, select, shadows, a floating-label input field and backdrop filters. Each property is
 * expression-bodied, so it builds its rules anew through RuleSet and Def on every read. The first
 * Def argument is a selector or a name; the interpolated selectors in InputFieldRules show these
 * names being used as CSS class names. The input field rules and the backdrop rules share helpers:
 * InputFieldLabelSmall, OutlineNone, Ring0 and BackdropFilterValue.
 */
using static ALBELOR.CSS.DOM;

using ALBELOR.CSS;
using ALBELOR.Tools;

namespace ALBELOR.NUI;

public partial class Styles {
    /// <summary>
    /// Alignment utilities for align-content, align-items and align-self. The "safe" variants use
    /// CSS safe alignment, which falls back to start when the item would overflow its container.
    /// The content and items groups use flex-start/flex-end, while the self group uses start/end.
    /// </summary>
    public Rule[] Align => RuleSet(
        Def(ContentNormal, AlignContent("normal")),
        Def(ContentCenter, AlignContent("center")),
        Def(ContentStart, AlignContent("flex-start")),
        Def(ContentEnd, AlignContent("flex-end")),
        Def(ContentBetween, AlignContent("space-between")),
        Def(ContentAround, AlignContent("space-around")),
        Def(ContentEvenly, AlignContent("space-evenly")),
        Def(ContentBaseline, AlignContent("baseline")),
        Def(ContentStretch, AlignContent("stretch")),

        Def(ItemsStart, AlignItems("flex-start")),
        Def(ItemsEnd, AlignItems("flex-end")),
        Def(ItemsEndSafe, AlignItems("safe flex-end")),
        Def(ItemsCenter, AlignItems("center")),
        Def(ItemsCenterSafe, AlignItems("safe center")),
        Def(ItemsBaseline, AlignItems("baseline")),
        Def(ItemsBaselineLast, AlignItems("last baseline")),
        Def(ItemsStretch, AlignItems("stretch")),

        Def(SelfAuto, AlignSelf("auto")),
        Def(SelfStart, AlignSelf("start")),
        Def(SelfEnd, AlignSelf("end")),
        Def(SelfEndSafe, AlignSelf("safe end")),
        Def(SelfCenter, AlignSelf("center")),
        Def(SelfCenterSafe, AlignSelf("safe center")),
        Def(SelfStretch, AlignSelf("stretch")),
        Def(SelfBaseline, AlignSelf("baseline")),
        Def(SelfBaselineLast, AlignSelf("last baseline"))
    );

    /// <summary>
    /// Shorthand place-content, place-items and place-self utilities, each given a single value
    /// that the shorthand applies to the alignment on both axes. The content group alone offers the
    /// space-* distributions, and the self group alone offers auto.
    /// </summary>
    public Rule[] Place => RuleSet(

        Def(PlaceContentCenter, PlaceContent("center")),
        Def(PlaceContentCenterSafe, PlaceContent("safe center")),
        Def(PlaceContentStart, PlaceContent("start")),
        Def(PlaceContentEnd, PlaceContent("end")),
        Def(PlaceContentEndSafe, PlaceContent("safe end")),
        Def(PlaceContentBetween, PlaceContent("space-between")),
        Def(PlaceContentAround, PlaceContent("space-around")),
        Def(PlaceContentEvenly, PlaceContent("space-evenly")),
        Def(PlaceContentBaseline, PlaceContent("baseline")),
        Def(PlaceContentStretch, PlaceContent("stretch")),

        Def(PlaceItemsStart, PlaceItems("start")),
        Def(PlaceItemsEnd, PlaceItems("end")),
        Def(PlaceItemsEndSafe, PlaceItems("safe end")),
        Def(PlaceItemsCenter, PlaceItems("center")),
        Def(PlaceItemsCenterSafe, PlaceItems("safe center")),
        Def(PlaceItemsBaseline, PlaceItems("baseline")),
        Def(PlaceItemsStretch, PlaceItems("stretch")),

        Def(PlaceSelfAuto, PlaceSelf("auto")),
        Def(PlaceSelfStart, PlaceSelf("start")),
        Def(PlaceSelfEnd, PlaceSelf("end")),
        Def(PlaceSelfEndSafe, PlaceSelf("safe end")),
        Def(PlaceSelfCenter, PlaceSelf("center")),
        Def(PlaceSelfCenterSafe, PlaceSelf("safe center")),
        Def(PlaceSelfStretch, PlaceSelf("stretch"))
    );

    /// <summary>
    /// Flex and grid order utilities: 1 to 12, -1 to -12, plus first, last and none. OrderFirst and
    /// OrderLast use ±9999 so they sit outside every numbered step. For example, an item with
    /// OrderFirst (-9999) comes before one with OrderMinus12 (-12), which comes before OrderNone
    /// (0).
    /// </summary>
    public Rule[] Order => RuleSet(

        Def(Order1, new Declaration("order", "1")),
        Def(Order2, new Declaration("order", "2")),
        Def(Order3, new Declaration("order", "3")),
        Def(Order4, new Declaration("order", "4")),
        Def(Order5, new Declaration("order", "5")),
        Def(Order6, new Declaration("order", "6")),
        Def(Order7, new Declaration("order", "7")),
        Def(Order8, new Declaration("order", "8")),
        Def(Order9, new Declaration("order", "9")),
        Def(Order10, new Declaration("order", "10")),
        Def(Order11, new Declaration("order", "11")),
        Def(Order12, new Declaration("order", "12")),

        Def(OrderMinus1, new Declaration("order", "-1")),
        Def(OrderMinus2, new Declaration("order", "-2")),
        Def(OrderMinus3, new Declaration("order", "-3")),
        Def(OrderMinus4, new Declaration("order", "-4")),
        Def(OrderMinus5, new Declaration("order", "-5")),
        Def(OrderMinus6, new Declaration("order", "-6")),
        Def(OrderMinus7, new Declaration("order", "-7")),
        Def(OrderMinus8, new Declaration("order", "-8")),
        Def(OrderMinus9, new Declaration("order", "-9")),
        Def(OrderMinus10, new Declaration("order", "-10")),
        Def(OrderMinus11, new Declaration("order", "-11")),
        Def(OrderMinus12, new Declaration("order", "-12")),

        Def(OrderFirst, new Declaration("order", "-9999")),
        Def(OrderLast, new Declaration("order", "9999")),
        Def(OrderNone, new Declaration("order", "0"))
    );

    /// <summary>
    /// Public catch-all set of single-property utilities for float, clear, position, color,
    /// user-select and box shadow, preceded by a global border reset.
    /// </summary>
    public Rule[] AllDefs => RuleSet(

        // Border
        // ================
        Def("*, :after, :before", Border("0px transparent solid")),
        // ================

        // Float
        // ================
        Def(FloatStart, Float("inline-start")),
        Def(FloatEnd, Float("inline-end")),
        Def(FloatLeft, Float("left")),
        Def(FloatRight, Float("right")),
        Def(FloatNone, Float("none")),
        // ================

        // Clear
        // ================
        Def(ClearStart, Clear("inline-start")),
        Def(ClearEnd, Clear("inline-end")),
        Def(ClearLeft, Clear("left")),
        Def(ClearRight, Clear("right")),
        Def(ClearBoth, Clear("both")),
        Def(ClearNone, Clear("none")),
        // ================

        // Positioning
        // ================
        Def(Static, Position("static")),
        Def(Fixed, Position("fixed")),
        Def(Absolute, Position("absolute")),
        Def(Relative, Position("relative")),
        Def(Sticky, Position("sticky")),
        // ================

        // Colors
        // ================
        Def(White, Color("white")),
        Def(Black, Color("black")),
        // ================

        
        // Select
        // ================
        Def(SelectNone, UserSelect("none")),
        Def(SelectText, UserSelect("text")),
        Def(SelectAll, UserSelect("all")),
        Def(SelectAuto, UserSelect("auto")),
        // ================

        // BoxShadow
        // ================
        Def(ShadowSm, BoxShadow("0 1px 2px 0 rgb(0 0 0 / 0.05)")),
        Def(Shadow, BoxShadow("0 1px 3px 0 rgb(0 0 0 / 0.1), 0 1px 2px -1px rgb(0 0 0 / 0.1)")),
        Def(ShadowMd, BoxShadow("0 4px 6px -1px rgb(0 0 0 / 0.1), 0 2px 4px -2px rgb(0 0 0 / 0.1) ")),
        Def(ShadowLg, BoxShadow("0 10px 15px -3px rgb(0 0 0 / 0.1), 0 4px 6px -4px rgb(0 0 0 / 0.1)")),
        Def(ShadowXl, BoxShadow("0 20px 25px -5px rgb(0 0 0 / 0.1), 0 8px 10px -6px rgb(0 0 0 / 0.1)"))
        // ================
    );

    /// <summary>
    /// Focus helpers used as arguments in InputFieldRules. OutlineNone keeps a 2px transparent
    /// outline offset by 2px rather than removing the outline. Ring0 builds a box-shadow with zero
    /// x, y and blur, a spread of RingOffsetWidth pixels and RingColor, prefixed by RingInset.
    /// </summary>
    Rule[] MiscRules => RuleSet(

        Def(OutlineNone, Outline("2px solid transparent"), OutlineOffset("2px")),
        Def(Ring0, BoxShadow($"{RingInset} 0 0 0 {RingOffsetWidth}px {RingColor}"))

    );

    /// <summary>
    /// Floated label state: moved up 1rem, shrunk to 75% from its origin, 0.5rem from the top,
    /// padded and backed with white. It is static and rebuilt on each read, and it is applied both
    /// as the label's base state and when its input has focus.
    /// </summary>
    static Rule InputFieldLabelSmall => Def(Transform("translateY(-1rem) scale(75%)"), TransformOrigin("0"), Top("0.5rem"), PaddingLeft("0.5rem"), PaddingRight("0.5rem"), BgWhite);

    /// <summary>
    /// Floating-label text field. The label needs position absolute and pointer-events none, and it
    /// must follow the input as a sibling, because the ~ selectors only match later siblings.
    /// </summary>
    Rule[] InputFieldRules => RuleSet(

         Def(InputFieldText,
             Display("block"),
             PaddingLeft("0.625rem"), PaddingRight("0.625rem"), PaddingTop("1rem"), PaddingBottom("0.625rem"),
             Width("100%"), RoundedLg, BorderWidth("1px"), BorderColor("rgb(209 213 219)"), BorderStyle("solid"),
             BackgroundColor("transparent"),
             Appearance("none"),
             AndDef(":focus",
                 OutlineNone, Ring0,
                 BorderColor(CIColor2)
             ),
             AndDef(":focus-within",
                 OutlineNone, Ring0,
                 BorderColor(CIColor2)
             ),
             AndDef(InputErroneous, BorderRed500)
         ),

         Def(InputFieldLabel,
             Absolute, TextSm, TextGray500, Left("0.25rem"), TransitionDuration(".3s"),
             InputFieldLabelSmall,
             PointerEventsNone
         ),

         Def($"div:not(.{InputFilled}) > .{InputFieldText}:placeholder-shown~.{InputFieldLabel}",
            Transform("scale(1) translateY(-50%)"),
            Top("50%"),
             PaddingTop("0.2rem"),
            BgTransparent
         ),

         Def($"div:not(.{InputFilled}) > .{InputFieldText}:focus~.{InputFieldLabel}",
             InputFieldLabelSmall,
             Color(CIColor2)
         ),

         Def(InputFieldWithIcon,
             DirectChildDef(":nth-child(1)",
                 Position("absolute"), Left("1rem"), Top("1rem")
             ),
             DirectChildDef(":nth-child(2)",
                PaddingLeft("2.5rem")
            )
         ),

         Def($".{InputFieldWithIcon}:not(.{InputFilled}) > .{InputFieldText}:placeholder-shown~.{InputFieldLabel}",
             Left("2rem")
         ),

         Def($".{InputFieldWithIcon}:not(.{InputFilled}) > .{InputFieldText}:focus~.{InputFieldLabel}",
             Left("0.25rem")
         )
    );

    /// <summary>
    /// Backdrop blur: registers --tw-backdrop-blur as a non-inheriting custom property and applies
    /// BackdropFilterValue under BackdropBlurSelector. The size classes only set
    /// BackdropBlurVariable, from blur(4px) for Xs up to blur(64px) for 3xl; the filter itself
    /// comes from BackdropFilterValue.
    /// </summary>
    Rule[] DefBackdropBlur => RuleSet(

        Def("@property --tw-backdrop-blur", NoInheritance),

        Def(BackdropBlurSelector, BackdropFilter(BackdropFilterValue)),

        Def(BackdropBlurNone, new Declaration(BackdropBlurVariable, "")),
        Def(BackdropBlurXs, new Declaration(BackdropBlurVariable, "blur(4px)")),
        Def(BackdropBlurSm, new Declaration(BackdropBlurVariable, "blur(8px)")),
        Def(BackdropBlurMd, new Declaration(BackdropBlurVariable, "blur(12px)")),
        Def(BackdropBlurLg, new Declaration(BackdropBlurVariable, "blur(16px)")),
        Def(BackdropBlurXl, new Declaration(BackdropBlurVariable, "blur(24px)")),
        Def(BackdropBlur2xl,new Declaration(BackdropBlurVariable, "blur(40px)")),
        Def(BackdropBlur3xl, new Declaration(BackdropBlurVariable, "blur(64px)"))
    );

    /// <summary>
    /// Registers the brightness custom property as non-inherited and applies the shared
    /// BackdropFilterValue under its own selector. Unlike blur, no value classes are defined in
    /// this set.
    /// </summary>
    Rule[] DefBackdropBrightness => RuleSet(
        
        Def("@property --tw-backdrop-brightness", NoInheritance),

        Def(BackdropBrightnessSelector, BackdropFilter(BackdropFilterValue))
    );

    /// <summary>
    /// Contrast set, built the same way: a non-inheriting property registration plus the shared
    /// backdrop filter under BackdropContrastSelector.
    /// </summary>
    Rule[] DefBackdropContrast => RuleSet(
        
        Def("@property --tw-backdrop-contrast", NoInheritance),

        Def(BackdropContrastSelector, BackdropFilter(BackdropFilterValue))
    );

    /// <summary>
    /// Grayscale set: a property registration with NoInheritance, and BackdropFilterValue applied
    /// under BackdropGrayscaleSelector.
    /// </summary>
    Rule[] DefBackdropGrayscale => RuleSet(
        
        Def("@property --tw-backdrop-grayscale", NoInheritance),

        Def(BackdropGrayscaleSelector, BackdropFilter(BackdropFilterValue))
    );
    /// <summary>
    /// Hue-rotate set, built the same way: it registers --tw-backdrop-hue-rotate and applies the
    /// shared backdrop filter.
    /// </summary>
    Rule[] DefBackdropHuerotate => RuleSet(

        Def("@property --tw-backdrop-hue-rotate", NoInheritance),

        Def(BackdropHuerotateSelector, BackdropFilter(BackdropFilterValue))
    );

    /// <summary>
    /// Invert set: a non-inherited property registration plus BackdropFilterValue under
    /// BackdropInvertSelector.
    /// </summary>
    Rule[] DefBackdropInvert => RuleSet(

        Def("@property --tw-backdrop-invert", NoInheritance),

        Def(BackdropInvertSelector, BackdropFilter(BackdropFilterValue))
    );

    /// <summary>
    /// Opacity set: it registers --tw-backdrop-opacity and applies the same shared backdrop filter
    /// value.
    /// </summary>
    Rule[] DefBackdropOpacity => RuleSet(

        Def("@property --tw-backdrop-opacity", NoInheritance),

        Def(BackdropOpacitySelector, BackdropFilter(BackdropFilterValue))
    );

    /// <summary>
    /// Saturate set, with the same two-rule shape as the other backdrop filters.
    /// </summary>
    Rule[] DefBackdropSaturate => RuleSet(

        Def("@property --tw-backdrop-saturate", NoInheritance),

        Def(BackdropSaturateSelector, BackdropFilter(BackdropFilterValue))
    );

    /// <summary>
    /// Sepia set: a non-inheriting registration for --tw-backdrop-sepia and the shared filter under
    /// BackdropSepiaSelector.
    /// </summary>
    Rule[] DefBackdropSepia => RuleSet(

        Def("@property --tw-backdrop-sepia", NoInheritance),

        Def(BackdropSepiaSelector, BackdropFilter(BackdropFilterValue))
    );

    /// <summary>
    /// Joins each translate utility name, paired with its N-prefixed counterpart, into one
    /// comma-separated list of class selectors, so a single rule can target all of them. It covers
    /// the fractions from halves to sixths, then 0, Px and the numeric steps up to 96. A translate
    /// name that is not listed here is not matched by this selector.
    /// </summary>
    static string TranslateSelector => $".{Translate1of2}, .{TranslateN1of2}, .{Translate1of3}, .{TranslateN1of3}, .{Translate2of3}, .{TranslateN2of3}, .{Translate1of4}, .{TranslateN1of4}, .{Translate2of4}, .{TranslateN2of4}, .{Translate3of4}, .{TranslateN3of4}, .{Translate1of5}, .{TranslateN1of5}, .{Translate2of5}, .{TranslateN2of5}, .{Translate3of5}, .{TranslateN3of5}, .{Translate4of5}, .{TranslateN4of5}, .{Translate1of6}, .{TranslateN1of6}, .{Translate2of6}, .{TranslateN2of6}, .{Translate3of6}, .{TranslateN3of6}, .{Translate4of6}, .{TranslateN4of6}, .{Translate5of6}, .{TranslateN5of6}, .{Translate0}, .{TranslateN0}, .{TranslatePx}, .{TranslateNPx}, .{Translate0p5}, .{TranslateN0p5}, .{Translate1}, .{TranslateN1}, .{Translate1p5}, .{TranslateN1p5}, .{Translate2}, .{TranslateN2}, .{Translate2p5}, .{TranslateN2p5}, .{Translate3}, .{TranslateN3}, .{Translate3p5}, .{TranslateN3p5}, .{Translate4}, .{TranslateN4}, .{Translate5}, .{TranslateN5}, .{Translate6}, .{TranslateN6}, .{Translate7}, .{TranslateN7}, .{Translate8}, .{TranslateN8}, .{Translate9}, .{TranslateN9}, .{Translate10}, .{TranslateN10}, .{Translate11}, .{TranslateN11}, .{Translate12}, .{TranslateN12}, .{Translate14}, .{TranslateN14}, .{Translate16}, .{TranslateN16}, .{Translate20}, .{TranslateN20}, .{Translate24}, .{TranslateN24}, .{Translate28}, .{TranslateN28}, .{Translate32}, .{TranslateN32}, .{Translate36}, .{TranslateN36}, .{Translate40}, .{TranslateN40}, .{Translate44}, .{TranslateN44}, .{Translate48}, .{TranslateN48}, .{Translate52}, .{TranslateN52}, .{Translate56}, .{TranslateN56}, .{Translate60}, .{TranslateN60}, .{Translate64}, .{TranslateN64}, .{Translate72}, .{TranslateN72}, .{Translate80}, .{TranslateN80}, .{Translate96}, .{TranslateN96}";
}
