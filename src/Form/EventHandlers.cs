/*
 * Event argument carriers for form notifications: old and new values on change, the item on add or
 * remove, and the new index with the item on move, with ItemMovedEventHandler as the matching
 * delegate for moves. All properties are publicly settable.
 */
using System;

namespace ALBELOR.NUI.Form;

public class ValueChangedEventArgs<T> : EventArgs
{
    public T OldValue { get; set; }

    public T NewValue { get; set; }

    public ValueChangedEventArgs(T oldValue, T newValue)
    {
        OldValue = oldValue;
        NewValue = newValue;
    }
}



public class ItemAddedEventArgs<T> : EventArgs
{
    public T AddedItem { get; set; }

    public ItemAddedEventArgs(T addedItem)
    {
        AddedItem = addedItem;
    }
}

public class ItemRemovedEventArgs<T> : EventArgs
{
    public T RemovedItem { get; set; }

    public ItemRemovedEventArgs(T removedItem)
    {
        RemovedItem = removedItem;
    }
}

public delegate void ItemMovedEventHandler<T>(object sender, ItemMovedEventArgs<T> e);
public class ItemMovedEventArgs<T> : EventArgs
{
    public int NewIndex { get; set; }

    public T MovedItem { get; set; }

    public ItemMovedEventArgs(int newIndex, T movedItem)
    {
        NewIndex = newIndex;
        MovedItem = movedItem;
    }
}
