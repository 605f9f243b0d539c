/*
 * Builds CSS rules from the names of static Style fields. GetFieldRule reads a field's value, and
 * Tokenize splits the field's name into a prefix, an optional type and a value. The method then
 * dispatches on the prefix to helpers that build declarations and attach them through style.Def.
 * Shared converters turn tokens into CSS values: GetSizeVal covers keywords and falls back to
 * fraction, percent and rem conversions, and GetContainerSizeVal adds named width steps on top of
 * it. AllStyleFields lists the class's static Style fields by reflection, and a prefix, or prefix
 * and type pair, that matches no case yields null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using AngleSharp.Text;

namespace ALBELOR.NUI
{
    public partial class Styles
    {
        /// <summary>
        /// Reads the style from the static field with GetValue(null) and derives its rule from the
        /// field name alone. Returns null in three cases: when IsNoColor rejects the tokens, when
        /// no case matches, or when the chosen helper itself returns null.
        /// </summary>
        private CSS.Rule GetFieldRule(FieldInfo field)
        {
            var style = (UI.React.Style)field.GetValue(null)!;
            // A name such as "MinWFull" splits at each uppercase letter into "Min", "W" and
            // "Full". A digit and the lowercase letters after it stay in one number token, so
            // "W2xl" gives "W" and "2xl".
            var parts = Tokenize(field.Name)
                .ToArray();

            // Only names that IsNoColor accepts go on to the type and value split below; all
            // others return null at once.
            if (!IsNoColor(parts))
                return null;

            (var type, var val) = parts.Length switch
            {
                0 => (null, null),
                1 => (null, null),
                2 => (
                    parts[1].Type == StylePartTokenType.Size
                        ? (null, parts[1].Value)
                        : (parts[1].Value, null)
                ),
                _ => (parts[1].Value, string.Join("", parts[Math.Min(2, parts.Length - 1)..].Select(t => t.Value)))
            };

            // The first token is the prefix. With two tokens, the second becomes the value when
            // its token type is Size and the type otherwise. With three or more, the second is the
            // type and the rest are concatenated into the value, so "MinWFull" gives type "W" and
            // value "Full".
            var prefix = parts[0].Value;

            // Cases with when guards are tested in order. A prefix whose type or value fails every
            // guard drops out of the switch to the null return at the end.
            switch (prefix)
            {
                // A null or "Reverse" value skips this case. Otherwise "Initial" maps to "0 auto",
                // an integer token is passed as its parsed number, and anything else goes through
                // GetSizeVal.
                case FlexPrefix when val is not (null or "Reverse"):
                {
                    // Flex with just a string value refers to a set of flex presets.
                    return style.Def(
                        /* flex: 1; */ val switch
                        {
                            "Initial" => CSS.DOM.Flex("0 auto"),
                            _ when int.TryParse(val, out var num) => CSS.DOM.Flex(num.ToString()),
                            _ => CSS.DOM.Flex(GetSizeVal(val))
                        }
                    );
                }
                // Emits a single flex-basis declaration sized by GetSizeVal, with no viewport unit
                // supplied.
                case BasisPrefix:
                    return GetSizeDef(
                        style,
                        val,
                        null,
                        /* flex-basis: 1; */
                        "flex-basis"
                    );
                case InsetPrefix:
                    // Type "X" writes the same size to left and right, "Y" writes it to top and
                    // bottom, and any other type, including none, writes the inset shorthand.
                    return type switch
                    {
                        "X" =>
                            /* inset-inline: 1; */
                            GetSizeDef(
                                style,
                                val,
                                null,
                                "left",
                                "right"
                            ),
                        "Y" =>
                            /* inset-block: 1; */
                            GetSizeDef(
                                style,
                                val,
                                null,
                                "top",
                                "bottom"
                            ),
                        _ =>
                            /* inset: 1; */
                            GetSizeDef(
                                style,
                                val,
                                null,
                                "inset"
                            )
                    };
                // Start and End map to logical inline insets, which follow the writing direction
                // instead of fixed left and right.
                case "Start":
                    return GetSizeDef(
                        style,
                        val,
                        null,
                        /* inset-inline-start: 1; */
                        "inset-inline-start"
                    );
                case "End":
                    return GetSizeDef(
                        style,
                        val,
                        null,
                        /* inset-inline-end: 1; */
                        "inset-inline-end"
                    );
                // Each of the four physical sides produces one declaration sized by GetSizeVal.
                case "Top":
                    return GetSizeDef(
                        style,
                        val,
                        null,
                        /* top: 1; */
                        "top"
                    );
                case "Right":
                    return GetSizeDef(
                        style,
                        val,
                        null,
                        /* right: 1; */
                        "right"
                    );
                case "Bottom":
                    return GetSizeDef(
                        style,
                        val,
                        null,
                        /* bottom: 1; */
                        "bottom"
                    );
                case "Left":
                    return GetSizeDef(
                        style,
                        val,
                        null,
                        /* left: 1; */
                        "left"
                    );
                // Width goes through GetContainerSizeVal, so named steps such as "Md" (28rem) or
                // "Prose" apply, and "Screen" becomes "100vw".
                case "W":
                    return GetContainerSizeDef(
                        style,
                        val,
                        "vw",
                        /* width: 1; */
                        "width"
                    );
                // Height has no named steps. GetSizeVal with "vh" turns "Screen" into "100vh".
                case "H":
                    return GetSizeDef(
                        style,
                        val,
                        "vh",
                        /* height: 1; */
                        "height"
                    );
                // The type token and the already resolved size are passed to GetSideDef together
                // with the base property name "padding".
                case "P":
                    return GetSideDef(
                        style,
                        "padding",
                        type,
                        GetSizeVal(val)
                        /* padding(?): 1; */
                    );
                // Same pattern as padding, with "margin" as the base property.
                case "M":
                    return GetSideDef(
                        style,
                        "margin",
                        type,
                        GetSizeVal(val)
                        /* margin(?): 1; */
                    );
                // Min and max widths reuse the container scale, and min and max heights the plain
                // size scale, mirroring W and H. A Min or Max prefix with any other type matches
                // nothing here and returns null.
                case MinPrefix when type is "W":
                    return GetContainerSizeDef(
                        style,
                        val,
                        "vw",
                        /* min-width: 1; */
                        "min-width"
                    );
                case MinPrefix when type is "H":
                    return GetSizeDef(
                        style,
                        val,
                        "vh",
                        /* min-height: 1; */
                        "min-height"
                    );
                case MaxPrefix when type is "W":
                    return GetContainerSizeDef(
                        style,
                        val,
                        "vw",
                        /* max-width: 1; */
                        "max-width"
                    );
                case MaxPrefix when type is "H":
                    return GetSizeDef(
                        style,
                        val,
                        "vh",
                        /* max-height: 1; */
                        "max-height"
                    );
                // Gap and Space both hand the raw type token and a size resolved by GetSizeVal to
                // their own helpers.
                case GapPrefix:
                    return GetGapDef(style, type, GetSizeVal(val) /* gap(?): 1; */);
                case SpacePrefix:
                    return GetSpaceDef(style, type, GetSizeVal(val) /* gap(?): 1; */);
                // "Auto" becomes the auto keyword; any other value is converted by GetNumberVal.
                case "Z":
                    return style.Def(
                        /* z-index: 1; */
                        CSS.DOM.ZIndex(val is "Auto" ? "auto" : GetNumberVal(val))
                    );
                // Both tokens are lowercased and joined with a space, so type "Light" and value
                // "Dark" give "light dark".
                case ColorSchemePrefix:
                    return style.Def(
                        /* color-scheme: light dark; */
                        new CSS.Declaration("color-scheme", $"{type?.ToLowerInvariant()} {val?.ToLowerInvariant()}")
                    );
                case CursorPrefix:
                {
                    // The cursor value is sliced from the raw field name after the prefix instead
                    // of being rebuilt from tokens. The suffix therefore reaches GetCursorDef with
                    // its original casing and all of its words.
                    var value = field.Name[CursorPrefix.Length..];

                    return GetCursorDef(style, value);
                }
                case ScrollPaddingPrefix:
                {
                    // Same pattern as padding, with scroll-padding as the base property.
                    return GetSideDef(
                        style,
                        "scroll-padding",
                        type,
                        GetSizeVal(val)
                        /* scroll-padding(?): 1; */
                    );
                }
                case ScrollMarginPrefix:
                {
                    // Same pattern as margin, with scroll-margin as the base property.
                    return GetSideDef(
                        style,
                        "scroll-margin",
                        type,
                        GetSizeVal(val)
                        /* scroll-margin(?): 1; */
                    );
                }
                case RoundedPrefix:
                    // The corner or side code and the raw value go to GetRoundedDef, which
                    // converts the value with RoundSize.
                    return GetRoundedDef(style, type, val);
                case BorderPrefix:
                    // GetBorderWidthDef treats a missing value as 1, so a border name with no
                    // number gives 1px.
                    return GetBorderWidthDef(style, type, val);
                // A missing value defaults to 1, so a divide name with type "X" and no number
                // gives a 0px start width and a 1px end width. A non-integer value fails the guard
                // and falls through to null.
                case DividePrefix when type is "X" && int.TryParse(val ?? "1", out int xVal):
                {
                    return GetDivideRule(
                        /* border-inline-start-width: 0px; border-inline-end-width: 1px; */
                        style,
                        CSS.DOM.BorderInlineStartWidth("0px"),
                        CSS.DOM.BorderInlineEndWidth($"{xVal}px")
                    );
                }
                // Same as the X case but on the block axis: the top width is 0px and the bottom
                // width is the parsed value in pixels.
                case DividePrefix when type is "Y" && int.TryParse(val ?? "1", out int yVal):
                {
                    return GetDivideRule(
                        /* border-top-width: 0px; border-bottom-width: 1px; */
                        style,
                        CSS.DOM.BorderTopWidth("0px"),
                        CSS.DOM.BorderBottomWidth($"{yVal}px")
                    );
                }
                // The Hover type nests the same opacity declaration under the :hover selector.
                case OpacityPrefix when type is "Hover":
                    return style.Def(CSS.DOM.AndDef(":hover", GetOpacityRule(val)));
                // Any other type is ignored, and only the value decides the opacity.
                case OpacityPrefix:
                    return style.Def(GetOpacityRule(val));
                case LeadingPrefix:
                    return GetLeadingDef(style, val);
                // Cols and Rows become grid-template-columns or grid-template-rows, and Flow sets
                // grid-auto-flow. A grid prefix with any other type falls through to null.
                case GridPrefix when type is "Cols":
                    return GetGridTemplateDef(style, "columns", val);
                case GridPrefix when type is "Rows":
                    return GetGridTemplateDef(style, "rows", val);
                case GridPrefix when type is "Flow":
                    return GetGridFlowDef(style, val);
                case GridColPrefix:
                {
                    // The type is passed as the modifier (Span, Start, End or anything else) that
                    // picks the grid-column property and value form.
                    return GetGridColOrRowDef(style, "column", type, val);
                }
                case GridRowPrefix:
                {
                    return GetGridColOrRowDef(style, "row", type, val);
                }
                // The value is parsed with int.Parse, so "110" gives brightness(110%), while a
                // missing or non-integer value throws instead of returning null.
                case BrightnessPrefix when type is "Hover":
                    return style.Def(CSS.DOM.AndDef(":hover", /* filter: brightness(110%); */ CSS.DOM.Filter($"brightness({int.Parse(val!)}%)")));
                case BrightnessPrefix:
                    return style.Def(/* filter: brightness(110%); */ CSS.DOM.Filter($"brightness({int.Parse(val!)}%)"));
                case ScalePrefix:
                    // A null type yields "scale(...)" for both axes. Values not listed in
                    // GetScaleVal produce a null argument.
                    return style.Def(/* transform: scaleX(3.14); */ CSS.DOM.Transform($"scale{type}({GetScaleVal(val)})"));
                case TransformOriginPrefix:
                    // Type and value are lowercased and joined with a space, so "Top" and "Left"
                    // give "top left".
                    return style.Def(/* transform-origin: top-left; */ CSS.DOM.TransformOrigin($"{type?.ToLowerInvariant()} {val?.ToLowerInvariant()}"));
                case TranslatePrefix:
                    // Translate writes custom property variables instead of a transform. X or Y
                    // sets one variable, and any other type sets both to the same size.
                    return type switch
                    {
                        "X" => style.Def(new CSS.Declaration(TranslateXVariable, GetSizeVal(val))),
                        "Y" => style.Def(new CSS.Declaration(TranslateYVariable, GetSizeVal(val))),
                        _ => style.Def(new CSS.Declaration(TranslateXVariable, GetSizeVal(val)), new CSS.Declaration(TranslateYVariable, GetSizeVal(val)))
                    };
                case BackdropPrefix:
                {
                    // Each filter kind sets its own backdrop variable. The value is inserted as
                    // written, with "%" appended or "deg" for hue-rotate, so "Huerotate" with "90"
                    // gives hue-rotate(90deg). An unlisted type returns null.
                    return type switch
                    {
                        BrightnessPrefix =>
                            /* backdrop-filter: brightness(101%) */
                            style.Def(new CSS.Declaration(BackdropBrightnessVariable, /* brightness(101%) */ "brightness(" + val + "%)")),
                        "Contrast" =>
                            /* backdrop-filter: contrast(101%) */
                            style.Def(new CSS.Declaration(BackdropContrastVariable, /* contrast(101%) */ "contrast(" + val + "%)")),
                        "Grayscale" =>
                            /* backdrop-filter: grayscale(101%) */
                            style.Def(new CSS.Declaration(BackdropGrayscaleVariable, /* grayscale(101%) */ "grayscale(" + val + "%)")),
                        "Huerotate" =>
                            /* backdrop-filter: hue-rotate(101deg) */
                            style.Def(new CSS.Declaration(BackdropHuerotateVariable, /* hue-rotate(101deg) */ "hue-rotate(" + val + "deg)")),
                        "Invert" =>
                            /* backdrop-filter: invert(101%) */
                            style.Def(new CSS.Declaration(BackdropInvertVariable, /* invert(101%) */ "invert(" + val + "%)")),
                        OpacityPrefix =>
                            /* backdrop-filter: opacity(101%) */
                            style.Def(new CSS.Declaration(BackdropOpacityVariable, /* opacity(101%) */ "opacity(" + val + "%)")),
                        "Saturate" =>
                            /* backdrop-filter: saturate(101%) */
                            style.Def(new CSS.Declaration(BackdropSaturateVariable, /* saturate(101%) */ "saturate(" + val + "%)")),
                        "Sepia" =>
                            /* backdrop-filter: sepia(101%) */
                            style.Def(new CSS.Declaration(BackdropSepiaVariable, /* sepia(101%) */ "sepia(" + val + "%)")),
                        _ => null
                    };
                }
            }

            // Reached when no case matches, including guarded cases whose type or value test
            // failed.
            return null;
        }

        /// <summary>
        /// Maps a percentage token to a scale factor, so "110" gives "1.1" and "50" gives ".5".
        /// Only the listed steps are recognized.
        /// </summary>
        private static string GetScaleVal(string val)
        {
            return val switch
            {
                "0" =>
                    "0",
                "25" =>
                    ".25",
                "50" =>
                    ".5",
                "75" =>
                    ".75",
                "80" =>
                    ".80",
                "85" =>
                    ".85",
                "90" =>
                    ".9",
                "95" =>
                    ".95",
                "100" =>
                    "1",
                "105" =>
                    "1.05",
                "110" =>
                    "1.1",
                "115" =>
                    "1.15",
                "120" =>
                    "1.2",
                "125" =>
                    "1.25",
                "150" =>
                    "1.5",
                _ =>
                    null!
            };
        }

        /// <summary>
        /// Builds one declaration per property name, each with the value from GetContainerSizeVal,
        /// and attaches them all through a single style.Def call.
        /// </summary>
        private CSS.Rule GetContainerSizeDef(UI.React.Style style, string? val, string viewportUnit, params string[] props)
        {
            return style.Def(
                props.Select(prop => new CSS.Declaration(prop, GetContainerSizeVal(val, viewportUnit)))
                    .ToArray()
            );
        }

        /// <summary>
        /// Named steps run from "3xs" (16rem) to "7xl" (80rem). Any other token, including plain
        /// numbers, falls back to GetSizeVal with the same viewport unit.
        /// </summary>
        private string GetContainerSizeVal(string? val, string? viewportUnit = null)
        {
            return val switch
            {
                /* Main layout sizes. */
                "3xs" =>
                    /* max-width: 16rem; */
                    "16rem",
                "2xs" =>
                    /* max-width: 18rem; */
                    "18rem",
                "Xs" =>
                    /* max-width: 20rem; */
                    "20rem",
                "Sm" =>
                    /* max-width: 24rem; */
                    "24rem",
                "Md" =>
                    /* max-width: 28rem; */
                    "28rem",
                "Lg" =>
                    /* max-width: 32rem; */
                    "32rem",
                "Xl" =>
                    /* max-width: 36rem; */
                    "36rem",
                "2xl" =>
                    /* max-width: 42rem; */
                    "42rem",
                "3xl" =>
                    /* max-width: 48rem; */
                    "48rem",
                "4xl" =>
                    /* max-width: 56rem; */
                    "56rem",
                "5xl" =>
                    /* max-width: 64rem; */
                    "64rem",
                "6xl" =>
                    /* max-width: 72rem; */
                    "72rem",
                "7xl" =>
                    /* max-width: 80rem; */
                    "80rem",
                "Prose" =>
                    /* width: 65ch; */
                    /* A width for long-form, text-heavy layout. Optimizes for 45-75 characters per line (CPL). */
                    "65ch",
                _ =>
                    GetSizeVal(val, viewportUnit)
            };
        }

        /// <summary>
        /// Same shape as GetContainerSizeDef, but without the named width steps.
        /// </summary>
        private CSS.Rule GetSizeDef(UI.React.Style style, string? val, string? viewportUnit, params string[] props)
        {
            return style.Def(
                props.Select(prop => new CSS.Declaration(prop, GetSizeVal(val, viewportUnit)))
                    .ToArray()
            );
        }

        /// <summary>
        /// Keywords are checked first. "Screen" uses the caller's viewport unit, while the small,
        /// large and dynamic viewport tokens carry their own fixed units. Anything else is tried as
        /// a fraction, then a percent, then a rem number, each only when the previous one returned
        /// null.
        /// </summary>
        private string GetSizeVal(string? val, string? viewportUnit = null)
        {
            return val switch
            {
                /* 0px means smallest pixel size, but not hairline thin. */
                "0" =>
                    "0px",
                /* -1px means reverse of smallest. */
                "Npx" =>
                    "-1px",
                /* 1px means smallest pixel size, when a hairline thin pixel won't suffice. */
                "Px" =>
                    "1px",
                /* None. */
                "None" =>
                    "none",
                /* Inherit parent value. */
                "Inherit" =>
                    "inherit",
                /* Min content of the parent element. (Innermost element that cannot be shrank without overflowing)*/
                MinPrefix =>
                    "min-content",
                /* Max content of the parent element. (Innermost element that cannot be grown without increasing)*/
                MaxPrefix =>
                    "max-content",
                /* Shrink to fit content's width and height. Unlike others, this one requires platform-specific prefixing. */
                "Fit" =>
                    "fit-content",
                "Full" =>
                    "100%",
                "Auto" =>
                    "auto",
                /* Get the size of the visual viewport. */
                "Screen" =>
                    $"100{viewportUnit}",

                /* Smallest Viewport Height */
                "Svh" =>
                    "100svh",
                /* Largest Viewport Height */
                "Lvh" =>
                    "100lvh",
                /* Dynamic Viewport Height */
                "Dvh" =>
                    "100dvh",

                /* Smallest Viewport Width */
                "Svw" =>
                    "100svw",
                /* Largest Viewport Width */
                "Lvw" =>
                    "100lvw",
                /* Dynamic Viewport Width */
                "Dvw" =>
                    "100dvw",
                _ =>
                    GetFractionVal(val) ?? GetPercentVal(val) /* One hundredth. */ ?? GetRemNumberVal(val /* One sixteenth. */)
            };
        }

        private CSS.Rule GetLeadingDef(UI.React.Style style, string value)
        {
            // An integer is multiplied by Spacing and printed. A name maps to a unitless ratio,
            // such as "Relaxed" to 1.625, and a name not listed makes the switch expression throw.
            return style.Def(
                CSS.DOM.LineHeight(
                    int.TryParse(value, out int result)
                        ? (result * Spacing).ToString()!
                        : value switch
                        {
                            "None" =>
                                "1",
                            "Tight" =>
                                "1.25",
                            "Snug" =>
                                "1.375",
                            "Normal" =>
                                "1.5",
                            "Relaxed" =>
                                "1.625",
                            "Loose" =>
                                "2"
                        }
                )
            );
        }

        private static CSS.IRulePart GetOpacityRule(string value)
        {
            // Returns null for a non-integer value. The invariant culture keeps '.' as the decimal
            // separator, so "75" yields "0.75" under any locale.
            if (!int.TryParse(value, out int percent))
                return null;

            return CSS.DOM.Opacity((percent / 100M).ToString(CultureInfo.InvariantCulture));
        }

        private static CSS.Rule GetBorderWidthDef(UI.React.Style style, string side, string value)
        {
            // A null value means 1; a value that does not parse as an integer returns null and
            // emits no declaration.
            if (!int.TryParse(value ?? "1", out int width))
                return null;

            string val = $"{width}px";

            // The side is matched lowercased. x and y cover both physical sides of an axis, s and
            // e the logical inline start and end, and t, r, b and l one side each. Any other code,
            // including null, sets border-width on every side.
            return side?.ToLower() switch
            {
                "x" =>
                    /* border-width: 0px; */
                    /* border-left-width: 0px; border-right-width: 0px; */
                    style.Def(CSS.DOM.BorderLeftWidth(val), CSS.DOM.BorderRightWidth(val)),
                "y" =>
                    /* border-width: 0px; */
                    /* border-top-width: 0px; border-bottom-width: 0px; */
                    style.Def(CSS.DOM.BorderTopWidth(val), CSS.DOM.BorderBottomWidth(val)),
                "s" =>
                    /* border-width: 0px; */
                    /* border-inline-start-width: 0px; */
                    style.Def(CSS.DOM.BorderInlineStartWidth(val)),
                "e" =>
                    /* border-width: 0px; */
                    /* border-inline-end-width: 0px; */
                    style.Def(CSS.DOM.BorderInlineEndWidth(val)),
                "t" =>
                    /* border-width: 0px; */
                    /* border-top-width: 0px; */
                    style.Def(CSS.DOM.BorderTopWidth(val)),
                "r" =>
                    /* border-width: 0px; */
                    /* border-right-width: 0px; */
                    style.Def(CSS.DOM.BorderRightWidth(val)),
                "b" =>
                    /* border-width: 0px; */
                    /* border-bottom-width: 0px; */
                    style.Def(CSS.DOM.BorderBottomWidth(val)),
                "l" =>
                    /* border-width: 0px; */
                    /* border-left-width: 0px; */
                    style.Def(CSS.DOM.BorderLeftWidth(val)),
                _ =>
                    style.Def(
                        /* border-width: 0px; */
                        CSS.DOM.BorderWidth(val)
                    )
            };
        }

        private static CSS.Rule GetRoundedDef(UI.React.Style style, string corner, string value)
        {
            string val = RoundSize(value);

            // Codes are matched lowercased. Two-letter physical codes set one corner, single
            // letters set both corners on that side, and ss, se, es and ee set one logical corner.
            // Any other code, including null, sets border-radius.
            return corner?.ToLower() switch
            {
                "tl" =>
                    style.Def(
                        /* border-radius: 1rem; */
                        /* border-top-left-radius: 1rem; */
                        CSS.DOM.BorderTopLeftRadius(val)
                    ),
                "tr" =>
                    style.Def(
                        /* border-top-right-radius: 1rem; */
                        CSS.DOM.BorderTopRightRadius(val)
                    ),
                "bl" =>
                    style.Def(
                        /* border-bottom-left-radius: 1rem; */
                        CSS.DOM.BorderBottomLeftRadius(val)
                    ),
                "br" =>
                    style.Def(
                        /* border-bottom-right-radius: 1rem; */
                        CSS.DOM.BorderBottomRightRadius(val)
                    ),
                // Shorthand: border-top-left-radius and border-bottom-left-radius.
                "l" =>
                    style.Def(
                        /* border-top-left-radius: 1rem; */
                        /* border-bottom-left-radius: 1rem; */
                        CSS.DOM.BorderTopLeftRadius(val),
                        CSS.DOM.BorderBottomLeftRadius(val)
                    ),
                // Shorthand: border-top-right-radius and border-bottom-right-radius.
                "r" =>
                    style.Def(
                        /* border-top-right-radius: 1rem; */
                        /* border-bottom-right-radius: 1rem; */
                        CSS.DOM.BorderTopRightRadius(val),
                        CSS.DOM.BorderBottomRightRadius(val)
                    ),
                // Shorthand: border-top-left-radius and border-top-right-radius.
                "t" =>
                    style.Def(
                        /* border-top-left-radius: 1rem; */
                        /* border-top-right-radius: 1rem; */
                        CSS.DOM.BorderTopLeftRadius(val),
                        CSS.DOM.BorderTopRightRadius(val)
                    ),
                // Shorthand: border-bottom-left-radius and border-bottom-right-radius.
                "b" =>
                    style.Def(
                        /* border-bottom-left-radius: 1rem; */
                        /* border-bottom-right-radius: 1rem; */
                        CSS.DOM.BorderBottomLeftRadius(val),
                        CSS.DOM.BorderBottomRightRadius(val)
                    ),
                // Shorthand: border-start-start-radius and border-end-start-radius.
                "s" =>
                    style.Def(
                        /* border-start-start-radius: 1rem; */
                        /* border-end-start-radius: 1rem; */
                        new CSS.Declaration("border-start-start-radius", val),
                        new CSS.Declaration("border-end-start-radius", val)
                    ),
                // Shorthand: border-start-end-radius and border-end-end-radius.
                "e" =>
                    style.Def(
                        /* border-start-end-radius: 1rem; */
                        /* border-end-end-radius: 1rem; */
                        new CSS.Declaration("border-start-end-radius", val),
                        new CSS.Declaration("border-end-end-radius", val)
                    ),
                "ss" =>
                    style.Def(
                        /* border-start-start-radius: 1rem; */
                        new CSS.Declaration("border-start-start-radius", val)
                    ),
                "se" =>
                    style.Def(
                        /* border-start-end-radius: 1rem; */
                        new CSS.Declaration("border-start-end-radius", val)
                    ),
                "ee" =>
                    style.Def(
                        /* border-end-end-radius: 1rem; */
                        new CSS.Declaration("border-end-end-radius", val)
                    ),
                "es" =>
                    style.Def(
                        /* border-end-start-radius: 1rem; */
                        new CSS.Declaration("border-end-start-radius", val)
                    ),
                _ =>
                    style.Def(
                        /* border-radius: 1rem; */
                        CSS.DOM.BorderRadius(val)
                    )
            };
        }

        private static CSS.Rule GetGridTemplateDef(UI.React.Style style, string colOrRow, string value)
        {
            // An unnamed value is used as a track count, so "3" produces repeat(3, minmax(0,
            // 1fr)). The zero lower bound of minmax lets tracks shrink below their content size.
            return style.Def(
                /* grid-template(-?): ...; */
                new CSS.Declaration($"grid-template-{colOrRow}", value switch
                {
                    "None" =>
                        "none",
                    "Subgrid" =>
                        "subgrid",
                    _ =>
                        $"repeat({value}, minmax(0, 1fr))"
                })
            );
        }

        private static CSS.Rule GetGridFlowDef(UI.React.Style style, string value)
        {
            // Accepts the GridRow and GridCol prefix names, "Dense", "RowDense" and "ColDense".
            // Any other value makes the switch expression throw.
            return style.Def(
                /* grid-flow: row; */
                CSS.DOM.GridAutoFlow(value switch
                {
                    GridRowPrefix =>
                        "row",
                    GridColPrefix =>
                        "column",
                    "Dense" =>
                        "dense",
                    "RowDense" =>
                        "row dense",
                    "ColDense" =>
                        "column dense"
                })
            );
        }

        private static CSS.Rule GetGridColOrRowDef(UI.React.Style style, string colOrRow, string mod, string value)
        {
            // Span writes the shorthand with a span on both lines, so "3" gives "span 3 / span 3"
            // and "Full" gives "1 / -1" to cover every track. Start and End write the matching
            // longhand, and any other modifier writes the shorthand with the value unchanged. In
            // every non-Span form, "Auto" is lowercased.
            return style.Def(
                /* grid-column: 1 / span 3; */
                /* grid-row: 1 / span 2; */

                /* grid-column-start: span 3; */
                /* grid-column-start: 3; */
                /* grid-column-start: auto; */

                /* grid-column-start: span 2; */
                /* grid-column-start: 2; */
                /* grid-column-start: auto; */

                new CSS.Declaration(
                    mod switch
                    {
                        "Span" =>
                            $"grid-{colOrRow}",
                        "Start" =>
                            $"grid-{colOrRow}-start",
                        "End" =>
                            $"grid-{colOrRow}-end",
                        _ =>
                            $"grid-{colOrRow}"
                    }, mod switch
                    {
                        "Span" =>
                            $"{(value == "Full" ? "1" : $"span {value}")} / {(value == "Full" ? "-1" : $"span {value}")}",
                        "Start" =>
                            value == "Auto" ? "auto" : value,
                        "End" =>
                            value == "Auto" ? "auto" : value,
                        _ =>
                            value == "Auto" ? "auto" : value
                    }
                )
            );
        }

        /// <summary>
        /// Collects public and non-public static fields whose declared type is exactly Style. The
        /// exact type comparison leaves out fields declared with any other type.
        /// </summary>
        private static FieldInfo[] AllStyleFields => typeof(Styles)
            .GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public)
            .Where(f => f.FieldType == typeof(UI.React.Style))
            .ToArray();

        /// <summary>
        /// Splits a name into tokens at each uppercase letter and at each switch between number and
        /// non-number runs. A digit starts a number run that also absorbs the lowercase letters
        /// after it, so "W2xl" gives "W" and the number token "2xl".
        /// </summary>
        private static IEnumerable<StylePartToken> Tokenize(string name)
        {
            var part = new StringBuilder();

            // Counts the characters in the current buffer. Zero means no token is pending, so no
            // split is yielded yet.
            int chars = 0;

            bool isNumber = false;
            // Set once an uppercase 'N' enters the buffer, and cleared whenever a token is
            // yielded.
            bool hasNegativeSign = false;

            foreach (var c in name)
            {
                bool isThisNumber = c.IsDigit() || isNumber && c.IsLowercaseAscii();

                // An 'N' followed directly by a digit turns the buffer into a number before the
                // split check. "N4" therefore stays one number token instead of splitting into "N"
                // and "4".
                if (hasNegativeSign && chars == 1 && isThisNumber)
                    isNumber = true;

                // If this token is the end of the current buffer.
                if ((c.IsUppercaseAscii() || isThisNumber != isNumber) &&
                    chars > 0)
                {
                    // Yields the finished buffer together with its number flag, then resets every
                    // piece of per-token state.
                    yield return StylePartToken.GetToken(part.ToString(), isNumber);
                    part.Clear();
                    hasNegativeSign = false;
                    chars = 0;
                }

                // Avoid tokenizer confusion on the negative sign.
                // Otherwise, Mn0 will be tokenized as two chars 'M' and 'N', plus a single digit number
                // instead of a char, a negative sign char, and then the single digit number (1 M + -1 + 0).
                if (c == 'N')
                    hasNegativeSign = true;

                // Remembers the kind of the buffer so the next character can be compared against
                // it.
                isNumber = isThisNumber;
                part.Append(c);
                chars++;
            }

            // If there is at least one character in the current buffer.
            if (chars > 0)
                yield return StylePartToken.GetToken(part.ToString(), isNumber);
        }
    }
}
