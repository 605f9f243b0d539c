/*
 * Handler for item order changes, taking a FormItemList<T> sender and ItemMovedEventArgs<T>.
 */
namespace ALBELOR.NUI.Form;

public delegate void ItemOrderChangedEventHandler<T>(FormItemList<T> sender, ItemMovedEventArgs<T> e);
