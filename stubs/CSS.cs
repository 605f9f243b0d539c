// Stand-in for the maker's ALBELOR.CSS library: a small CSS rule model (rules, declarations, nested
// selectors, style mixins), the rule builders and property helpers, and style class naming.
using System.Reflection;
using System.Text;
using ALBELOR.UI.React;

namespace ALBELOR.CSS;

/// <summary>Anything that can stand inside a rule: a declaration, a nested rule or a style (mixin).</summary>
public interface IRulePart { }

public class Declaration(string property, string value) : IRulePart
{
    public string Property { get; } = property;
    public string Value { get; } = value;
    public override string ToString() => $"{Property}: {Value}";
}

/// <summary>
/// A rule with its selector and parts. Nested rules combine their selector with the parent's;
/// a rule without selector gives its parts to the parent.
/// </summary>
public class Rule : IRulePart
{
    internal enum Kind { Plain, Style, And, Child, DirectChild }

    private static readonly Dictionary<string, Rule> StyleDefinitions = new();
    private static readonly Dictionary<string, List<Rule>> PendingMixins = new();

    private readonly Kind kind;
    private readonly string? selector;
    private IRulePart?[] parts;

    internal Rule(Kind kind, string? selector, IRulePart?[]? parts)
    {
        this.kind = kind;
        this.selector = selector;
        this.parts = (parts ?? []).SelectMany(part => part is Style style ? style.ClassNames.Select(Mixin) : [part]).ToArray();
        if (kind == Kind.Style && selector != null)
        {
            StyleDefinitions[selector] = this;
            if (PendingMixins.Remove(selector, out var waiting))
                foreach (var mixin in waiting) mixin.parts = this.parts;
        }
    }

    /// <summary>
    /// A mixed-in style takes its definition when the rule is built, or the next one made if it has
    /// none yet, so a sheet keeps its own theme's values whatever is built after it.
    /// </summary>
    private static IRulePart? Mixin(string name)
    {
        if (StyleDefinitions.TryGetValue("." + name, out var definition)) return new Rule(Kind.Plain, null, definition.parts);
        var mixin = new Rule(Kind.Plain, null, []);
        if (!PendingMixins.TryGetValue("." + name, out var waiting)) PendingMixins["." + name] = waiting = new();
        waiting.Add(mixin);
        return mixin;
    }

    public override string ToString()
    {
        var css = new StringBuilder();
        Write(css, [""]);
        return css.ToString().TrimEnd('\n');
    }

    private void Write(StringBuilder css, string[] parentSelectors)
    {
        var selectors = Combine(parentSelectors);
        var declarations = new List<Declaration>();
        var nested = new List<Rule>();
        Collect(parts, declarations, nested);
        if (declarations.Count > 0 && selectors.Any(s => s.Length > 0))
            css.Append(string.Join(", ", selectors)).Append(" { ")
                .Append(string.Join(" ", declarations.Select(d => d + ";"))).Append(" }\n");
        foreach (var rule in nested) rule.Write(css, selectors);
    }

    /// <summary>Declarations and nested rules of the parts, with selector-less rules (and so styles) mixed in.</summary>
    private static void Collect(IEnumerable<IRulePart?> parts, List<Declaration> declarations, List<Rule> nested)
    {
        foreach (var part in parts)
        {
            switch (part)
            {
                case Declaration d: declarations.Add(d); break;
                case Rule { selector: null } r: Collect(r.parts, declarations, nested); break;
                case Rule r: nested.Add(r); break;
            }
        }
    }

    private string[] Combine(string[] parents)
    {
        if (selector == null) return parents;
        var own = SplitList(selector);
        return parents.SelectMany(parent => own.Select(s => kind switch
        {
            _ when parent.Length == 0 => s.Replace("&", "").Trim(),
            _ when s.Contains('&') => s.Replace("&", parent),
            Kind.And => parent + s,
            Kind.DirectChild => parent + " > " + s,
            _ => parent + " " + s,
        })).ToArray();
    }

    /// <summary>Splits a selector list at the commas outside of parentheses.</summary>
    private static string[] SplitList(string selectorList)
    {
        var result = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i < selectorList.Length; i++)
        {
            var c = selectorList[i];
            if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (c == ',' && depth == 0)
            {
                result.Add(selectorList[start..i].Trim());
                start = i + 1;
            }
        }
        result.Add(selectorList[start..].Trim());
        return result.ToArray();
    }
}

/// <summary>Rule builders, one-line property helpers and style registration.</summary>
public partial class DOM
{
    private static readonly HashSet<string> UsedClassNames = new();

    private static string Selector(Style style) => "." + string.Join(".", style.ClassNames);

    public static Rule Def(Style style, params IRulePart?[] parts) => new(Rule.Kind.Style, Selector(style), parts);
    public static Rule Def(string selector, params IRulePart?[] parts) => new(Rule.Kind.Plain, selector, parts);
    public static Rule Def(params IRulePart?[] parts) => new(Rule.Kind.Plain, null, parts);
    public static Rule AndDef(string selector, params IRulePart?[] parts) => new(Rule.Kind.And, selector, parts);
    public static Rule AndDef(Style style, params IRulePart?[] parts) => new(Rule.Kind.And, Selector(style), parts);
    public static Rule AndDef(string[] selectors, params IRulePart?[] parts) => new(Rule.Kind.And, string.Join(", ", selectors), parts);
    public static Rule ChildDef(Style style, params IRulePart?[] parts) => new(Rule.Kind.Child, Selector(style), parts);
    public static Rule DirectChildDef(string selector, params IRulePart?[] parts) => new(Rule.Kind.DirectChild, selector, parts);
    public static Rule[] RuleSet(params Rule?[] rules) => rules.OfType<Rule>().ToArray();

    /// <summary>
    /// Gives every static Style field of T that is still null a class name: the kebab-case of its
    /// name's tokens (MinW20 → min-w-20, PX4 → px-4), made unique across all registered types.
    /// </summary>
    public static void RegisterStyles<T>(object? instance = null)
    {
        foreach (var field in typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.FieldType != typeof(Style) || field.GetValue(null) != null) continue;
            var name = KebabCase(field.Name);
            var unique = name;
            for (int i = 2; !UsedClassNames.Add(unique); i++) unique = $"{name}-{i}";
            field.SetValue(null, new Style(unique));
        }
    }

    /// <summary>
    /// Tokens start at an uppercase letter and at a switch between digits and letters; lowercase
    /// letters after a digit stay in the number ("2xl"), and an N before a digit starts a negative
    /// number ("N1of2"). Runs of one-letter tokens join ("PX" → "px").
    /// </summary>
    internal static string KebabCase(string name)
    {
        var tokens = new List<string>();
        var current = new StringBuilder();
        bool inNumber = false;
        foreach (var c in name)
        {
            bool digit = char.IsDigit(c);
            bool continuesNumber = digit || (inNumber && char.IsLower(c));
            bool negativeSign = current.ToString() == "N" && digit;
            if (current.Length > 0 && !negativeSign && (char.IsUpper(c) || continuesNumber != inNumber))
            {
                tokens.Add(current.ToString());
                current.Clear();
            }
            inNumber = continuesNumber;
            current.Append(c);
        }
        if (current.Length > 0) tokens.Add(current.ToString());

        var result = new StringBuilder();
        for (int i = 0; i < tokens.Count; i++)
        {
            if (i > 0 && !(tokens[i].Length == 1 && tokens[i - 1].Length == 1 && char.IsUpper(tokens[i][0])))
                result.Append('-');
            result.Append(tokens[i].ToLowerInvariant());
        }
        return result.ToString();
    }

    /// <summary>Every Rule and Rule[] property of the object, private ones included, nulls skipped.</summary>
    public static Rule[] GetRulesOfType(object instance) => instance.GetType()
        .GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        .SelectMany(p => p.GetValue(instance) switch
        {
            Rule rule => new[] { rule },
            Rule?[] rules => rules.OfType<Rule>(),
            _ => Enumerable.Empty<Rule>(),
        })
        .ToArray();

    public static Declaration AlignContent(string value) => new("align-content", value);
    public static Declaration AlignItems(string value) => new("align-items", value);
    public static Declaration AlignSelf(string value) => new("align-self", value);
    public static Declaration Appearance(string value) => new("appearance", value);
    public static Declaration BackdropFilter(string value) => new("backdrop-filter", value);
    public static Declaration BackgroundColor(string value) => new("background-color", value);
    public static Declaration Border(string value) => new("border", value);
    public static Declaration BorderBottomColor(string value) => new("border-bottom-color", value);
    public static Declaration BorderBottomLeftRadius(string value) => new("border-bottom-left-radius", value);
    public static Declaration BorderBottomRightRadius(string value) => new("border-bottom-right-radius", value);
    public static Declaration BorderBottomWidth(string value) => new("border-bottom-width", value);
    public static Declaration BorderColor(string value) => new("border-color", value);
    public static Declaration BorderInlineEndColor(string value) => new("border-inline-end-color", value);
    public static Declaration BorderInlineEndWidth(string value) => new("border-inline-end-width", value);
    public static Declaration BorderInlineStartColor(string value) => new("border-inline-start-color", value);
    public static Declaration BorderInlineStartWidth(string value) => new("border-inline-start-width", value);
    public static Declaration BorderLeftColor(string value) => new("border-left-color", value);
    public static Declaration BorderLeftWidth(string value) => new("border-left-width", value);
    public static Declaration BorderRadius(string value) => new("border-radius", value);
    public static Declaration BorderRightColor(string value) => new("border-right-color", value);
    public static Declaration BorderRightWidth(string value) => new("border-right-width", value);
    public static Declaration BorderStyle(string value) => new("border-style", value);
    public static Declaration BorderTopColor(string value) => new("border-top-color", value);
    public static Declaration BorderTopLeftRadius(string value) => new("border-top-left-radius", value);
    public static Declaration BorderTopRightRadius(string value) => new("border-top-right-radius", value);
    public static Declaration BorderTopWidth(string value) => new("border-top-width", value);
    public static Declaration BorderWidth(string value) => new("border-width", value);
    public static Declaration BoxShadow(string value) => new("box-shadow", value);
    public static Declaration BoxSizing(string value) => new("box-sizing", value);
    public static Declaration CaretColor(string value) => new("caret-color", value);
    public static Declaration Clear(string value) => new("clear", value);
    public static Declaration Color(string value) => new("color", value);
    public static Declaration ColumnGap(string value) => new("column-gap", value);
    public static Declaration Content(string value) => new("content", value);
    public static Declaration Display(string value) => new("display", value);
    public static Declaration Fill(string value) => new("fill", value);
    public static Declaration Filter(string value) => new("filter", value);
    public static Declaration Flex(string value) => new("flex", value);
    public static Declaration FlexDirection(string value) => new("flex-direction", value);
    public static Declaration FlexGrow(string value) => new("flex-grow", value);
    public static Declaration FlexShrink(string value) => new("flex-shrink", value);
    public static Declaration FlexWrap(string value) => new("flex-wrap", value);
    public static Declaration Float(string value) => new("float", value);
    public static Declaration FontFamily(string value) => new("font-family", value);
    public static Declaration FontSize(string value) => new("font-size", value);
    public static Declaration FontStyle(string value) => new("font-style", value);
    public static Declaration FontWeight(string value) => new("font-weight", value);
    public static Declaration GridAutoFlow(string value) => new("grid-auto-flow", value);
    public static Declaration Height(string value) => new("height", value);
    public static Declaration Hyphens(string value) => new("hyphens", value);
    public static Declaration JustifyContent(string value) => new("justify-content", value);
    public static Declaration JustifyItems(string value) => new("justify-items", value);
    public static Declaration JustifySelf(string value) => new("justify-self", value);
    public static Declaration Left(string value) => new("left", value);
    public static Declaration LetterSpacing(string value) => new("letter-spacing", value);
    public static Declaration LineHeight(string value) => new("line-height", value);
    public static Declaration MarginLeft(string value) => new("margin-left", value);
    public static Declaration MarginTop(string value) => new("margin-top", value);
    public static Declaration Opacity(string value) => new("opacity", value);
    public static Declaration Outline(string value) => new("outline", value);
    public static Declaration OutlineOffset(string value) => new("outline-offset", value);
    public static Declaration Overflow(string value) => new("overflow", value);
    public static Declaration OverflowX(string value) => new("overflow-x", value);
    public static Declaration OverflowY(string value) => new("overflow-y", value);
    public static Declaration PaddingBottom(string value) => new("padding-bottom", value);
    public static Declaration PaddingLeft(string value) => new("padding-left", value);
    public static Declaration PaddingRight(string value) => new("padding-right", value);
    public static Declaration PaddingTop(string value) => new("padding-top", value);
    public static Declaration PlaceContent(string value) => new("place-content", value);
    public static Declaration PlaceItems(string value) => new("place-items", value);
    public static Declaration PlaceSelf(string value) => new("place-self", value);
    public static Declaration PointerEvents(string value) => new("pointer-events", value);
    public static Declaration Position(string value) => new("position", value);
    public static Declaration Resize(string value) => new("resize", value);
    public static Declaration RowGap(string value) => new("row-gap", value);
    public static Declaration ScrollBehavior(string value) => new("scroll-behavior", value);
    public static Declaration ScrollSnapAlign(string value) => new("scroll-snap-align", value);
    public static Declaration ScrollSnapStop(string value) => new("scroll-snap-stop", value);
    public static Declaration ScrollSnapType(string value) => new("scroll-snap-type", value);
    public static Declaration ScrollbarGutter(string value) => new("scrollbar-gutter", value);
    public static Declaration TextAlign(string value) => new("text-align", value);
    public static Declaration TextDecorationLine(string value) => new("text-decoration-line", value);
    public static Declaration TextOverflow(string value) => new("text-overflow", value);
    public static Declaration TextTransform(string value) => new("text-transform", value);
    public static Declaration Top(string value) => new("top", value);
    public static Declaration Transform(string value) => new("transform", value);
    public static Declaration TransformOrigin(string value) => new("transform-origin", value);
    public static Declaration TransitionDuration(string value) => new("transition-duration", value);
    public static Declaration UserSelect(string value) => new("user-select", value);
    public static Declaration Visibility(string value) => new("visibility", value);
    public static Declaration WhiteSpace(string value) => new("white-space", value);
    public static Declaration Width(string value) => new("width", value);
    public static Declaration WordBreak(string value) => new("word-break", value);
    public static Declaration ZIndex(string value) => new("z-index", value);
}
