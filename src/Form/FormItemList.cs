/*
 * Keeps an ordered, editable list of form items, starting from a snapshot returned by getItems.
 * Every Changed subscriber is remembered in ChangedEventHandlers and attached to each item through
 * the abstract hooks. Add, Remove, Clear and Reset keep these item subscriptions in line with list
 * membership. Each mutation raises its item event and then Changed. ListOrderTracker's check is
 * true whenever the current order differs from the snapshot.
 */
using ALBELOR.UI.Common;
using System.Diagnostics.CodeAnalysis;

namespace ALBELOR.NUI.Form;

public abstract class FormItemList<T> : Form, IFormItemList<T>
{
    private readonly Func<IEnumerable<T>> GetItems;
    private T[] OriginalOrder;
    private List<T> List;
    private readonly FormStateChecker ListOrderTracker;
    protected readonly List<EventHandler> ChangedEventHandlers = new();

    protected abstract void AddChangedHandler(T item, EventHandler handler);
    protected abstract void RemoveChangedHandler(T item, EventHandler handler);
    protected abstract void ResetItem(T item);

    public FormItemList(Func<IEnumerable<T>> getItems) : base(false)
    {
        GetItems = getItems;
        InitArrays();

        // Items are compared by T's default equality, so moving an item back to its original place
        // counts as unchanged.
        ListOrderTracker = new(() => !OriginalOrder.SequenceEqual(List));
    }

    [MemberNotNull(nameof(OriginalOrder), nameof(List))]
    private void InitArrays()
    {
        // A null result from getItems gives an empty list. List is a copy, so edits never touch
        // OriginalOrder.
        OriginalOrder = GetItems()?.ToArray() ?? Array.Empty<T>();
        List = new List<T>(OriginalOrder);
    }

    /// <summary>
    /// The original items come back, each reset, with the registered Changed handlers on exactly
    /// those items.
    /// </summary>
    protected override void OnReset()
    {
        // Handlers must be detached before InitArrays replaces the list; otherwise items added
        // since the snapshot would be out of reach and keep their handlers. Reset raises no item
        // or Changed events.
        lock (ChangedEventHandlers)
        {
            foreach (var item in List)
                foreach (var e in ChangedEventHandlers)
                    RemoveChangedHandler(item, e);

            InitArrays();
            foreach (var item in List)
            {
                ResetItem(item);
                foreach (var e in ChangedEventHandlers)
                    AddChangedHandler(item, e);
            }
        }
    }

    public void Add(T newItem)
    {
        List.Add(newItem);
        lock (ChangedEventHandlers)
            foreach (var e in ChangedEventHandlers)
                AddChangedHandler(newItem, e);

        OnItemAdded(new ItemAddedEventArgs<T>(newItem));
        OnChanged();
    }

    public void Remove(T item)
    {
        // Only the first equal item is removed. Handlers are detached and both events are raised
        // even if the item was not in the list.
        List.Remove(item);
        lock (ChangedEventHandlers)
            foreach (var e in ChangedEventHandlers)
                RemoveChangedHandler(item, e);

        OnItemRemoved(new ItemRemovedEventArgs<T>(item));
        OnChanged();
    }

    public void Clear()
    {
        T[] removedItems;
        lock (ChangedEventHandlers)
        {
            removedItems = List.ToArray();
            List.Clear();
            foreach (var item in removedItems)
                foreach (var e in ChangedEventHandlers)
                    RemoveChangedHandler(item, e);
        }

        // Removal events fire after the lock is released, one per item in list order, followed by
        // a single Changed.
        foreach (var item in removedItems)
            OnItemRemoved(new ItemRemovedEventArgs<T>(item));

        OnChanged();
    }

    public void Move(int newIndex, T item)
    {
        // newIndex applies to the list after removal: moving A in [A, B, C] to 2 gives [B, C, A].
        // An item not in the list is not inserted, but both events still fire. An index past the
        // end of the shortened list throws from Insert.
        if (List.Remove(item))
            List.Insert(newIndex, item);

        OnItemOrderChanged(new ItemMovedEventArgs<T>(newIndex, item));
        OnChanged();
    }

    public IEnumerable<T> Items => List;
    public int Count => List.Count;
    public T this[int index] => List[index];
    public IEnumerator<T> GetEnumerator() => List.GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => List.GetEnumerator();
    /// <summary>
    /// Each subscriber is registered on the list itself, which also attaches it to every current
    /// item (they count as its fields or sub-forms), and is remembered for items added later, all
    /// under one lock.
    /// </summary>
    public override event EventHandler Changed
    {
        add
        {
            lock (ChangedEventHandlers)
            {
                base.Changed += value;
                ChangedEventHandlers.Add(value);
            }
        }
        remove
        {
            lock (ChangedEventHandlers)
            {
                base.Changed -= value;
                ChangedEventHandlers.Remove(value);
            }
        }
    }

    #region Item Set Change Logic To Handle Non-Low-Level Dependent Mods
    public event ItemAddedEventHandler<T>? ItemAdded;
    public event ItemRemovedEventHandler<T>? ItemRemoved;
    public event ItemOrderChangedEventHandler<T>? ItemOrderChanged;
    protected void OnItemAdded(ItemAddedEventArgs<T> e) => ItemAdded?.Invoke(this, e);
    protected void OnItemRemoved(ItemRemovedEventArgs<T> e) => ItemRemoved?.Invoke(this, e);
    protected void OnItemOrderChanged(ItemMovedEventArgs<T> e) => ItemOrderChanged?.Invoke(this, e);
    #endregion
}
