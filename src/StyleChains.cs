/*
 * Adds chainable properties to every Style through C# extension members, so styles can be composed
 * by dotted access instead of written-out & operators. Each property combines its receiver on the
 * left with one predefined style on the right, so in Styles.H4.MinW4 the H4 part stands first.
 * Most members chain from Styles, and the last two chain from HeroStyles. The class holds no state
 * of its own.
 */
using ALBELOR.UI.React;

namespace ALBELOR.NUI;

/// <summary>
/// Chained style members: <c>Styles.H4.MinW4</c> is <c>Styles.H4 &amp; Styles.MinW4</c>.
/// </summary>
public static class StyleChains
{
    /// <summary>
    /// This extension block turns each property below into an instance property of Style, with
    /// style as the receiver being chained.
    /// </summary>
    extension(Style style)
    {
        public Style Absolute => style & Styles.Absolute;
        public Style BgTransparent => style & Styles.BgTransparent;
        public Style BorderNone => style & Styles.BorderNone;
        public Style BorderTransparent => style & Styles.BorderTransparent;
        public Style BoxBorder => style & Styles.BoxBorder;
        public Style FlexCol => style & Styles.FlexCol;
        public Style FlexWrap => style & Styles.FlexWrap;
        public Style Grow => style & Styles.Grow;
        public Style H3 => style & Styles.H3;
        public Style H3p5 => style & Styles.H3p5;
        public Style H4 => style & Styles.H4;
        public Style H5 => style & Styles.H5;
        public Style H6 => style & Styles.H6;
        public Style ItemsCenter => style & Styles.ItemsCenter;
        public Style Left1of2 => style & Styles.Left1of2;
        public Style MinH3 => style & Styles.MinH3;
        public Style MinH3p5 => style & Styles.MinH3p5;
        public Style MinH4 => style & Styles.MinH4;
        public Style MinH5 => style & Styles.MinH5;
        public Style MinH6 => style & Styles.MinH6;
        public Style MinW3 => style & Styles.MinW3;
        public Style MinW3p5 => style & Styles.MinW3p5;
        public Style MinW4 => style & Styles.MinW4;
        public Style MinW5 => style & Styles.MinW5;
        public Style MinW6 => style & Styles.MinW6;
        public Style Opacity0 => style & Styles.Opacity0;
        public Style Opacity100 => style & Styles.Opacity100;
        public Style PX4 => style & Styles.PX4;
        public Style PY4 => style & Styles.PY4;
        public Style Top1of2 => style & Styles.Top1of2;
        public Style TranslateY1of2 => style & Styles.TranslateY1of2;
        public Style TranslateYN1 => style & Styles.TranslateYN1;
        public Style TranslateYN1of2 => style & Styles.TranslateYN1of2;
        public Style WFull => style & Styles.WFull;
        // Unlike the members above, these two chain theme styles from HeroStyles rather than from
        // Styles.
        public Style ShadowNone => style & HeroStyles.ShadowNone;
        public Style BorderBackground => style & HeroStyles.BorderBackground;
    }
}
