/*
 * Handler for value resets on a BaseEditField<T>, carrying only plain EventArgs.
 */
namespace ALBELOR.NUI.Form;

public delegate void ValueResetEventHandler<T>(BaseEditField<T> sender, EventArgs e);
