/*
 * Renders a button into the shared Host, clicks it by its text and counts handler runs; a disabled
 * re-render must leave the count unchanged.
 */
using ALBELOR.NUI;
using ALBELOR.NUI.Atoms;

namespace ALBELOR.NUI.Tests;

public class ButtonTests
{
    [Fact]
    public void ClickRunsTheHandlerAndTheTextIsRendered()
    {
        var clicks = 0;
        var html = Host.Render(DOM.Button("Save", () => clicks++, Color.Primary, variant: ButtonVariant.Solid));

        Host.Click(Host.Find("Save")!);

        Assert.Equal(1, clicks);
        Assert.Contains("Save", html);

        Host.Render(DOM.Button("Save", () => clicks++, isDisabled: true));
        Host.Click(Host.Find("Save")!);
        Assert.Equal(1, clicks);
    }
}
