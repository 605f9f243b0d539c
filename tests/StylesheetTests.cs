/*
 * Checks the text of the generated stylesheet, made by joining the rules HeroStyles.GetRules
 * returns for a HeroTheme and a fresh TailwindTheme. The tests confirm that theme rules carry the
 * theme's values and that every class emitted by the utility combinations, or found in atoms
 * rendered through Host, has a rule. Specific class names must map to exact declarations. Two
 * private Styles helpers are called through reflection. The light stylesheet is built once and
 * shared, and the assembly attribute runs the tests one at a time.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using ALBELOR.Def.TW.Base;
using ALBELOR.NUI.Atoms;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALBELOR.NUI.Tests;

public class StylesheetTests
{
    /// <summary>
    /// Rules are joined with newlines, so a test can search for a whole single-line rule as a
    /// substring.
    /// </summary>
    private static string Css(HeroTheme theme) => string.Join("\n", HeroStyles.GetRules(theme, new TailwindTheme()));

    /// <summary>
    /// Lazy builds the light sheet on first use, and later tests reuse that same string.
    /// </summary>
    private static readonly Lazy<string> LightCss = new(() => Css(HeroTheme.Light));

    [Fact]
    public void ThemeRulesTakeTheValuesOfTheTheme()
    {
        foreach (var (theme, css) in new[] { (HeroTheme.Light, LightCss.Value), (HeroTheme.Dark, Css(HeroTheme.Dark)) })
        {
            Assert.Contains($".bg-primary-100 {{ background-color: hsl({theme.Primary._100} / 1); }}", css);
            Assert.Contains($".text-small {{ font-size: {theme.FontSize.Small}; line-height: {theme.LineHeight.Small}; }}", css);
        }
        Assert.NotEqual(HeroTheme.Light.Primary._100, HeroTheme.Dark.Primary._100);
        // Even in the light sheet, this dark-variant placeholder rule takes the Light theme's
        // Default 50 value and applies only under a .scheme-dark ancestor.
        Assert.Contains($".dark-placeholder-text-default-50:is(.scheme-dark *)::placeholder {{ color: hsl({HeroTheme.Light.Default._50} / 1); }}", LightCss.Value);

        // The light list is joined only after the dark rules are built, so the assertion checks
        // that a later GetRules call leaves an earlier result's text unchanged.
        var light = HeroStyles.GetRules(HeroTheme.Light, new TailwindTheme());
        HeroStyles.GetRules(HeroTheme.Dark, new TailwindTheme());
        Assert.Equal(LightCss.Value, string.Join("\n", light));
    }

    [Fact]
    public void EveryThemeAwareClassHasARule()
    {
        Assert.Equal("bg-primary-100", HeroStyles.BgColor[Color.Primary]._100.CSSName);
        Assert.Equal("bg-success text-success-foreground", HeroUtils.Solid(Color.Success).ToString());
        Assert.Equal("backdrop-blur-md bg-overlay-30pc backdrop-saturate-150", HeroUtils.Backdrop(Backdrop.Blur).ToString());
        // A transparent backdrop yields null rather than an empty class set.
        Assert.Null(HeroUtils.Backdrop(Backdrop.Transparent));

        // Collects each name that follows a dot and stops at the first character that is not a
        // word character or hyphen, so ".bg-hover-gray-300:hover" yields "bg-hover-gray-300".
        var defined = Regex.Matches(LightCss.Value, @"\.([\w-]+)").Select(m => m.Groups[1].Value).ToHashSet();
        // Every Color is paired with each of the six variants, and each result's ToString is split
        // on spaces into single class names.
        var picked = Enum.GetValues<Color>().SelectMany(c => new[]
            { HeroUtils.Solid(c), HeroUtils.Flat(c), HeroUtils.Bordered(c), HeroUtils.Ghost(c), HeroUtils.Faded(c), HeroUtils.Light(c) });
        Assert.All(picked.SelectMany(s => s.ToString().Split(' ')), c => Assert.Contains(c, defined));
    }

    [Fact]
    public void EveryClassTheAtomsUseHasARule()
    {
        var today = DateOnly.FromDateTime(DateTime.Today);
        Host.Render(ALBELOR.UI.React.DOM.Div(
            DOM.Button("Save", () => { }), DOM.Alert("Saved", "All good", Color.Success, isDismissible: true),
            DOM.Badge(DOM.Text("Inbox"), "5", Color.Danger), DOM.Chip("Tag", Color.Primary, close: () => { }),
            DOM.Checkbox("Agree", true, _ => { }, hasError: true), DOM.Divider(), DOM.Calendar(today, _ => { }),
            DOM.Input("Name", "Ann", _ => { }), DOM.Menu([DOM.MenuItem("Open", () => { }, isSelectable: true, isSelected: true)]),
            DOM.DateInput("At", default, _ => { }, DateMode.Date)));

        var defined = Regex.Matches(LightCss.Value, @"\.([\w-]+)").Select(m => m.Groups[1].Value).ToHashSet();
        // Takes the value of each class attribute in the rendered HTML and splits it into single
        // names.
        var used = Regex.Matches(Host.Html, "class=\"([^\"]*)\"").SelectMany(m => m.Groups[1].Value.Split(' '));
        // "label" only marks the input's label for the page's own CSS.
        Assert.All(used.Where(c => c != "label"), c => Assert.Contains(c, defined));
    }

    /// <summary>
    /// Each string must appear verbatim in the light sheet. Per the data, "1of2" means 50%, "n"
    /// marks a negative value and "p5" adds a half, so h-3p5 is 3.5 × 0.25rem = 0.875rem.
    /// </summary>
    [Theory]
    [InlineData(".w-8 { width: 2rem; }")]
    [InlineData(".px-4 { padding-left: 1rem; padding-right: 1rem; }")]
    [InlineData(".min-w-20 { min-width: 5rem; }")]
    [InlineData(".top-1of2 { top: 50%; }")]
    [InlineData(".w-full { width: 100%; }")]
    [InlineData(".max-w-2xl { max-width: 42rem; }")]
    [InlineData(".h-3p5 { height: 0.875rem; }")]
    [InlineData(".me-n2 { margin-inline-end: -0.5rem; }")]
    [InlineData(".translate-n1of2 { --tw-translate-x: -50%; --tw-translate-y: -50%; }")]
    [InlineData(".h-screen { height: 100vh; }")]
    [InlineData(".flex-none { flex: none; }")]
    [InlineData(".scheme-dark { color-scheme: dark")]
    [InlineData(".z-50 { z-index: 50; }")]
    [InlineData(".opacity-70 { opacity: 0.7; }")]
    [InlineData(".leading-5 { line-height: 1.25rem; }")]
    [InlineData(".rounded-full { border-radius: 9999px; }")]
    [InlineData(".text-red-500 { color: #EF4444; }")]
    [InlineData(".text-black { color: #000000; }")]
    [InlineData(".border-red-500 { border-color: #EF4444; }")]
    [InlineData(".bg-hover-gray-300:hover { background-color: #D1D5DB; }")]
    [InlineData(".truncate { overflow: hidden; text-overflow: ellipsis; white-space: nowrap; }")]
    public void NamesTurnIntoRules(string rule) => Assert.Contains(rule, LightCss.Value);

    [Fact]
    public void ColumnGridFlowIsWrittenAsCssWants()
    {
        // The helper takes Styles.Grid and a flow name and returns the declaration text.
        var getGridFlowDef = typeof(Styles).GetMethod("GetGridFlowDef", BindingFlags.NonPublic | BindingFlags.Static)!;
        Assert.Contains("grid-auto-flow: column;", getGridFlowDef.Invoke(null, [Styles.Grid, "Col"])!.ToString());
        Assert.Contains("grid-auto-flow: column dense;", getGridFlowDef.Invoke(null, [Styles.Grid, "ColDense"])!.ToString());
    }

    [Fact]
    public void AnUnknownGapTypeThrows()
    {
        var getGapDef = typeof(Styles).GetMethod("GetGapDef", BindingFlags.NonPublic | BindingFlags.Static)!;
        // Reflection wraps the thrown exception, so the SwitchExpressionException raised for the
        // unmatched "Z" is found as the inner exception.
        var thrown = Assert.Throws<TargetInvocationException>(() => getGapDef.Invoke(null, [Styles.Grid, "Z", "1rem"]));
        Assert.IsType<System.Runtime.CompilerServices.SwitchExpressionException>(thrown.InnerException);
    }
}
