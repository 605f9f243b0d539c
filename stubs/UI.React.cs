// Stand-in for the maker's ALBELOR.UI.React library: styles as sets of CSS class names, the
// virtual-DOM node model, component nodes with kept state, and the node factories. Host.cs beside
// it stands in for the browser runtime.
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ALBELOR.CSS;

namespace ALBELOR.UI.React;

/// <summary>A set of CSS class names; used inside a rule it brings in that style's declarations.</summary>
public class Style : IRulePart
{
    public Style() { }
    public Style(string cssName) => CSSName = cssName;

    public string? CSSName { get; set; }

    internal IEnumerable<string> ClassNames => (CSSName ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);

    public static implicit operator Style(string cssName) => new(cssName);

    [return: NotNullIfNotNull(nameof(left)), NotNullIfNotNull(nameof(right))]
    public static Style? operator &(Style? left, Style? right)
    {
        if (left is null) return right;
        if (right is null) return left;
        return new Style(string.Join(" ", left.ClassNames.Concat(right.ClassNames).Distinct()));
    }

    public Style And(params Style?[] styles) => styles.Aggregate(this, (all, style) => all & style);

    public Rule Def(params IRulePart?[] parts) => CSS.DOM.Def(this, parts);

    public override string ToString() => string.Join(" ", ClassNames);
}

public enum VNodeType { Element, Input, Div, Custom, CustomHTML, Fragment }

public class VNode(VNodeType nodeType)
{
    public VNodeType NodeType { get; } = nodeType;
    public string? Text { get; set; }
    public Action<string>? Setter { get; set; }
    public string? CustomAttributes { get; set; }
    public string? CustomTag { get; set; }
    public Style? Style { get; set; }
    public VNode?[]? Children { get; set; }
    /// <summary>An Action or a Func&lt;CommandAction&gt;.</summary>
    public object? OnClick { get; set; }

    public string? Placeholder { get; set; }
    public string? CustomStyle { get; set; }
    public object? Key { get; set; }
    public string? DOMParentKey { get; set; }
    public bool FocusToChild { get; set; }
    public Func<bool>? OnFocusIn { get; set; }
    public Func<bool>? OnFocusOut { get; set; }
    public JSFunc? OnKeyFilter { get; set; }
    public Action<KeyInfo>? OnKey { get; set; }
    public List<JSFunc> RegisteredJS { get; } = new();
    public Func<string?>? RunJS { get; set; }
    public Action<string>? OnData { get; set; }
}

internal interface IComponentNode
{
    Type StateType { get; }
    object? ComponentKey { get; }
    VNode? Render(object state);
}

/// <summary>A node rendered by a function of its own state; the host keeps one state per position and key.</summary>
public class ComponentNode<T>(Func<T, VNode?> render, object? key = null) : VNode(VNodeType.Custom), IComponentNode where T : new()
{
    Type IComponentNode.StateType => typeof(T);
    object? IComponentNode.ComponentKey => key;
    VNode? IComponentNode.Render(object state) => render((T)state);
}

public interface IResettableComponent
{
    void Reset();
}

public class JSFunc(string code)
{
    public string Code { get; } = code;
}

public class KeyInfo(Keys key)
{
    public Keys Key { get; } = key;
}

public static class UIContext
{
    public static void Refresh() => Host.Refresh();
    public static void SetFocusTo(object key) => Host.SetFocusTo(key);
}

public class SVGIcon(string svg)
{
    /// <summary>The icon's own SVG, drawn as a nested svg filling the outer one.</summary>
    public string GetUse() => svg;
}

public class Cursed { }

public static class VNodeExtensions
{
    public static VNode WithPlaceholder(this VNode node, string placeholder) { node.Placeholder = placeholder; return node; }
    public static VNode AndStyle(this VNode node, Style? style) { node.Style &= style; return node; }
    public static VNode WithCustomTag(this VNode node, string tag) { node.CustomTag = tag; return node; }
    public static VNode WithCustomAttributes(this VNode node, string attributes) { node.CustomAttributes = node.CustomAttributes == null ? attributes : node.CustomAttributes + " " + attributes; return node; }
    public static VNode WithCustomStyle(this VNode node, string style) { node.CustomStyle = node.CustomStyle == null ? style : node.CustomStyle + "; " + style; return node; }
    public static VNode WithFocusToChild(this VNode node) { node.FocusToChild = true; return node; }
    public static VNode WithOnFocusIn(this VNode node, Func<bool> onFocusIn) { node.OnFocusIn = onFocusIn; return node; }
    public static VNode WithOnFocusOut(this VNode node, Func<bool> onFocusOut) { node.OnFocusOut = onFocusOut; return node; }
    public static VNode WithOnKeyFilter(this VNode node, JSFunc filter) { node.OnKeyFilter = filter; return node; }
    public static VNode WithOnKey(this VNode node, Action<KeyInfo> onKey) { node.OnKey = onKey; return node; }
    public static VNode WithKey(this VNode node, object key) { node.Key = key; return node; }
    public static VNode WithRegisterJS(this VNode node, JSFunc script) { node.RegisteredJS.Add(script); return node; }
    public static VNode WithRunJS(this VNode node, Func<string?> script) { node.RunJS = script; return node; }
    public static VNode WithOnData(this VNode node, Action<string> onData) { node.OnData = onData; return node; }
    public static VNode WithDOMParentKey(this VNode node, string parentKey) { node.DOMParentKey = parentKey; return node; }
}

/// <summary>Node factories; Row and Col are flex rows and columns.</summary>
public class DOM : CSS.DOM
{
    public class DefaultStyles { }

    public static VNode Div(params VNode?[] children) => Div(null, children);
    public static VNode Div(Style? style, params VNode?[] children) => new(VNodeType.Div) { Style = style, Children = children };
    public static VNode Div(Style? style, IEnumerable<VNode?>? children) => Div(style, children?.ToArray() ?? []);
    public static VNode Div(Style? style, Action? onClick, params VNode?[] children) => new(VNodeType.Div) { Style = style, OnClick = onClick, Children = children };
    public static VNode Div(Style? style, string? text) => new(VNodeType.Div) { Style = style, Text = text };
    public static VNode Div(string? text) => Div(null, text);

    public static VNode Row(params VNode?[] children) => Row(null, children);
    public static VNode Row(Style? style, params VNode?[] children) => Div(style, children).WithCustomStyle("display: flex; flex-direction: row");
    public static VNode Col(Style? style, IEnumerable<VNode?>? children) => Col(style, children?.ToArray() ?? []);
    public static VNode Col(Style? style, params VNode?[] children) => Div(style, children).WithCustomStyle("display: flex; flex-direction: column");

    public static VNode Text(string? text, Style? style = null) => new(VNodeType.Element) { CustomTag = "span", Text = text, Style = style };
    public static VNode Text(string? text, Style? style, Action? onClick) => new(VNodeType.Element) { CustomTag = "span", Text = text, Style = style, OnClick = onClick };
    public static VNode Label(string text, Style? style) => new(VNodeType.Element) { CustomTag = "label", Text = text, Style = style };
    public static VNode RawCode(string html) => new(VNodeType.CustomHTML) { Text = html };
    public static VNode Input(string? value, Action<string>? onChange, Style? style = null) => new(VNodeType.Input) { Text = value, Setter = onChange, Style = style };

    public static VNode Fragment(params VNode?[] children) => new(VNodeType.Fragment) { Children = children };
    public static VNode Fragment(IEnumerable<VNode?>? children) => Fragment(children?.ToArray() ?? []);
}
