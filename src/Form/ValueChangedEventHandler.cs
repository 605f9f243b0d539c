/*
 * Two value-changed handlers: an untyped one with EventArgs, a generic one with
 * ValueChangedEventArgs<T>.
 */
namespace ALBELOR.NUI.Form;

public delegate void ValueChangedEventHandler(BaseEditField sender, EventArgs e);

public delegate void ValueChangedEventHandler<T>(BaseEditField<T> sender, ValueChangedEventArgs<T> e);
