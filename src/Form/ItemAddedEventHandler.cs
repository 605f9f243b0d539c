/*
 * Handler for item-added events, taking a FormItemList<T> sender and ItemAddedEventArgs<T>.
 */
namespace ALBELOR.NUI.Form;

public delegate void ItemAddedEventHandler<T>(FormItemList<T> sender, ItemAddedEventArgs<T> e);
