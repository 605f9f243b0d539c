using Newtonsoft.Json;

namespace ALBELOR.NUI.Form;

public abstract partial class Form<T> : Form
{
    public T Entry { get; private set; }

    /// <summary>
    /// With serialized comparison the whole entry counts as one change, regardless of the fields.
    /// </summary>
    protected Form(T entry, bool hideErrorsInitially = false, bool useSerializedComparison = false) : base(hideErrorsInitially) 
    {
        Entry = entry;
        if (useSerializedComparison)
        {
            // The lambda reads Entry on every call, so replacing Entry changes the baseline.
            ChangesCountStrategy = new SerializedChangesCountStrategy<T>(() => Entry, GetCurrentEntry);
        }
    }

    /// <summary>
    /// The entry as the form's fields describe it now.
    /// </summary>
    protected abstract T GetCurrentEntry();
}
