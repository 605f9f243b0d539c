using ALBELOR.UI.React;
using System.Diagnostics.CodeAnalysis;

namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Base for components: T is the concrete atom, so fluent calls return the derived type.
/// </summary>
public abstract class Atom<T> where T : Atom<T>, IAtom
{
    public Style? WrapperStyle { get; set; }
    public VNode Node => GetFinalizedNode();
    protected abstract VNode GetNode();

    // VNode modifiers
    private Func<VNode, VNode>? Modifiers;

    /// <summary>
    /// Modifiers run on a freshly built node on every access, never on a cached one.
    /// </summary>
    private VNode GetFinalizedNode()
    {
        VNode node = GetNode();
        if (Modifiers != null)
        {
            foreach (Func<VNode, VNode> modifier in Modifiers.GetInvocationList())
                node = modifier(node);
        }

        return node;
    }

    /// <summary>
    /// Adds a VNode modifier to the atom. This can be used, for example to configure
    /// key and ref in components without cluttering the main atom component.
    /// </summary>
    public T WithVNodeModifier(Func<VNode, VNode> apply)
    {
        // Modifiers run in the order they were added, each on the previous modifier's output.
        Modifiers += apply;
        return (T)this;
    }

    /// <summary>
    /// A null atom converts to a null node, so optional atoms can be passed where nodes are
    /// expected.
    /// </summary>
    [return: NotNullIfNotNull(nameof(atom))]
    public static implicit operator VNode?(Atom<T>? atom) => atom?.GetFinalizedNode();
}
