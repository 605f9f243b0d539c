/*
 * Lets plain delegates stand in for a field's changed and error state, so a computed condition can
 * act as an edit field.
 */
using ALBELOR.UI.React;
using ALBELOR.UI.Common;

namespace ALBELOR.NUI.Form;

public class FormStateChecker : BaseEditField
{
    private readonly Func<bool>? GetHasChanged;
    private readonly Func<ErroneousState>? GetErroneousState;

    public override bool HasChanged => GetHasChanged?.Invoke() ?? false;
    /// <summary>
    /// Both error members report nothing while ShowErrors is false, and each read calls the
    /// delegate again. A missing delegate means unchanged and not erroneous.
    /// </summary>
    public override bool IsErroneous => !ShowErrors ? false : GetErroneousState?.Invoke().IsErroneous ?? false;
    public override string? ErrorText => !ShowErrors ? null : GetErroneousState?.Invoke().ErrorText;

    public FormStateChecker(Func<bool>? getHasChanged) : this(getHasChanged, null) { }

    public FormStateChecker(Func<ErroneousState>? getErroneousState) : this(null, getErroneousState) { }

    public FormStateChecker(Func<bool>? getHasChanged, Func<ErroneousState>? getErroneousState)
    {
        GetHasChanged = getHasChanged;
        GetErroneousState = getErroneousState;
    }

    public override void Reset()
    {
    }
}
