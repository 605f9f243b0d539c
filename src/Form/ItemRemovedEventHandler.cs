/*
 * Handler for item removals from a FormItemList<T>, with ItemRemovedEventArgs<T> details.
 */
namespace ALBELOR.NUI.Form;

public delegate void ItemRemovedEventHandler<T>(FormItemList<T> sender, ItemRemovedEventArgs<T> e);
