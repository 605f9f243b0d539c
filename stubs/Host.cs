// Stand-in host for the browser runtime that ALBELOR.UI.React drives (the runtime itself is not
// rebuilt): renders a root node to a tree and its HTML, keeps component states across renders,
// dispatches clicks, input, keys, focus and data to the handlers on rendered nodes, and finds
// rendered nodes by their text.
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ALBELOR.UI.React;

public static class Host
{
    private sealed class Rendered(VNode node, Rendered? parent, string path)
    {
        public VNode Node { get; } = node;
        public Rendered? Parent { get; } = parent;
        public string Path { get; } = path;
        public List<Rendered> Children { get; } = new();
        public IEnumerable<Rendered> Ancestry() { for (var r = this; r != null; r = r.Parent) yield return r; }
    }

    private static Func<VNode?> root = () => null;
    private static readonly Dictionary<string, object> States = new();
    private static readonly List<Rendered> InOrder = new();
    private static string? focusedPath;
    private static object? pendingFocusKey;

    public static string Html { get; private set; } = "";

    /// <summary>The rendered nodes in document order, components replaced by what they rendered.</summary>
    public static IEnumerable<VNode> Nodes => InOrder.Select(r => r.Node);

    public static string Render(VNode? node) => Render(() => node);

    /// <summary>Renders a new root; the function runs again on every later render.</summary>
    public static string Render(Func<VNode?> render)
    {
        root = render;
        States.Clear();
        focusedPath = null;
        return Refresh();
    }

    public static string Refresh()
    {
        InOrder.Clear();
        var visited = new HashSet<string>();
        var tree = RenderNode(root(), "0", null, visited);
        foreach (var id in States.Keys.Where(id => !visited.Contains(id)).ToList()) States.Remove(id);
        var html = new StringBuilder();
        if (tree != null) Write(html, tree);
        return Html = html.ToString();
    }

    public static VNode? Find(string text) => Nodes.FirstOrDefault(n => n.Text == text);

    /// <summary>The rendered node that has the focus.</summary>
    public static VNode? Focused => InOrder.FirstOrDefault(r => r.Path == focusedPath)?.Node;

    public static void Click(VNode node) => Dispatch(node, n => n.OnClick, handler =>
    {
        if (handler is Action action) action();
        else ((Delegate)handler).DynamicInvoke();
    });

    public static void Input(VNode node, string value) => Dispatch(node, n => n.Setter, setter => setter(value));

    public static void Key(VNode node, Keys key) => Dispatch(node, n => n.OnKey, onKey => onKey(new KeyInfo(key)));

    public static void Data(VNode node, string data) => Dispatch(node, n => n.OnData, onData => onData(data));

    /// <summary>
    /// Moves the focus to the node (null: out of everything): nodes that lose it from their subtree
    /// get their focus-out handler, nodes that gain it their focus-in handler.
    /// </summary>
    public static void Focus(VNode? node)
    {
        MoveFocus(node == null ? null : Locate(node));
        Settle();
    }

    internal static void SetFocusTo(object key) => pendingFocusKey = key;

    private static void Dispatch<THandler>(VNode node, Func<VNode, THandler?> handlerOf, Action<THandler> invoke) where THandler : class
    {
        var handler = Locate(node)?.Ancestry().Select(r => handlerOf(r.Node)).FirstOrDefault(h => h != null) ?? handlerOf(node);
        if (handler != null) invoke(handler);
        Settle();
    }

    private static void Settle()
    {
        Refresh();
        while (pendingFocusKey is { } key)
        {
            pendingFocusKey = null;
            var target = InOrder.FirstOrDefault(r => Equals(r.Node.Key, key));
            if (target != null) MoveFocus(target);
            Refresh();
        }
    }

    private static void MoveFocus(Rendered? target)
    {
        var old = InOrder.FirstOrDefault(r => r.Path == focusedPath)?.Ancestry().ToList() ?? [];
        var now = target?.Ancestry().ToList() ?? [];
        focusedPath = target?.Path;
        foreach (var lost in old.Where(o => now.All(n => n.Path != o.Path))) lost.Node.OnFocusOut?.Invoke();
        foreach (var gained in Enumerable.Reverse(now).Where(n => old.All(o => o.Path != n.Path))) gained.Node.OnFocusIn?.Invoke();
    }

    private static Rendered? Locate(VNode node) => InOrder.FirstOrDefault(r => ReferenceEquals(r.Node, node));

    private static Rendered? RenderNode(VNode? node, string path, Rendered? parent, HashSet<string> visited)
    {
        if (node is IComponentNode component)
        {
            var id = $"{path}:{component.StateType.FullName}#{component.ComponentKey}";
            visited.Add(id);
            if (!States.TryGetValue(id, out var state))
                States[id] = state = Activator.CreateInstance(component.StateType)!;
            return RenderNode(component.Render(state), id + "/", parent, visited);
        }
        if (node == null) return null;

        var rendered = new Rendered(node, parent, path);
        InOrder.Add(rendered);
        var children = node.Children ?? [];
        for (int i = 0; i < children.Length; i++)
            if (RenderNode(children[i], $"{path}/{i}", rendered, visited) is { } child)
                rendered.Children.Add(child);
        return rendered;
    }

    private static void Write(StringBuilder html, Rendered rendered)
    {
        var node = rendered.Node;
        if (node.NodeType == VNodeType.Fragment)
        {
            rendered.Children.ForEach(c => Write(html, c));
            return;
        }
        if (node.NodeType == VNodeType.CustomHTML && node.CustomTag == null)
        {
            html.Append(node.Text);
            return;
        }

        var tag = node.NodeType switch
        {
            VNodeType.Div => "div",
            VNodeType.Input => "input",
            _ => node.CustomTag ?? "span",
        };
        html.Append('<').Append(tag);
        Attribute(html, "class", node.Style?.ToString());
        Attribute(html, "style", node.CustomStyle);
        if (node.NodeType == VNodeType.Input)
        {
            Attribute(html, "value", node.Text);
            Attribute(html, "placeholder", node.Placeholder);
        }
        if (!string.IsNullOrEmpty(node.CustomAttributes)) html.Append(' ').Append(node.CustomAttributes.Trim());
        if (node.NodeType == VNodeType.Input)
        {
            html.Append(" />");
            return;
        }
        html.Append('>').Append(WebUtility.HtmlEncode(node.Text));
        rendered.Children.ForEach(c => Write(html, c));
        html.Append("</").Append(tag).Append('>');
    }

    private static void Attribute(StringBuilder html, string name, string? value)
    {
        if (!string.IsNullOrEmpty(value))
            html.Append(' ').Append(name).Append("=\"").Append(WebUtility.HtmlEncode(value)).Append('"');
    }
}
