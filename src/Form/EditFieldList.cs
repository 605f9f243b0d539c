/*
 * Plugs edit fields into the list base: items join the form's field set after its own fields, and
 * the change hooks and reset act on each item's ValueChanged and Reset.
 */
namespace ALBELOR.NUI.Form;

public sealed class EditFieldList<T> : FormItemList<T> where T : BaseEditField
{
    public EditFieldList(Func<IEnumerable<T>> getItems) : base(getItems) { }
    
    protected override IEnumerable<BaseEditField> Fields => base.Fields.Concat(Items);

    protected override void AddChangedHandler(T item, EventHandler handler) => item.ValueChanged += handler;
    
    protected override void RemoveChangedHandler(T item, EventHandler handler) => item.ValueChanged -= handler;

    protected override void ResetItem(T item) => item.Reset();
}
