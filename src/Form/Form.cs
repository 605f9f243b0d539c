/*
 * Form that finds its edit fields by reflection over its type chain and aggregates change counts,
 * errors, change events and resets across those fields and any registered child forms. Error
 * display follows HideErrors: reading errors pushes the flag to child forms and, when not hidden,
 * turns on ShowErrors in each field. Change counting is delegated to a strategy, by default a
 * per-field HasChanged count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ALBELOR.NUI.Form;

public abstract class Form
{
    protected bool HideErrors { get; private set; }

    protected Form(bool hideErrorsInitially = false) 
    {
        HideErrors = hideErrorsInitially;
        ChangesCountStrategy = new DefaultChangesCountStrategy(() => Fields);
    }

    private Form[]? _AdditionalForms;
    protected virtual IEnumerable<Form> AdditionalForms => _AdditionalForms ?? [];

    private readonly object Lock = new();

    /// <summary>
    /// Walking the type chain picks up private fields of base classes; DistinctBy keeps the most
    /// derived field when names repeat, and a null field value throws.
    /// </summary>
    private BaseEditField[] GetFields() => GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        .DistinctBy(f => f.Name)
        .Where(f => f.FieldType.IsSubclassOf(typeof(BaseEditField)))
        .Select(f => ((BaseEditField?)f.GetValue(this)) ?? throw new ArgumentException($"{f.Name} EditField in Form {GetType()} was null. Did you forget to intialize the EditField?"))
        .ToArray();

    private BaseEditField[]? _Fields;
    /// <summary>
    /// Reflection runs on first access and the array is cached, so every edit field must be
    /// assigned before then.
    /// </summary>
    protected virtual IEnumerable<BaseEditField> Fields => _Fields ??= GetFields();

    private IEnumerable<Type> GetTypes()
    {
        var t = GetType();
        while (t != null)
        {
            yield return t;
            t = t.BaseType;
        }
    }

    /// <summary>
    /// New forms come first, followed by earlier registrations, with duplicates dropped; OfType
    /// also drops null entries.
    /// </summary>
    protected void RegisterForms(params Form[] forms) 
        => _AdditionalForms = [.. forms.OfType<Form>().Concat(AdditionalForms).Distinct()];

    public virtual int NumberOfChanges => ChangesCountStrategy.NumberOfChanges + AdditionalForms.Sum(f => f.NumberOfChanges);

    public virtual bool HasChanged => ChangesCountStrategy.HasChanges || AdditionalForms.Any(f => f.HasChanged);

    internal IChangesCountStrategy ChangesCountStrategy;

    public virtual int NumberOfErrors
    {
        get
        {
            UpdateShowErrorsInFields();
            return Fields.Count(f => f.IsErroneous) + AdditionalForms.Sum(f => f.NumberOfErrors);
        }
    }
    public virtual bool HasErrors
    {
        get
        {
            UpdateShowErrorsInFields();
            return Fields.Any(f => f.IsErroneous) || AdditionalForms.Any(f => f.HasErrors);
        }
    }

    public void ApplyForm() => SetHideErrors(false);

    internal void SetHideErrors(bool hideErrors)
    {
        HideErrors = hideErrors;
        UpdateShowErrorsInFields();
    }

    /// <summary>
    /// Child forms always receive the flag, but fields are only ever switched to show errors here;
    /// while errors are hidden the field loop is skipped.
    /// </summary>
    protected void UpdateShowErrorsInFields()
    {
        foreach (var additionalForm in AdditionalForms)
        {
            additionalForm.SetHideErrors(HideErrors);
        }
        if (HideErrors) 
        {
            return;
        }

        foreach (var field in Fields)
        {
            field.ShowErrors = !HideErrors;
        }
    }

    public virtual IEnumerable<string?> Errors 
    {
        get
        {
            UpdateShowErrorsInFields();
            return Fields.Where(f => f.IsErroneous)
                .Select(f => f.ErrorText)
                .Concat(AdditionalForms.SelectMany(f => f.Errors));
        }
    }

    public event EventHandler? WasReset;

    /// <summary>
    /// Subscribing attaches the handler to the form's own event, each field's ValueChanged and each
    /// child form, under a lock; child forms registered after subscribing do not receive it.
    /// </summary>
    public virtual event System.EventHandler? Changed
    {
        add
        {
            lock (Lock)
            {
                _Changed += value;
                foreach (var field in Fields)
                {
                    field.ValueChanged += value;
                }
                foreach (var form in AdditionalForms)
                {
                    form.Changed += value;
                }
            }
        }
        remove
        {
            lock (Lock)
            {
                _Changed -= value;
                foreach (var field in Fields)
                {
                    field.ValueChanged -= value;
                }
                foreach (var form in AdditionalForms)
                {
                    form.Changed -= value;
                }
            }
        }
    }

    /// <summary>
    /// Fields reset before child forms, then the OnReset hook runs before WasReset is raised, so
    /// listeners see the fully reset state.
    /// </summary>
    public void Reset()
    {
        foreach (var field in Fields)
        {
            field.Reset();
        }
        foreach (var form in AdditionalForms)
        {
            form.Reset();
        }
        OnReset();
        OnWasReset();
    }

    private event EventHandler? _Changed;

    protected virtual void OnReset() { }
    protected void OnWasReset() => WasReset?.Invoke(this, EventArgs.Empty);

    protected void OnChanged() => _Changed?.Invoke(this, EventArgs.Empty);
}
