/*
 * Tests modal, popover, dropdown, the popper that positions them, and a sortable list by rendering
 * into the shared Host. Assertions check data-role nodes, nodes placed under the popper's DOM
 * parent key, and the scripts a node registers or runs. Builder lambdas receive open, set or close
 * callbacks, and the tests drive them through clicks and data events.
 */
using ALBELOR.NUI.Atoms;
using ALBELOR.NUI.Components;
using ALBELOR.NUI.Form;

namespace ALBELOR.NUI.Tests;

public class OverlayTests
{
    /// <summary>
    /// Returns null when no node has the role, so tests can assert that a part is gone.
    /// </summary>
    private static VNode? Role(string role) => Host.Nodes.FirstOrDefault(n => n.CustomAttributes?.Contains($"data-role=\"{role}\"") == true);

    private static void AssertDrawn(SVGIcon icon)
    {
        Assert.StartsWith("<svg", icon.GetUse());
        Assert.Contains(icon.GetUse(), Host.Html);
    }

    /// <summary>
    /// The trigger gets a setter, and clicking Open passes it a content adapter with a Body text
    /// and a title.
    /// </summary>
    private static ModalAtom Modal(bool isDismissible = true) => DOM.Modal(set => DOM.Button("Open",
        () => set(new FuncModalContentAdapter(close => new ModalContent([DOM.Text("Body")], "Title")))), isDismissible: isDismissible);

    [Fact]
    public void ModalShowsTheContentGivenAtOpeningAndTheCloseButtonOrTheWrapperClosesIt()
    {
        Host.Render(Modal());
        Assert.Contains("Open", Host.Html);
        Assert.DoesNotContain("Body", Host.Html);

        Host.Click(Host.Find("Open")!);
        Assert.NotNull(Role("backdrop"));
        // The title is the first child of the base node's second child; the close button is the
        // base node's first child.
        Assert.Equal("Title", Role("base")!.Children![1]!.Children![0]!.Text);
        Assert.Contains("Body", Host.Html);
        // The node holding the wrapper is placed under the popper's DOM parent key.
        Assert.Equal(PopperComponent.DomParentKey, Host.Nodes.Single(n => n.Children?.Contains(Role("wrapper")) == true).DOMParentKey);
        AssertDrawn(Icons.Remove);

        Host.Click(Role("base")!.Children![0]!);
        Assert.Null(Role("wrapper"));
        Assert.DoesNotContain("Title", Host.Html);

        Host.Click(Host.Find("Open")!);
        Host.Click(Role("wrapper")!);
        Assert.Null(Role("backdrop"));
    }

    [Fact]
    public void ModalThatIsNotDismissibleHasNoCloseButtonAndStaysOpenOnAWrapperClick()
    {
        Host.Render(Modal(isDismissible: false));
        Host.Click(Host.Find("Open")!);
        Assert.DoesNotContain(Icons.Remove.GetUse(), Host.Html);

        // Not dismissible, so a click on the wrapper leaves the modal open.
        Host.Click(Role("wrapper")!);
        Assert.Contains("Title", Host.Html);
    }

    [Fact]
    public void PopoverOpensFromItsTriggerPlacesItsContentAndTheContentClosesIt()
    {
        Host.Render(DOM.Div(
            DOM.Popover(open => DOM.Button("More", open), close => DOM.Button("Close", close), placement: PopperComponent.Placement.Top),
            DOM.Popover(open => DOM.Button("Locked", open), close => DOM.Text("Never"), isDisabled: true)));
        Assert.Null(Host.Find("Close"));

        Host.Click(Host.Find("More")!);
        var panel = Host.Nodes.Single(n => n.DOMParentKey == PopperComponent.DomParentKey);
        // The panel's style ends in a per-instance class shaped like a GUID.
        Assert.Matches(@"\babsolute w-max _[0-9a-f-]{36}$", panel.Style!.ToString());
        // Close appears after the panel's classes in the HTML, so it lies inside the panel.
        Assert.Contains("Close", Host.Html[Host.Html.IndexOf("w-max")..]);
        Assert.Contains("placement: 'top'", Host.Nodes.Single(n => n.RunJS != null).RunJS!());

        Host.Click(Host.Find("Close")!);
        Assert.Null(Host.Find("Close"));

        // A disabled popover ignores its trigger.
        Host.Click(Host.Find("Locked")!);
        Assert.Null(Host.Find("Never"));
    }

    [Fact]
    public void DropdownShowsTheMenuAndAnItemThatCallsCloseOrTheBackdropClosesIt()
    {
        var copied = false;
        Host.Render(DOM.Dropdown(open => DOM.Button("Menu", open),
            close => DOM.Menu([DOM.MenuItem("Copy", () => { copied = true; close(); })])));
        Assert.Null(Host.Find("Copy"));

        Host.Click(Host.Find("Menu")!);
        Assert.Matches("min-w-52 absolute w-max _[^\"]*\"><div class=\"[^\"]* min-h-0\" data-role=\"base\"", Host.Html);

        Host.Click(Host.Find("Copy")!);
        Assert.True(copied);
        Assert.Null(Host.Find("Copy"));

        Host.Click(Host.Find("Menu")!);
        // The full-cover backdrop closes the menu and keeps the trigger.
        Host.Click(Host.Nodes.Single(n => n.Style?.ToString().Contains("inset-0") == true));
        Assert.Null(Host.Find("Copy"));
        Assert.NotNull(Host.Find("Menu"));
    }

    [Fact]
    public void PopperAttachesTheScriptsOnlyWhenThePoppedStateFlips()
    {
        var popped = true;
        // The lambda reads popped on every refresh, so flipping it changes the rendered panel.
        Host.Render(() => PopperComponent.Use(DOM.Div(null, "Ref"), popped ? DOM.Div(null, "Panel") : null, PopperComponent.Placement.Bottom));
        var reference = Host.Find("Ref")!;
        Assert.Contains("FloatingUIDOM", Assert.Single(reference.RegisteredJS).Code);
        Assert.Contains("placement: 'bottom'", reference.RunJS!());
        Assert.Contains("Panel", Host.Html);

        // A refresh without a state flip registers no script and runs none.
        Host.Refresh();
        Assert.Empty(Host.Find("Ref")!.RegisteredJS);
        Assert.Null(Host.Find("Ref")!.RunJS);

        popped = false;
        Host.Refresh();
        reference = Host.Find("Ref")!;
        Assert.Single(reference.RegisteredJS);
        // Un-popping runs the cleanup only, without placement.
        Assert.Contains("main.popperCleanup()", reference.RunJS!());
        Assert.DoesNotContain("placement:", reference.RunJS!());
        Assert.DoesNotContain("Panel", Host.Html);
    }

    [Fact]
    public void FragmentsCanNotBeTheReferenceOrThePopper()
    {
        var e = Assert.Throws<ArgumentException>(() => Host.Render(DOM.Popover(open => DOM.Fragment(DOM.Button("More", open)), close => DOM.Text("x"))));
        Assert.Equal("fragments can not be the reference for a popper", e.Message);

        e = Assert.Throws<ArgumentException>(() => Host.Render(PopperComponent.Use(DOM.Div(null, "Ref"), DOM.Fragment(DOM.Text("x")), PopperComponent.Placement.Bottom)));
        Assert.Equal("fragments can not be popped", e.Message);
    }

    [Fact]
    public void SortableListMovesAnItemByDragDataOrByTappingTwoHandles()
    {
        var list = new EditFieldList<EditField<string>>(() => new[] { "a", "b", "c" }.Select(s => new EditField<string>(() => s)));
        var moves = 0;
        list.ItemOrderChanged += (_, _) => moves++;
        string Order() => string.Concat(list.Select(f => f.Value));
        // Handles are found by their drag_handle class, in list order.
        VNode Handle(int i) => Host.Nodes.Where(n => n.Style?.ToString().Contains("drag_handle") == true).ElementAt(i);
        Host.Render(() => SortableListComponent.Use(list, f => DOM.Text(f.Value)));
        AssertDrawn(Icons.Bars);

        // Data from the first node moves index 0 to 2: "abc" becomes "bca".
        Host.Data(Host.Nodes.First(), "{\"OldIndex\":0,\"NewIndex\":2}");
        Assert.Equal("bca", Order());
        Assert.Equal(1, moves);

        // Text that is not JSON leaves the order unchanged.
        Host.Data(Host.Nodes.First(), "not json");
        Assert.Equal("bca", Order());

        Host.Click(Handle(0));
        Assert.Contains("text-red-400", Handle(0).Style!.ToString());
        // Tapping the handles of b and then a moves b to a's index 2, so "bca" becomes "cab".
        Host.Click(Handle(2));
        Assert.Equal("cab", Order());
        Assert.Equal(2, moves);
    }
}
