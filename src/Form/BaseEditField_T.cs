/*
 * Typed edit field that holds a current value seeded from an original supplier and compares the
 * two on demand. The original is read again through GetOriginal on each change check and reset.
 * Setting Value raises the base parameterless event and then the typed event with old and new
 * values. Reset writes the backing field directly, so it raises only ValueReset. Errors are
 * reported only once ShowErrors is set, which Apply does on any input.
 */
using ALBELOR.UI.React;
using ALBELOR.NUI.Atoms;

namespace ALBELOR.NUI.Form;

public abstract class BaseEditField<T> : BaseEditField
{
    public BaseEditField(Func<T> getOriginal, Func<string, T>? getValueFromString = null, Func<T, ErroneousState>? getErroneousState = null)
    {
        Value = getOriginal();
        GetOriginal = getOriginal;
        GetValueFromString = getValueFromString;
        GetErroneousState = getErroneousState;
    }

    private T _Value;
    public T Value 
    { 
        get => _Value;
        set
        {
            var oldValue = _Value;
            _Value = value;
            OnValueChanged(new(oldValue, _Value));
        }
    }

    public override bool IsErroneous 
        => ShowErrors && GetErroneousState?.Invoke(Value).IsErroneous is true;

    public override string? ErrorText 
        => ShowErrors ? GetErroneousState?.Invoke(Value).ErrorText : null;

    public override bool HasChanged
    {
        get
        {
            var original = GetOriginal();
            // Two nulls count as unchanged and one null as changed, so Equals is only reached with
            // non-null values; for non-nullable value types both checks are false.
            if (original == null && Value == null)
            {
                return false;
            }
            if (original == null || Value == null) 
            { 
                return true;  
            }
            return original.Equals(Value) is false;
        }
    }

    protected Func<T> GetOriginal { get; init; }

    protected Func<string, T>? GetValueFromString { get; init; }

    protected Func<T, ErroneousState>? GetErroneousState { get; init; }

    public sealed override void Reset() 
    { 
        _Value = GetOriginal();
        OnValueReset();
    }

    protected virtual void Apply(string? s)
    {
        ShowErrors = true;
        if (string.IsNullOrEmpty(s))
        {
            // Empty or null input sets the type's default, such as null for a string field or 0
            // for int, without calling the parser.
            Value = default!;
            return;
        }

        if (GetValueFromString == null)
        {
            throw new ArgumentException($"If you want to use the built-in {nameof(Apply)} method, {nameof(GetValueFromString)} can not be null.");
        }

        Value = GetValueFromString!(s);
    }

    public event ValueChangedEventHandler<T>? ValueChanged;
    protected void OnValueChanged(ValueChangedEventArgs<T> e)
    {
        OnValueChanged();
        ValueChanged?.Invoke(this, e);
    }
    public event ValueResetEventHandler<T>? ValueReset;
    protected void OnValueReset() => ValueReset?.Invoke(this, EventArgs.Empty);
}
