/*
 * Non-generic base for editable form values, exposing error and change state, reset, a
 * parameterless change event and an internal switch that gates error reporting.
 */
namespace ALBELOR.NUI.Form;

public abstract class BaseEditField
{
    public abstract bool IsErroneous { get; }

    public abstract string? ErrorText { get; }
    
    public abstract bool HasChanged { get; }

    public event EventHandler? ValueChanged;
    
    protected void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);

    public abstract void Reset();

    internal bool ShowErrors { get; set; }
}
