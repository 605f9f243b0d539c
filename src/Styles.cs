/*
 * Builds CSS rule sets for a utility-class style vocabulary. Static Style fields name the classes,
 * and private rule-array properties pair each with CSS declarations through Def and RuleSet.
 * Colour utilities are not written out one by one: GetColorDefine splits a style field's name into
 * tokens, resolves the trailing colour tokens through ColorAliases and picks the CSS property from
 * the leading prefix token. The static constructor runs Register on first use of the type.
 * GetRules then gathers the rules of a DefaultStyles, an Icons and a theme-bearing Styles instance
 * into one array, in that order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using ALBELOR.CSS;
using ALBELOR.Def.TW.Base;
using ALBELOR.UI.React;
using ALBELOR.UI.React.Elements;
using static ALBELOR.CSS.DOM;


namespace ALBELOR.NUI;

public partial class Styles
{
    /// <summary>
    /// Public and mutable, so any code can change these two colour strings at run time; the rule
    /// properties shown here never read them.
    /// </summary>
    public static string CIColor1 = "#002060";
    public static string CIColor2 = "#c9da43";
    /// <summary>
    /// Stored per instance, and GetRules builds the instance whose rules it collects with it; the
    /// static style fields and the colour table are shared by all instances.
    /// </summary>
    private TailwindTheme theme;
    
    public Styles(TailwindTheme theme) {this.theme = theme;}


    /// <summary>
    /// These fields carry no initializer, and DefTextAligns pairs each with one text-align value;
    /// start and end follow writing direction rather than fixed sides.
    /// </summary>
    public static Style TextLeft;
    public static Style TextCenter;
    public static Style TextRight;
    public static Style TextJustify;
    public static Style TextStart;
    public static Style TextEnd;

    public static Style Black;
    public static Style White;

    /// <summary>
    /// Family, weight, tracking, style, decoration and case utilities, each paired with its
    /// declarations in DefFont; weights run from 100 for FontThin to 900 for FontBlack in steps of
    /// 100.
    /// </summary>
    public static Style FontSans;
    public static Style FontSerif;
    public static Style FontMono;
    public static Style FontThin;
    public static Style FontExtraLight;
    public static Style FontLight;
    public static Style FontNormal;
    public static Style FontMedium;
    public static Style FontSemiBold;
    public static Style FontBold;
    public static Style FontExtraBold;
    public static Style FontBlack;

    public static Style TrackingTighter;
    public static Style TrackingTight;
    public static Style TrackingNormal;
    public static Style TrackingWide;
    public static Style TrackingWider;
    public static Style TrackingWidest;

    public static Style Italic;
    public static Style NotItalic;
    public static Style Underline;
    public static Style Overline;
    public static Style LineThrough;
    public static Style NoUnderline;

    public static Style Uppercase;
    public static Style Lowercase;
    public static Style Capitalize;
    public static Style NormalCase;

    /// <summary>
    /// Size steps from Xs to 9xl; DefFont gives each a rem font size and a line height, and from
    /// Text5xl upward the line height is the unitless 1, so it scales with the font size.
    /// </summary>
    public static Style TextXs;
    public static Style TextSm;
    public static Style TextBase;
    public static Style TextLg;
    public static Style TextXl;
    public static Style Text2xl;
    public static Style Text3xl;
    public static Style Text4xl;
    public static Style Text5xl;
    public static Style Text6xl;
    public static Style Text7xl;
    public static Style Text8xl;
    public static Style Text9xl;

    #region Colors

    /// <summary>
    /// Ring defaults: an empty inset string, a zero offset width and an rgba colour with alpha .5;
    /// none of the rule properties here reads them.
    /// </summary>
    static string RingInset = "";
    static int RingOffsetWidth = 0;
    static string RingColor = "rgba( 63, 131, 248, .5 )";

    #endregion

    private readonly IRulePart[] TranslateVariableDeclaration = [
        new CSS.Declaration("syntax", "\"*\""),
        new CSS.Declaration("inherits", "false"),
        new CSS.Declaration("initial-value", "none")
    ];
    /// <summary>
    /// Maps colour names to CSS colour strings. TryGetColorValue builds its key from the last one
    /// or two name tokens, so a key must be exactly family plus shade, such as Red500, or one of
    /// the five single-word names. Lookups use the default case-sensitive comparer. The Primary
    /// scale starts at 100 while Secondary starts at 50, so a name ending in Primary50 finds no
    /// entry.
    /// </summary>
    static Dictionary<string, string> ColorAliases = new()
    {
        { "Inherit", "inherit" },
        { "Current", "currentColor" },
        { "Transparent", "transparent" },
        { "Black", "#000000" },
        { "White", "#FFFFFF" },

        { "Slate50", "#F8FAFC" },
        { "Slate100", "#F1F5F9" },
        { "Slate200", "#E2E8F0" },
        { "Slate300", "#CBD5E1" },
        { "Slate400", "#94A3B8" },
        { "Slate500", "#64748B" },
        { "Slate600", "#475569" },
        { "Slate700", "#334155" },
        { "Slate800", "#1E293B" },
        { "Slate900", "#0F172A" },
        { "Slate950", "#020617" },

        { "Gray50", "#F9FAFB" },
        { "Gray100", "#F3F4F6" },
        { "Gray200", "#E5E7EB" },
        { "Gray300", "#D1D5DB" },
        { "Gray400", "#9CA3AF" },
        { "Gray500", "#6B7280" },
        { "Gray600", "#4B5563" },
        { "Gray700", "#374151" },
        { "Gray800", "#1F2937" },
        { "Gray900", "#111827" },
        { "Gray950", "#030712" },

        { "Zinc50", "#FAFAFA" },
        { "Zinc100", "#F4F4F5" },
        { "Zinc200", "#E4E4E7" },
        { "Zinc300", "#D4D4D8" },
        { "Zinc400", "#A1A1AA" },
        { "Zinc500", "#71717A" },
        { "Zinc600", "#52525B" },
        { "Zinc700", "#3F3F46" },
        { "Zinc800", "#27272A" },
        { "Zinc900", "#18181B" },
        { "Zinc950", "#09090B" },

        { "Neutral50", "#FAFAFA" },
        { "Neutral100", "#F5F5F5" },
        { "Neutral200", "#E5E5E5" },
        { "Neutral300", "#D4D4D4" },
        { "Neutral400", "#A3A3A3" },
        { "Neutral500", "#737373" },
        { "Neutral600", "#525252" },
        { "Neutral700", "#404040" },
        { "Neutral800", "#262626" },
        { "Neutral900", "#171717" },
        { "Neutral950", "#0A0A0A" },

        { "Stone50", "#FAFAF9" },
        { "Stone100", "#F5F5F4" },
        { "Stone200", "#E7E5E4" },
        { "Stone300", "#D6D3D1" },
        { "Stone400", "#A8A29E" },
        { "Stone500", "#78716C" },
        { "Stone600", "#57534E" },
        { "Stone700", "#44403C" },
        { "Stone800", "#292524" },
        { "Stone900", "#1C1917" },
        { "Stone950", "#0C0A09" },

        { "Red50", "#FEF2F2" },
        { "Red100", "#FEE2E2" },
        { "Red200", "#FECACA" },
        { "Red300", "#FCA5A5" },
        { "Red400", "#F87171" },
        { "Red500", "#EF4444" },
        { "Red600", "#DC2626" },
        { "Red700", "#B91C1C" },
        { "Red800", "#991B1B" },
        { "Red900", "#7F1D1D" },
        { "Red950", "#450A0A" },

        { "Orange50", "#FFF7ED" },
        { "Orange100", "#FFEDD5" },
        { "Orange200", "#FED7AA" },
        { "Orange300", "#FDBA74" },
        { "Orange400", "#FB923C" },
        { "Orange500", "#F97316" },
        { "Orange600", "#EA580C" },
        { "Orange700", "#C2410C" },
        { "Orange800", "#9A3412" },
        { "Orange900", "#7C2D12" },
        { "Orange950", "#431407" },

        { "Amber50", "#FFFBEB" },
        { "Amber100", "#FEF3C7" },
        { "Amber200", "#FDE68A" },
        { "Amber300", "#FCD34D" },
        { "Amber400", "#FBBF24" },
        { "Amber500", "#F59E0B" },
        { "Amber600", "#D97706" },
        { "Amber700", "#B45309" },
        { "Amber800", "#92400E" },
        { "Amber900", "#78350F" },
        { "Amber950", "#451A03" },

        { "Yellow50", "#FEFCE8" },
        { "Yellow100", "#FEF9C3" },
        { "Yellow200", "#FEF08A" },
        { "Yellow300", "#FDE047" },
        { "Yellow400", "#FACC15" },
        { "Yellow500", "#EAB308" },
        { "Yellow600", "#CA8A04" },
        { "Yellow700", "#A16207" },
        { "Yellow800", "#854D0E" },
        { "Yellow900", "#713F12" },
        { "Yellow950", "#422006" },

        { "Lime50", "#F7FEE7" },
        { "Lime100", "#ECFCCB" },
        { "Lime200", "#D9F99D" },
        { "Lime300", "#BEF264" },
        { "Lime400", "#A3E635" },
        { "Lime500", "#84CC16" },
        { "Lime600", "#65A30D" },
        { "Lime700", "#4D7C0F" },
        { "Lime800", "#3F6212" },
        { "Lime900", "#365314" },
        { "Lime950", "#1A2E05" },

        { "Green50", "#F0FDF4" },
        { "Green100", "#DCFCE7" },
        { "Green200", "#BBF7D0" },
        { "Green300", "#86EFAC" },
        { "Green400", "#4ADE80" },
        { "Green500", "#22C55E" },
        { "Green600", "#16A34A" },
        { "Green700", "#15803D" },
        { "Green800", "#166534" },
        { "Green900", "#14532D" },
        { "Green950", "#052E16" },

        { "Emerald50", "#ECFDF5" },
        { "Emerald100", "#D1FAE5" },
        { "Emerald200", "#A7F3D0" },
        { "Emerald300", "#6EE7B7" },
        { "Emerald400", "#34D399" },
        { "Emerald500", "#10B981" },
        { "Emerald600", "#059669" },
        { "Emerald700", "#047857" },
        { "Emerald800", "#065F46" },
        { "Emerald900", "#064E3B" },
        { "Emerald950", "#022C22" },

        { "Teal50", "#F0FDFA" },
        { "Teal100", "#CCFBF1" },
        { "Teal200", "#99F6E4" },
        { "Teal300", "#5EEAD4" },
        { "Teal400", "#2DD4BF" },
        { "Teal500", "#14B8A6" },
        { "Teal600", "#0D9488" },
        { "Teal700", "#0F766E" },
        { "Teal800", "#115E59" },
        { "Teal900", "#134E4A" },
        { "Teal950", "#042F2E" },

        { "Cyan50", "#ECFEFF" },
        { "Cyan100", "#CFFAFE" },
        { "Cyan200", "#A5F3FC" },
        { "Cyan300", "#67E8F9" },
        { "Cyan400", "#22D3EE" },
        { "Cyan500", "#06B6D4" },
        { "Cyan600", "#0891B2" },
        { "Cyan700", "#0E7490" },
        { "Cyan800", "#155E75" },
        { "Cyan900", "#164E63" },
        { "Cyan950", "#083344" },

        { "Sky50", "#F0F9FF" },
        { "Sky100", "#E0F2FE" },
        { "Sky200", "#BAE6FD" },
        { "Sky300", "#7DD3FC" },
        { "Sky400", "#38BDF8" },
        { "Sky500", "#0EA5E9" },
        { "Sky600", "#0284C7" },
        { "Sky700", "#0369A1" },
        { "Sky800", "#075985" },
        { "Sky900", "#0C4A6E" },
        { "Sky950", "#082F49" },

        { "Blue50", "#EFF6FF" },
        { "Blue100", "#DBEAFE" },
        { "Blue200", "#BFDBFE" },
        { "Blue300", "#93C5FD" },
        { "Blue400", "#60A5FA" },
        { "Blue500", "#3B82F6" },
        { "Blue600", "#2563EB" },
        { "Blue700", "#1D4ED8" },
        { "Blue800", "#1E40AF" },
        { "Blue900", "#1E3A8A" },
        { "Blue950", "#172554" },

        { "Indigo50", "#EEF2FF" },
        { "Indigo100", "#E0E7FF" },
        { "Indigo200", "#C7D2FE" },
        { "Indigo300", "#A5B4FC" },
        { "Indigo400", "#818CF8" },
        { "Indigo500", "#6366F1" },
        { "Indigo600", "#4F46E5" },
        { "Indigo700", "#4338CA" },
        { "Indigo800", "#3730A3" },
        { "Indigo900", "#312E81" },
        { "Indigo950", "#1E1B4B" },

        { "Violet50", "#F5F3FF" },
        { "Violet100", "#EDE9FE" },
        { "Violet200", "#DDD6FE" },
        { "Violet300", "#C4B5FD" },
        { "Violet400", "#A78BFA" },
        { "Violet500", "#8B5CF6" },
        { "Violet600", "#7C3AED" },
        { "Violet700", "#6D28D9" },
        { "Violet800", "#5B21B6" },
        { "Violet900", "#4C1D95" },
        { "Violet950", "#2E1065" },

        { "Purple50", "#FAF5FF" },
        { "Purple100", "#F3E8FF" },
        { "Purple200", "#E9D5FF" },
        { "Purple300", "#D8B4FE" },
        { "Purple400", "#C084FC" },
        { "Purple500", "#A855F7" },
        { "Purple600", "#9333EA" },
        { "Purple700", "#7E22CE" },
        { "Purple800", "#6B21A8" },
        { "Purple900", "#581C87" },
        { "Purple950", "#3B0764" },

        { "Fuchsia50", "#FDF4FF" },
        { "Fuchsia100", "#FAE8FF" },
        { "Fuchsia200", "#F5D0FE" },
        { "Fuchsia300", "#F0ABFC" },
        { "Fuchsia400", "#E879F9" },
        { "Fuchsia500", "#D946EF" },
        { "Fuchsia600", "#C026D3" },
        { "Fuchsia700", "#A21CAF" },
        { "Fuchsia800", "#86198F" },
        { "Fuchsia900", "#701A75" },
        { "Fuchsia950", "#4A044E" },

        { "Pink50", "#FDF2F8" },
        { "Pink100", "#FCE7F3" },
        { "Pink200", "#FBCFE8" },
        { "Pink300", "#F9A8D4" },
        { "Pink400", "#F472B6" },
        { "Pink500", "#EC4899" },
        { "Pink600", "#DB2777" },
        { "Pink700", "#BE185D" },
        { "Pink800", "#9D174D" },
        { "Pink900", "#831843" },
        { "Pink950", "#500724" },

        { "Rose50", "#FFF1F2" },
        { "Rose100", "#FFE4E6" },
        { "Rose200", "#FECDD3" },
        { "Rose300", "#FDA4AF" },
        { "Rose400", "#FB7185" },
        { "Rose500", "#F43F5E" },
        { "Rose600", "#E11D48" },
        { "Rose700", "#BE123C" },
        { "Rose800", "#9F1239" },
        { "Rose900", "#881337" },
        { "Rose950", "#4C0519" },

        { "Primary100", "hsl(220, 99%, 86%)" },
        { "Primary200", "hsl(220, 99%, 82%)" },
        { "Primary300", "hsl(220, 99%, 73%)" },
        { "Primary400", "hsl(220, 99%, 64%)" },
        { "Primary500", "hsl(220, 99%, 55%)" },
        { "Primary600", "hsl(220, 99%, 46%)" },
        { "Primary700", "hsl(220, 99%, 37%)" },
        { "Primary800", "hsl(220, 99%, 28%)" },
        { "Primary900", "hsl(220, 100%, 19%)" },
        { "Secondary50", "hsl(70, 60%, 85%)" },
        { "Secondary100", "hsl(70, 60%, 81%)" },
        { "Secondary200", "hsl(70, 60%, 77%)" },
        { "Secondary300", "hsl(70, 60%, 68%)" },
        { "Secondary400", "hsl(70, 60%, 59%)" },
        { "Secondary500", "hsl(70, 60%, 50%)" },
        { "Secondary600", "hsl(70, 60%, 41%)" },
        { "Secondary700", "hsl(70, 60%, 32%)" },
        { "Secondary800", "hsl(70, 60%, 23%)" },
        { "Secondary900", "hsl(70, 60%, 14%)" }
    };

    #region Registration

    /// <summary>
    /// Called by the static constructor; as a public method it can also be called again, which
    /// calls RegisterStyles again for each of the three types with a null argument.
    /// </summary>
    public static void Register()
    {
        CSS.DOM.RegisterStyles<DefaultStyles>(null);
        CSS.DOM.RegisterStyles<Styles>(null);
        CSS.DOM.RegisterStyles<Icons>(null);
    }

    /// <summary>
    /// Runs before the first access to any static member or the first instance, so Register has
    /// already run by the time GetRules or any rule property reads the style fields.
    /// </summary>
    static Styles()
    {
        Register();
    }

    public static CSS.Rule[] GetRules(TailwindTheme theme)
    {
        // Spreads three rule arrays into one, keeping default rules first, icon rules next and
        // this class's rules last; if emitted in this order, a later rule of equal specificity
        // overrides an earlier one in CSS.
        return [
            .. CSS.DOM.GetRulesOfType(new UI.React.DOM.DefaultStyles()),
            .. CSS.DOM.GetRulesOfType(new Icons()),
            .. CSS.DOM.GetRulesOfType(new Styles(theme)),
        ];
    }
    #endregion

    #region Text

    /// <summary>
    /// Each Def pairs one style with its declarations, and RuleSet gathers them into this group's
    /// rule array.
    /// </summary>
    private CSS.Rule[] DefTextAligns => RuleSet( [
        Def( TextLeft, TextAlign("left") ),
        Def( TextCenter, TextAlign("center") ),
        Def( TextRight, TextAlign("right") ),
        Def( TextJustify, TextAlign("justify") ),
        Def( TextStart, TextAlign("start") ),
        Def( TextEnd, TextAlign("end") )
    ]);

    /// <summary>
    /// Font stacks are passed whole as single strings, so the quotes inside them are CSS quoting.
    /// Text sizes pair a font size with a line height; for example TextSm gives 0.875rem text on a
    /// 1.25rem line.
    /// </summary>
    private CSS.Rule[] DefFont => RuleSet( [
        Def( FontSans, FontFamily("-apple-system, BlinkMacSystemFont, 'Segoe UI', Roboto, 'Helvetica Neue', 'Noto Sans', Arial, sans-serif, 'Apple Color Emoji', 'Segoe UI Emoji', 'Segoe UI Symbol', 'Noto Color Emoji'") ),
        Def( FontSerif, FontFamily("ui-serif, Georgia, Cambria, 'Times New Roman', Times, serif") ),
        Def( FontMono, FontFamily("ui-monospace, SFMono-Regular, Menlo, Monaco, Consolas, 'Liberation Mono', 'Courier New', monospace") ),
        Def( FontThin, FontWeight("100") ),
        Def( FontExtraLight, FontWeight("200") ),
        Def( FontLight, FontWeight("300") ),
        Def( FontNormal, FontWeight("400") ),
        Def( FontMedium, FontWeight("500") ),
        Def( FontSemiBold, FontWeight("600") ),
        Def( FontBold, FontWeight("700") ),
        Def( FontExtraBold, FontWeight("800") ),
        Def( FontBlack, FontWeight("900") ),
        Def( TrackingTighter, LetterSpacing("-0.05em") ),
        Def( TrackingTight, LetterSpacing("-0.025em") ),
        Def( TrackingNormal, LetterSpacing("0em") ),
        Def( TrackingWide, LetterSpacing("0.025em") ),
        Def( TrackingWider, LetterSpacing("0.05em") ),
        Def( TrackingWidest, LetterSpacing("0.1em") ),
        Def( Italic, FontStyle("italic") ),
        Def( NotItalic, FontStyle("normal") ),
        Def( Underline, TextDecorationLine("underline") ),
        Def( Overline, TextDecorationLine("overline") ),
        Def( LineThrough, TextDecorationLine("line-through") ),
        Def( NoUnderline, TextDecorationLine("none") ),
        Def( Uppercase, TextTransform("uppercase") ),
        Def( Lowercase, TextTransform("lowercase") ),
        Def( Capitalize, TextTransform("capitalize") ),
        Def( NormalCase, TextTransform("none") ),
        Def( TextXs, FontSize("0.75rem"), LineHeight("1rem") ),
        Def( TextSm, FontSize("0.875rem"), LineHeight("1.25rem") ),
        Def( TextBase, FontSize("1rem"), LineHeight("1.5rem") ),
        Def( TextLg, FontSize("1.125rem"), LineHeight("1.75rem") ),
        Def( TextXl, FontSize("1.25rem"), LineHeight("1.75rem") ),
        Def( Text2xl, FontSize("1.5rem"), LineHeight("2rem") ),
        Def( Text3xl, FontSize("1.875rem"), LineHeight("2.25rem") ),
        Def( Text4xl, FontSize("2.25rem"), LineHeight("2.5rem") ),
        Def( Text5xl, FontSize("3rem"), LineHeight("1") ),
        Def( Text6xl, FontSize("3.75rem"), LineHeight("1") ),
        Def( Text7xl, FontSize("4.5rem"), LineHeight("1") ),
        Def( Text8xl, FontSize("6rem"), LineHeight("1") ),
        Def( Text9xl, FontSize("8rem"), LineHeight("1") ),
    ]);
    #endregion

    #region Colors

    /// <summary>
    /// Leading name tokens that choose the CSS property in GetColorDefine; FillPrefix sits with the
    /// Fill region further down.
    /// </summary>
    const string TextPrefix = "Text";
    const string BgPrefix = "Bg";
    const string BorderPrefix = "Border";
    const string DividePrefix = "Divide";
    const string CaretPrefix = "Caret";

    /// <summary>
    /// One entry per style field, in the order AllStyleFields yields them; a field whose name does
    /// not resolve to a colour, or whose prefix has no case, yields null, and those nulls stay in
    /// the array.
    /// </summary>
    private CSS.Rule[] DefineColors =>
        AllStyleFields.Select(GetColorDefine).ToArray();
    
    /// <summary>
    /// Builds the colour rule for one style field, or null. Example: a name that tokenizes to Bg,
    /// Hover, Red, 500 resolves Red500 to #EF4444, has prefix Bg and variant Hover, and so gets
    /// that background colour under :hover.
    /// </summary>
    private static CSS.Rule? GetColorDefine(FieldInfo field)
    {
        // Materialised as an array because the tokens are indexed from both ends below.
        var tokens = Tokenize(field.Name).ToArray();
        // Fails on fewer than two tokens or an unknown colour key, so tokens[0] and tokens[1]
        // below are always in range.
        if (!TryGetColorValue(tokens, out var value)) return null;
        // Read as a static field with a null target; the cast and the non-null assertion expect
        // the field to hold a Style.
        var style = (Style)field.GetValue(null)!;

        // The variant is simply the second token; for a name like BorderRed500 it is Red, which
        // matches no border side and falls through to all four sides.
        string prefix = tokens[0].Value;
        string variant = tokens[1].Value;

        switch (prefix)
        {
            case TextPrefix:
                return Def(style, Color(value));
            
            case BgPrefix:
                // Hover is the only Bg variant handled; any other second token gives a plain
                // background colour.
                if (variant == "Hover") return Def(style, AndDef(":hover", BackgroundColor(value)));
                return Def(style, BackgroundColor(value));

            case BorderPrefix:
                // X sets left and right, Y top and bottom; S and E use the logical inline-start
                // and inline-end sides, which follow writing direction; T, R, B and L set one
                // physical side.
                if (variant == "X") return Def(style, BorderLeftColor(value), BorderRightColor(value));
                if (variant == "Y") return Def(style, BorderTopColor(value), BorderBottomColor(value));
                if (variant == "S") return Def(style, BorderInlineStartColor(value));
                if (variant == "E") return Def(style, BorderInlineEndColor(value));
                if (variant == "T") return Def(style, BorderTopColor(value));
                if (variant == "R") return Def(style, BorderRightColor(value));
                if (variant == "B") return Def(style, BorderBottomColor(value));
                if (variant == "L") return Def(style, BorderLeftColor(value));
                return Def(style, BorderColor(value));
            
            case DividePrefix:
                // The colour goes through GetDivideRule, so it lands on the element's children
                // rather than on the element itself.
                return GetDivideRule(style, BorderColor(value));
            
            case CaretPrefix:
                return Def(style, CaretColor(value));
            
            // Uses the fully qualified CSS.DOM.Fill, since Fill alone would name the marker field
            // of this class.
            case FillPrefix:
                return Def(style, CSS.DOM.Fill(value));
        }

        // Any other prefix, such as a font or visibility field whose name happens to end in a
        // colour key, gets no colour rule.
        return null;
    }

    /// <summary>
    /// Takes the last token alone when it is one of the five single-word colours, otherwise joins
    /// the last two. Examples: Text, Black gives Black and #000000; Border, X, Blue, 600 gives
    /// Blue600 and #2563EB; with only two tokens such as Text, Red the prefix gets joined in,
    /// giving TextRed, which has no entry.
    /// </summary>
    static bool TryGetColorValue(StylePartToken[] parts, 
        [NotNullWhen(true)] out string? value)
    {
        // Set first so the out value is null on the early false return.
        value = null;
        if (parts.Length < 2) return false;
        string fieldColor = parts[^1].Value;
        // The empty branch keeps the single token as the lookup key.
        if (fieldColor is "Inherit" or "Current" or "Transparent" or "Black" or "White"
        )
        {
        }
        else
        {
            // parts[^2..] is the range holding the last two tokens.
            fieldColor = string.Concat(parts[^2..].Select(t => t.Value));
        }

        // On a miss TryGetValue leaves value null, which keeps the NotNullWhen(true) contract on
        // the false return.
        if (ColorAliases.TryGetValue(fieldColor, out value)) return true;

        return false;
    }

    /// <summary>
    /// Treats an unresolvable name and the inherit keyword alike as having no colour; currentColor,
    /// transparent and real colours all count as colours.
    /// </summary>
    static bool IsNoColor(StylePartToken[] parts)
    {
        if (!TryGetColorValue(parts, out var value)) return true;
        if (value == "inherit") return true;
        return false;
    }

    /// <summary>
    /// Nests the parts in a direct-child block under the style; the :not(:last-child) selector
    /// leaves the last child out, so with three children only the first two receive the parts.
    /// </summary>
    private static CSS.Rule GetDivideRule(
        Style style,
        params IRulePart[] ruleParts
    )
    {
        return CSS.DOM.Def(style, CSS.DOM.DirectChildDef(":not(:last-child)", ruleParts));
    }
    #endregion

    #region Visibility

    /// <summary>
    /// Visibility utilities; collapse acts like hidden except on table rows and columns, where it
    /// also removes their space.
    /// </summary>
    public static Style Visible;
    public static Style Invisible;
    public static Style Collapse;

    private CSS.Rule[] DefVisibility => RuleSet( [
        Def( Visible, Visibility("visible") ),
        Def( Invisible, Visibility("hidden") ),
        Def( Collapse, Visibility("collapse") ),
    ]);
    #endregion

    #region Inherit

    private readonly IRulePart[] NoInheritance = [
            new CSS.Declaration("syntax","\"*\""), 
            new CSS.Declaration("inherits","false"),
            new CSS.Declaration("initial-value", ""),
        ];

    #endregion

    #region Fill

        /// <summary>
        /// A class-level constant like the other prefixes, so the switch in GetColorDefine can use
        /// it as a case label although it is declared further down.
        /// </summary>
        const string FillPrefix = "Fill";
        
        /// <summary>
        /// Two permutation attributes sit on one marker field: the first lists None and the five
        /// single-word colour names, the second TailwindValues.Colors. None has no key in
        /// ColorAliases, so a Fill style whose name ends in None gets no rule from GetColorDefine.
        /// </summary>
        [TailwindPermutation(new[] { "None", "Inherit", "Current", "Transparent", "Black", "White" }, null, false, false)]
        [TailwindPermutation(TailwindValues.Colors, null, false, false)]
        static readonly GenerateStylesMarker Fill;

    #endregion
}
