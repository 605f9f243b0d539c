/*
 * Plugs forms into the list base: items join the additional forms after the base ones, so their
 * changes, errors and resets roll up through this list, and the change hooks and reset use each
 * item's Changed and Reset.
 */
using ALBELOR.NUI.Atoms;
using ALBELOR.UI.React;

using static ALBELOR.UI.React.DOM;
using static ALBELOR.CSS.DOM;
using ALBELOR.NUI.StyleWrappers;
using A = ALBELOR.NUI.Atoms;

using Inflection = ALBELOR.Sys.Inflection;
using T = ALBELOR.Sys.Translations.NUI;

namespace ALBELOR.NUI.Form;
/// <summary>
/// This class is used for editting lists of Forms
/// </summary>
public sealed class FormList<T> : FormItemList<T> where T : Form
{
    public FormList(Func<IEnumerable<T>> getItems) : base(getItems) { }

    protected override IEnumerable<Form> AdditionalForms => base.AdditionalForms.Concat(Items);

    protected override void AddChangedHandler(T item, EventHandler handler) => item.Changed += handler;

    protected override void RemoveChangedHandler(T item, EventHandler handler) => item.Changed -= handler;

    protected override void ResetItem(T item) => item.Reset();
}
