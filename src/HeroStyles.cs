/*
 * Builds the CSS rules for a theme: static Style and style-group fields act as class handles that
 * components apply, while private Rule[] properties on an instance pair each handle with
 * declarations computed from the HeroTheme it was built with. GetRules creates such an instance
 * and concatenates the Tailwind rules with the rules gathered from this class and from the input
 * styles. Colours are emitted as hsl() strings, with the theme's channel values spliced in and a
 * fixed alpha appended. Sizes, radii and border widths come from theme scales that the Size3/Size4
 * group types expand. The static constructor registers the class with Styles before any of its
 * static members is used.
 */
using ALBELOR.CSS;
using ALBELOR.Def.TW.Base;
using ALBELOR.NUI.StyleWrappers;
using ALBELOR.NUI.ThemeWrappers;
using ALBELOR.UI.React;

namespace ALBELOR.NUI
{
    public class HeroStyles
    {
        /// <summary>
        /// Set once by the constructor and read by every rule property except General. The
        /// properties are expression-bodied, so each read rebuilds its rules from the theme's
        /// current values rather than caching them.
        /// </summary>
        HeroTheme theme;
        /// <summary>
        /// These handles have no initializer in this class. The static constructor, and with it the
        /// registration call, runs before any of them is first read.
        /// </summary>
        public static Style
            BackgroundColor,
            BgDivider,
            HDivider,
            WDivider;
        /// <summary>
        /// The string is the group's prefix. The matching rule property below expands the group
        /// against theme.Foreground, giving a base text colour plus hover and placeholder variants.
        /// </summary>
        public static ColorGradientStyles<ThemeColorGradient> ForegroundTextColor = new("text-foreground");
        public static ColorGradientStyles<ThemeColorGradient> HoverForegroundTextColor = new("hover-text-foreground");
        public static ColorGradientStyles<ThemeColorGradient> PlaceholderForegroundTextColor = new("placeholder-text-foreground");
        public static Style
            BackgroundTextColor,
            BorderBackground;
        /// <summary>
        /// Unlike the gradient groups, these shaded groups receive the whole theme in their
        /// GetRules call and return a Rule[] directly. Their rule properties therefore need no
        /// ToArray.
        /// </summary>
        public static ShadedColorsStyles
            TextColor = new("text"),
            DarkTextColor = new("dark-text"),
            HoverTextColor = new("hover-text"),
            PlaceholderTextColor = new("placeholder-text"),
            DarkPlaceholderTextColor = new("dark-placeholder-text"),

            BgColor = new("bg");

        public static ColorGradientStyles<ThemeColorGradient> ForegroundBgColor = new("bg-foreground");

        public static ShadedColorsStyles
            HoverBgColor = new("hover-bg"),
            HoverBgColor20pc = new("hover-bg-20pc"),
            HoverBgColor40pc = new("hover-bg-40pc");

        public static ColorGradientStyles<ThemeColorGradient> HoverForegroundBgColor = new("hover-bg-foreground");

        public static ShadedColorsStyles
            FocusBgColor = new("focus-bg"),

            BorderColor = new("border"),
            HoverBorderColor = new("hover-border"),
            FocusBorderColor = new("focus-border");

        /// <summary>
        /// Fixed-alpha backgrounds, one per Atoms.Color value. Callers pick one through BgColor20pc
        /// or BgColor40pc instead of naming the field.
        /// </summary>
        public static Style
            BgDefault20pc,
            BgPrimary20pc,
            BgSecondary20pc,
            BgSuccess20pc,
            BgAttention20pc,
            BgDanger20pc;
        public static Style
            BgDefault40pc,
            BgPrimary40pc,
            BgSecondary40pc,
            BgSuccess40pc,
            BgAttention40pc,
            BgDanger40pc;

        public static Style
            OpacityDisabled,
            OpacityHover;

        /// <summary>
        /// TextSize pairs the font-size scale with the line-height scale, and IconSize reuses the
        /// font-size scale for both height and width.
        /// </summary>
        public static Size4Styles
            TextSize = new("text"),
            IconSize = new("icon");

        /// <summary>
        /// Rounded variants scale the theme radius through calc(). Border variants combine the
        /// theme border style with widths on different sides.
        /// </summary>
        public static Size3Styles
            Rounded = new("rounded"),
            Rounded50p = new("rounded-50p"),
            Rounded60p = new("rounded-60p"),
            Rounded70p = new("rounded-70p"),
            Border = new("border"),
            BorderT = new("border-t"),
            BorderR = new("border-r"),
            BorderB = new("border-b"),
            BorderL = new("border-l"),
            BorderS = new("border-s"),
            BorderE = new("border-e"),
            BorderX = new("border-x"),
            BorderY = new("border-y");

        /// <summary>
        /// The same overlay colour at alphas from .1 to .95, plus an opaque one.
        /// </summary>
        public static Style
            BgOverlay,
            BgOverlay10pc,
            BgOverlay20pc,
            BgOverlay25pc,
            BgOverlay30pc,
            BgOverlay40pc,
            BgOverlay50pc,
            BgOverlay60pc,
            BgOverlay70pc,
            BgOverlay75pc,
            BgOverlay80pc,
            BgOverlay90pc,
            BgOverlay95pc;

        public static Style
            BgContent1,
            BgContent2,
            BgContent3,
            BgContent4,
            TextContent1,
            TextContent2,
            TextContent3,
            TextContent4;

        public static Style
            ShadowNone,
            ShadowSmall,
            ShadowMedium,
            ShadowLarge;

        /// <summary>
        /// The three arrays are spread in this order: Tailwind rules, then this class's rules, then
        /// the input styles' rules. Both theme-based instances receive the same heroTheme.
        /// </summary>
        public static Rule[] GetRules(HeroTheme heroTheme, TailwindTheme tailwindTheme) =>
            [
                .. Styles.GetRules(tailwindTheme),
                .. Styles.GetRulesOfType(new HeroStyles(heroTheme)),
                .. Styles.GetRulesOfType(new Atoms.InputStyles(heroTheme))
            ];
        /// <summary>
        /// Only stores the theme; nothing is computed until a rule property is read.
        /// </summary>
        public HeroStyles(HeroTheme theme)
        {
            this.theme = theme;
        }
        /// <summary>
        /// C# runs this before the first access to any static member, so registration precedes any
        /// use of the handles or of GetRules.
        /// </summary>
        static HeroStyles()
        {
            Styles.RegisterStyles<HeroStyles>();
        }
        /// <summary>
        /// Targets an element id with a literal selector instead of a Style handle, setting it to
        /// visibility: visible.
        /// </summary>
        Rule[] General => Styles.RuleSet(
            Styles.Def("#aclclient_root",
                Styles.Visibility("visible")
            )
        );
        /// <summary>
        /// BgDivider uses the divider colour at .15 alpha. HDivider and WDivider apply the same
        /// DividerWeight, one as a height for horizontal lines and one as a width for vertical
        /// lines.
        /// </summary>
        Rule[] _Misc => Styles.RuleSet(
            Styles.Def(BackgroundColor,
                Styles.BackgroundColor("hsl(" + theme.Background + " / 1)")
            ),

            Styles.Def(BgDivider,
                Styles.BackgroundColor("hsl(" + theme.Divider + " / .15)")
            ),
            Styles.Def(HDivider,
                Styles.Height(theme.DividerWeight)
            ),
            Styles.Def(WDivider,
                Styles.Width(theme.DividerWeight)
            )
        );

        /// <summary>
        /// The gradient group's GetRules result is converted with ToArray to fit the Rule[]
        /// property type. Each colour value is wrapped as "hsl(" + value + " / 1)", so a value of
        /// "210 40% 98%" becomes "hsl(210 40% 98% / 1)".
        /// </summary>
        Rule[] _ForegroundTextColor => ForegroundTextColor.GetRules(theme.Foreground,
            (style, colorValue) => Styles.Def(style, Styles.Color("hsl(" + colorValue + " / 1)"))
        ).ToArray();

        /// <summary>
        /// Nests a :hover condition under the style, so the colour applies only while the element
        /// is hovered.
        /// </summary>
        Rule[] _HoverForegroundTextColor => HoverForegroundTextColor.GetRules(theme.Foreground,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(":hover", Styles.Color("hsl(" + colorValue + " / 1)")))
        ).ToArray();

        /// <summary>
        /// Nests the ::placeholder pseudo-element, which colours an input's placeholder text rather
        /// than its entered text.
        /// </summary>
        Rule[] _PlaceholderForegroundTextColor => PlaceholderForegroundTextColor.GetRules(theme.Foreground,
            (style, colorValue) => Styles.Def(style, Styles.AndDef("::placeholder", Styles.Color("hsl(" + colorValue + " / 1)")))
        ).ToArray();

        Rule[] _BackgroundTextColor => Styles.RuleSet(
            Styles.Def(BackgroundTextColor,
                Styles.Color("hsl(" + theme.Background + " / 1)")
            ),
            Styles.Def(BorderBackground,
                Styles.BorderColor("hsl(" + theme.Background + " / 1)")
            )
        );

        /// <summary>
        /// Same hsl wrapping as the foreground groups, applied to every shade the
        /// ShadedColorsStyles group produces from the theme.
        /// </summary>
        Rule[] _TextColor => TextColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.Color("hsl(" + colorValue + " / 1)"))
        );
        /// <summary>
        /// The :is(.dark-scheme-class *) fragment matches only elements inside an ancestor carrying
        /// Styles.SchemeDark, so outside such a subtree the rule has no effect.
        /// </summary>
        Rule[] _DarkTextColor => DarkTextColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef($":is(.{Styles.SchemeDark} *)", Styles.Color("hsl(" + colorValue + " / 1)")))
        );
        Rule[] _HoverTextColor => HoverTextColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(":hover", Styles.Color("hsl(" + colorValue + " / 1)")))
        );
        Rule[] _PlaceholderTextColor => PlaceholderTextColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef("::placeholder", Styles.Color("hsl(" + colorValue + " / 1)")))
        );
        /// <summary>
        /// Both the dark-scheme ancestor test and the placeholder pseudo-element are nested here,
        /// the pseudo-element last, so the colour applies only to placeholder text inside a
        /// dark-scheme subtree.
        /// </summary>
        Rule[] _DarkPlaceholderTextColor => DarkPlaceholderTextColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef($":is(.{Styles.SchemeDark} *)", Styles.AndDef("::placeholder", Styles.Color("hsl(" + colorValue + " / 1)"))))
        );

        Rule[] _BgColor => BgColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.BackgroundColor("hsl(" + colorValue + " / 1)"))
        );

        /// <summary>
        /// Uses each colour's Base value at alpha .2. For example, a primary Base of "210 40% 50%"
        /// yields background-color hsl(210 40% 50% / .2).
        /// </summary>
        Rule[] _BgColor20pc => Styles.RuleSet(
            Styles.Def(BgDefault20pc,
                Styles.BackgroundColor("hsl(" + theme.Default.Base + " / .2)")
            ),
            Styles.Def(BgPrimary20pc,
                Styles.BackgroundColor("hsl(" + theme.Primary.Base + " / .2)")
            ),
            Styles.Def(BgSecondary20pc,
                Styles.BackgroundColor("hsl(" + theme.Secondary.Base + " / .2)")
            ),
            Styles.Def(BgSuccess20pc,
                Styles.BackgroundColor("hsl(" + theme.Success.Base + " / .2)")
            ),
            Styles.Def(BgAttention20pc,
                Styles.BackgroundColor("hsl(" + theme.Attention.Base + " / .2)")
            ),
            Styles.Def(BgDanger20pc,
                Styles.BackgroundColor("hsl(" + theme.Danger.Base + " / .2)")
            )
        );
        /// <summary>
        /// Maps each of the six Atoms.Color values to its 20% handle. The switch expression has no
        /// discard arm, so a value outside these six (for example, an integer cast to the enum)
        /// throws at run time.
        /// </summary>
        public static Style BgColor20pc(Atoms.Color color) => color switch
        {
            Atoms.Color.Default => BgDefault20pc,
            Atoms.Color.Primary => BgPrimary20pc,
            Atoms.Color.Secondary => BgSecondary20pc,
            Atoms.Color.Success => BgSuccess20pc,
            Atoms.Color.Attention => BgAttention20pc,
            Atoms.Color.Danger => BgDanger20pc
        };

        /// <summary>
        /// Same as the 20% set, but at alpha .4.
        /// </summary>
        Rule[] _BgColor40pc => Styles.RuleSet(
            Styles.Def(BgDefault40pc,
                Styles.BackgroundColor("hsl(" + theme.Default.Base + " / .4)")
            ),
            Styles.Def(BgPrimary40pc,
                Styles.BackgroundColor("hsl(" + theme.Primary.Base + " / .4)")
            ),
            Styles.Def(BgSecondary40pc,
                Styles.BackgroundColor("hsl(" + theme.Secondary.Base + " / .4)")
            ),
            Styles.Def(BgSuccess40pc,
                Styles.BackgroundColor("hsl(" + theme.Success.Base + " / .4)")
            ),
            Styles.Def(BgAttention40pc,
                Styles.BackgroundColor("hsl(" + theme.Attention.Base + " / .4)")
            ),
            Styles.Def(BgDanger40pc,
                Styles.BackgroundColor("hsl(" + theme.Danger.Base + " / .4)")
            )
        );
        /// <summary>
        /// Mirrors BgColor20pc for the 40% handles; an unlisted value also throws here.
        /// </summary>
        public static Style BgColor40pc(Atoms.Color color) => color switch
        {
            Atoms.Color.Default => BgDefault40pc,
            Atoms.Color.Primary => BgPrimary40pc,
            Atoms.Color.Secondary => BgSecondary40pc,
            Atoms.Color.Success => BgSuccess40pc,
            Atoms.Color.Attention => BgAttention40pc,
            Atoms.Color.Danger => BgDanger40pc
        };

        Rule[] _ForegroundBgColor => ForegroundBgColor.GetRules(theme.Foreground,
            (style, colorValue) => Styles.Def(style, Styles.BackgroundColor("hsl(" + colorValue + " / 1)"))
        ).ToArray();

        /// <summary>
        /// The hover background variants differ only in alpha: 1 here, .2 and .4 in the next two.
        /// </summary>
        Rule[] _HoverBgColor => HoverBgColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(":hover", Styles.BackgroundColor("hsl(" + colorValue + " / 1)")))
        );

        Rule[] _HoverBgColor20pc => HoverBgColor20pc.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(":hover", Styles.BackgroundColor("hsl(" + colorValue + " / .2)")))
        );

        Rule[] _HoverBgColor40pc => HoverBgColor40pc.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(":hover", Styles.BackgroundColor("hsl(" + colorValue + " / .4)")))
        );

        Rule[] _HoverForegroundBgColor => HoverForegroundBgColor.GetRules(theme.Foreground,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(":hover", Styles.BackgroundColor("hsl(" + colorValue + " / 1)")))
        ).ToArray();

        /// <summary>
        /// The selector string lists two alternatives separated by a comma, a focuswithin class and
        /// a focus class, so the background applies under either.
        /// </summary>
        Rule[] _FocusBgColor => FocusBgColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(".focuswithin,&.focus", Styles.BackgroundColor("hsl(" + colorValue + " / 1)")))
        );

        Rule[] _BorderColor => BorderColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.BorderColor("hsl(" + colorValue + " / 1)"))
        );

        Rule[] _HoverBorderColor => HoverBorderColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(":hover", Styles.BorderColor("hsl(" + colorValue + " / 1)")))
        );
        /// <summary>
        /// Uses the same two-part focus selector as FocusBgColor, applied to border colour.
        /// </summary>
        Rule[] _FocusBorderColor => FocusBorderColor.GetRules(theme,
            (style, colorValue) => Styles.Def(style, Styles.AndDef(".focuswithin,&.focus", Styles.BorderColor("hsl(" + colorValue + " / 1)")))
        );

        /// <summary>
        /// Disabled opacity is unconditional on its handle. The hover opacity selector is written
        /// by hand by interpolating the style's string form after a dot and appending :hover,
        /// rather than being nested with AndDef.
        /// </summary>
        Rule[] Opacity => Styles.RuleSet(
            Styles.Def(OpacityDisabled,
                Styles.Opacity(theme.DisabledOpacity)
            ),
            Styles.Def($".{OpacityHover}:hover",
                Styles.Opacity(theme.HoverOpacity)
            )
        );

        /// <summary>
        /// Each tuple pairs a theme scale with the property it feeds, so one text-size class sets
        /// matching font-size and line-height from the same scale step.
        /// </summary>
        Rule[] _TextSize => TextSize.GetRules(
            (theme.FontSize, Styles.FontSize),
            (theme.LineHeight, Styles.LineHeight)
        );
        /// <summary>
        /// Feeding FontSize into both Height and Width keeps icons square and the same size as text
        /// of the matching step.
        /// </summary>
        Rule[] _IconSize => IconSize.GetRules(
            (theme.FontSize, Styles.Height),
            (theme.FontSize, Styles.Width)
        );

        /// <summary>
        /// Styles.BorderRadius is passed as a method group, so the theme radius is used unchanged.
        /// </summary>
        Rule[] _Rounded => Rounded.GetRules(theme.Radius,
            Styles.BorderRadius
        );
        /// <summary>
        /// Wraps the radius in calc(): a radius of "12px" becomes calc(12px*0.5), which is 6px. The
        /// 60% and 70% versions below differ only in the factor.
        /// </summary>
        Rule[] _Rounded50p => Rounded50p.GetRules(theme.Radius,
            val => Styles.BorderRadius($"calc({val}*0.5)")
        );
        Rule[] _Rounded60p => Rounded60p.GetRules(theme.Radius,
            val => Styles.BorderRadius($"calc({val}*0.6)")
        );
        Rule[] _Rounded70p => Rounded70p.GetRules(theme.Radius,
            val => Styles.BorderRadius($"calc({val}*0.7)")
        );

        /// <summary>
        /// Every border variant sets border-style from theme.BorderStyle together with its width.
        /// Without the style, a width alone would draw no border.
        /// </summary>
        Rule[] _Border => Border.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderWidth(w))
        );
        Rule[] _BorderT => BorderT.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderTopWidth(w))
        );
        Rule[] _BorderR => BorderR.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderRightWidth(w))
        );
        Rule[] _BorderB => BorderB.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderBottomWidth(w))
        );
        Rule[] _BorderL => BorderL.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderLeftWidth(w))
        );
        /// <summary>
        /// Logical inline-start and inline-end widths follow the writing direction: in a
        /// left-to-right layout S is the left side and E is the right side.
        /// </summary>
        Rule[] _BorderS => BorderS.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderInlineStartWidth(w))
        );
        Rule[] _BorderE => BorderE.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderInlineEndWidth(w))
        );
        /// <summary>
        /// X sets both physical horizontal sides and Y sets both vertical sides, each from the same
        /// width step.
        /// </summary>
        Rule[] _BorderX => BorderX.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderRightWidth(w), Styles.BorderLeftWidth(w))
        );
        Rule[] _BorderY => BorderY.GetRules(theme.BorderWidth,
            w => Styles.Def(Styles.BorderStyle(theme.BorderStyle), Styles.BorderTopWidth(w), Styles.BorderBottomWidth(w))
        );

        /// <summary>
        /// Each overlay handle reuses theme.Overlay with a fixed alpha; for example, BgOverlay75pc
        /// gives hsl(overlay / .75).
        /// </summary>
        Rule[] _BgOverlay => Styles.RuleSet(
            Styles.Def(BgOverlay,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / 1)")
            ),
            Styles.Def(BgOverlay10pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .1)")
            ),
            Styles.Def(BgOverlay20pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .2)")
            ),
            Styles.Def(BgOverlay25pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .25)")
            ),
            Styles.Def(BgOverlay30pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .3)")
            ),
            Styles.Def(BgOverlay40pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .4)")
            ),
            Styles.Def(BgOverlay50pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .5)")
            ),
            Styles.Def(BgOverlay60pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .6)")
            ),
            Styles.Def(BgOverlay70pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .7)")
            ),
            Styles.Def(BgOverlay75pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .75)")
            ),
            Styles.Def(BgOverlay80pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .8)")
            ),
            Styles.Def(BgOverlay90pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .9)")
            ),
            Styles.Def(BgOverlay95pc,
                Styles.BackgroundColor("hsl(" + theme.Overlay + " / .95)")
            )
        );

        /// <summary>
        /// Content backgrounds and their text colours come in four numbered levels. Each
        /// TextContentN reads the ContentNForeground value meant to sit on BgContentN.
        /// </summary>
        Rule[] _Content => Styles.RuleSet(
            Styles.Def(BgContent1,
                Styles.BackgroundColor("hsl(" + theme.Content1 + " / 1)")
            ),
            Styles.Def(BgContent2,
                Styles.BackgroundColor("hsl(" + theme.Content2 + " / 1)")
            ),
            Styles.Def(BgContent3,
                Styles.BackgroundColor("hsl(" + theme.Content3 + " / 1)")
            ),
            Styles.Def(BgContent4,
                Styles.BackgroundColor("hsl(" + theme.Content4 + " / 1)")
            ),
            Styles.Def(TextContent1,
                Styles.Color("hsl(" + theme.Content1Foreground + " / 1)")
            ),
            Styles.Def(TextContent2,
                Styles.Color("hsl(" + theme.Content2Foreground + " / 1)")
            ),
            Styles.Def(TextContent3,
                Styles.Color("hsl(" + theme.Content3Foreground + " / 1)")
            ),
            Styles.Def(TextContent4,
                Styles.Color("hsl(" + theme.Content4Foreground + " / 1)")
            )
        );

        /// <summary>
        /// ShadowNone uses a zero-offset shadow whose four-digit hex colour has zero alpha, so
        /// nothing is drawn. The other three take their values verbatim from theme.BoxShadow.
        /// </summary>
        Rule[] _Shadow => Styles.RuleSet(
            Styles.Def(ShadowNone,
                Styles.BoxShadow("0 0 #0000")
            ),
            Styles.Def(ShadowSmall,
                Styles.BoxShadow(theme.BoxShadow.Small)
            ),
            Styles.Def(ShadowMedium,
                Styles.BoxShadow(theme.BoxShadow.Medium)
            ),
            Styles.Def(ShadowLarge,
                Styles.BoxShadow(theme.BoxShadow.Large)
            )
        );
    }
}
