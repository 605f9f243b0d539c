namespace ALBELOR.NUI.Form;

using static DOM;
using ALBELOR.UI.React;

public class ColorEditField : BaseEditField<string>
{
    public ColorEditField(System.Func<string> getOriginal, System.Func<string, ErroneousState>? getErroneousState = null) 
        : base(getOriginal, null, getErroneousState) 
    { }

    /// <summary>
    /// Returns null rather than a node, so callers must not render its result.
    /// </summary>
    public VNode Render(String label, Style? style = null) => null!;
}
