// Stand-in for ALBELOR.UI.Common (the maker's shared UI types): only the members src/ calls.
namespace ALBELOR.UI.Common;

/// <summary>What a command click handler returns; src/ uses it as a type only.</summary>
public class CommandAction { }

/// <summary>An ordered list of form items that can be reordered.</summary>
public interface IFormItemList<T> : IEnumerable<T>
{
    T this[int index] { get; }
    void Move(int newIndex, T item);
}
