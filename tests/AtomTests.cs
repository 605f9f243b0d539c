/*
 * Renders each atom from the DOM factory into the shared test Host, then checks the resulting node
 * tree, its style classes, custom attributes and HTML, and drives clicks, typing, key presses and
 * focus changes through the Host. Small helpers find nodes by text, by data-role attribute or by a
 * contained icon. They compare style classes as sets, so an assertion holds whatever the class
 * order and however many extra classes a node carries. Culture-sensitive tests run inside
 * InCulture, which swaps both current cultures and restores them afterwards.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using Keys = System.Windows.Forms.Keys;
using ALBELOR.NUI.Atoms;
using ALBELOR.Sys;
using ALBELOR.UI.Common;

namespace ALBELOR.NUI.Tests;

public class AtomTests
{
    /// <summary>
    /// Throws instead of returning null, so a missing text fails the test with that text in the
    /// message rather than with a later null dereference.
    /// </summary>
    private static VNode Node(string text) => Host.Find(text) ?? throw new Exception($"no node with text '{text}'");

    /// <summary>
    /// Splits the style string on single spaces into a set. A null node or style yields a set
    /// holding only the empty string, so any subset check for real classes then fails.
    /// </summary>
    private static ISet<string> Classes(VNode? node) => (node?.Style?.ToString() ?? "").Split(' ').ToHashSet();

    /// <summary>
    /// Checks inclusion, not equality: every expected class must be present, and the node may carry
    /// more.
    /// </summary>
    private static void HasClasses(VNode? node, string classes) => Assert.Subset(Classes(node), classes.Split(' ').ToHashSet());

    /// <summary>
    /// Matches the data-role text inside CustomAttributes. First throws when no node has that role.
    /// </summary>
    private static VNode WithRole(string role) => Host.Nodes.First(n => n.CustomAttributes?.Contains($"data-role=\"{role}\"") == true);

    /// <summary>
    /// The icon markup sits two levels below the clickable node: that node's child is the svg
    /// wrapper, and the wrapper's child has the icon's use markup as its Text.
    /// </summary>
    private static VNode ButtonWithIcon(SVGIcon icon)
        => Host.Nodes.First(n => n.OnClick != null && n.Children?.Any(c => c?.Children?.Any(r => r?.Text == icon.GetUse()) == true) == true);

    private static void InCulture(string name, Action test)
    {
        // Saves both cultures first. The finally restores them even when the test throws, so later
        // tests on the same thread keep their culture.
        var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(name);
        try { test(); }
        finally { (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture); }
    }

    [Fact]
    public void IconOnlyButtonIsSquareAndACommandClickRuns()
    {
        var ran = false;
        // A null text makes the button icon-only. The handler returns a CommandAction, so Button
        // also accepts handlers that produce a result.
        Host.Render(DOM.Button(null, () => { ran = true; return new CommandAction(); }));

        // Equal width and height with no horizontal padding make the icon-only button square.
        HasClasses(Host.Nodes.First(), "w-10 min-w-10 h-10");
        Assert.DoesNotContain("px-4", Classes(Host.Nodes.First()));
        Host.Click(Host.Nodes.First());
        Assert.True(ran);
        // The cast to VNode builds the node, and there a size with no matching switch arm throws.
        Assert.Throws<SwitchExpressionException>(() => (VNode)DOM.Button("x", () => { }, size: (Size3)9));
    }

    [Fact]
    public void ButtonGroupHandsItsLookToEachTemplate()
    {
        // The null template produces no button, so only A and B appear. Counting non-null children
        // below therefore gives two.
        Host.Render(DOM.ButtonGroup([t => t.WithText("A"), null!, t => t.WithText("B")], Color.Secondary));

        HasClasses(Host.Nodes.First(), "inline-flex items-center-safe justify-center-safe h-auto rounded-medium overflow-clip");
        Assert.Equal(2, Host.Nodes.First().Children!.Count(c => c != null));
        // Each button is found as the parent of its text node and must carry the group's colour
        // and no rounding of its own.
        foreach (var text in new[] { "A", "B" })
            HasClasses(Host.Nodes.First(n => n.Children?.Contains(Node(text)) == true), "rounded-none bg-secondary");
    }

    [Fact]
    public void AlertShowsItsTextsAndItsCloseButtonHidesIt()
    {
        // isDismissible adds a close button; the viewBox check below confirms that an svg icon is
        // drawn.
        Host.Render(DOM.Alert("Saved", "All good", Color.Success, isDismissible: true));

        HasClasses(WithRole("base"), "bg-success-50 rounded-medium");
        Assert.Contains("viewBox='0 0 24 24'", Host.Html);
        Assert.Contains("All good", Host.Html);
        // The close button is the last clickable node. Without an onDismiss handler, clicking it
        // removes the alert entirely, so the HTML becomes empty.
        Host.Click(Host.Nodes.Last(n => n.OnClick != null));
        Assert.Equal("", Host.Html);

        var dismissed = 0;
        // With an onDismiss handler, the click calls it once and the alert stays rendered ("Saved"
        // remains), so hiding is left to the handler.
        Host.Render(DOM.Alert("Saved", null, Color.Danger, onDismiss: () => dismissed++));
        Host.Click(Host.Nodes.Last(n => n.OnClick != null));
        Assert.Equal(1, dismissed);
        Assert.Contains("Saved", Host.Html);
    }

    [Fact]
    public void BadgeShapeFollowsItsText()
    {
        Host.Render(DOM.Badge(DOM.Text("Inbox"), "5", Color.Danger));
        HasClasses(WithRole("base"), "relative inline-flex shrink-0");
        // A one-character badge is a fixed 5-by-5 square placed at the top right corner of its
        // content.
        HasClasses(Node("5"), "px-0 w-5 h-5 min-w-5 min-h-5 border-2 border-background bg-danger-20pc text-danger-600 top-5pc right-5pc translate-x-1of2 translate-y-n1of2 scale-100 opacity-100");
        Assert.NotNull(Node("Inbox"));

        // Empty badge content gives the smaller dot-sized badge, which is the last node.
        Host.Render(DOM.Badge(DOM.Text("Inbox"), ""));
        HasClasses(Host.Nodes.Last(), "w-3p5 h-3p5");
    }

    [Fact]
    public void ChipCloseRunsItsHandler()
    {
        var closed = false;
        Host.Render(DOM.Chip("Tag", Color.Primary, close: () => closed = true));

        HasClasses(Host.Nodes.First(), "inline-flex bg-primary text-primary-foreground rounded-full px-1 h-7 text-small");
        // Single proves the close icon is the only clickable node, so the chip body itself takes
        // no clicks.
        var close = Host.Nodes.Single(n => n.OnClick != null);
        HasClasses(close, "opacity-70 opacity-hover-100");
        Host.Click(close);
        Assert.True(closed);

        Host.Render(DOM.Chip("Tag", isDisabled: true, close: () => { }));
        HasClasses(Host.Nodes.First(), "opacity-disabled pointer-events-none");
    }

    [Fact]
    public void CheckboxClickAsksForTheOtherState()
    {
        // got starts as null, so the assertion below proves the handler ran.
        bool? got = null;
        Host.Render(DOM.Checkbox("Agree", false, v => got = v, hasError: true));
        // While unchecked, the check mark svg is rendered but invisible; hasError turns the label
        // red.
        Assert.Contains("invisible", Classes(Host.Nodes.First(n => n.CustomTag == "svg")));
        HasClasses(Node("Agree"), "text-red-500");
        // Clicking the label toggles the box; the handler receives the opposite of the passed
        // state, false giving true.
        Host.Click(Node("Agree"));
        Assert.True(got);

        // Indeterminate draws a mark with stroke width 3 and nothing invisible; isDisabled removes
        // OnClick from the outer node.
        Host.Render(DOM.Checkbox("Agree", false, v => got = v, isDisabled: true, isIndeterminate: true));
        Assert.Contains("stroke-width='3'", Host.Html);
        Assert.DoesNotContain("invisible", Host.Html);
        HasClasses(Host.Nodes.First(n => n.Children?.Any(c => c?.CustomTag == "svg") == true), "bg-default border-transparent");
        Assert.Null(Host.Nodes.First().OnClick);
        HasClasses(Host.Nodes.First(), "opacity-disabled cursor-not-allowed");

        // ToggleIndeterminate cycles null→true→false→null; the reverse cycles
        // null→false→true→null.
        Assert.Equal([true, false, null], new bool?[] { null, true, false }.Select(CheckboxAtom.ToggleIndeterminate));
        Assert.Equal([false, true, null], new bool?[] { null, false, true }.Select(CheckboxAtom.ToggleIndeterminateReverse));
    }

    [Fact]
    public void DividerAndIconsRender()
    {
        Host.Render(DOM.Divider());
        HasClasses(Host.Nodes.First(), "shrink-0 bg-divider h-divider w-full my-4");
        Host.Render(DOM.Divider(Orientation.Vertical));
        // The vertical divider's style is compared exactly, showing that it gets no margin
        // classes.
        Assert.Equal("shrink-0 bg-divider w-divider", Host.Nodes.First().Style!.ToString());
        // An orientation with no switch arm throws while the node is built.
        Assert.Throws<SwitchExpressionException>(() => (VNode)DOM.Divider((Orientation)5));

        var clicks = 0;
        Host.Render(DOM.ClickableIcon(DOM.Icon(Icons.Check), () => clicks++));
        HasClasses(Host.Nodes.First(), "inline-flex self-center p-2 rounded cursor-pointer bg-hover-gray-300");
        // An icon renders as its use markup inside an svg with the icon-size class.
        Assert.Contains("<svg class=\"icon-size\">" + Icons.Check.GetUse() + "</svg>", Host.Html);
        Host.Click(Host.Nodes.Last());
        Assert.Equal(1, clicks);

        // When disabled, the icon is greyed and clicking it leaves the count at 1.
        Host.Render(DOM.ClickableIcon(DOM.Icon(Icons.Check), () => clicks++, isDisabled: true));
        HasClasses(Host.Nodes.First(), "text-gray-400");
        Host.Click(Host.Nodes.First());
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void CalendarPicksADayAndMovesBetweenMonths() => InCulture("en-US", () =>
    {
        DateOnly? picked = null;
        var today = Time.Today;
        Host.Render(DOM.Calendar(today, d => picked = d));

        var title = today.ToString("MMMM yyyy");
        Assert.NotNull(Node(title));
        Assert.All(Host.Nodes.Where(n => n.Children?.Length == 7 && n.Children.All(c => c?.OnClick == null)), row => Assert.Equal(7, row.Children!.Length));
        // Greyed cells are excluded because they can carry the same day number as today; today's
        // cell is highlighted.
        HasClasses(Host.Nodes.First(n => n.OnClick != null && n.Children?.FirstOrDefault()?.Text == today.Day.ToString()
                                         && !Classes(n).Contains("text-default-300")), "bg-foreground background-text-color");
        // The first node with text 15 is the current month's day, and clicking it reports that
        // date.
        Host.Click(Node("15"));
        Assert.Equal(new DateOnly(today.Year, today.Month, 15), picked);

        Host.Click(ButtonWithIcon(Icons.ChevronRight));
        Assert.NotNull(Node(today.AddMonths(1).ToString("MMMM yyyy")));

        // Clicking the title opens month selection. Picking July keeps the year of the shown
        // month: if next month is January 2025, the result is July 2025.
        Host.Click(Node(today.AddMonths(1).ToString("MMMM yyyy")));
        Host.Click(Node("July"));
        Assert.NotNull(Node(new DateOnly(today.AddMonths(1).Year, 7, 1).ToString("MMMM yyyy")));

        Host.Render(DOM.Calendar(today, _ => { }, _ => null!, Color.Attention));
        // Passing Color.Attention switches the day cells' hover colours to that colour.
        HasClasses(Host.Nodes.First(n => n.OnClick != null && n.Children?.FirstOrDefault()?.Text == "15"), "hover-bg-attention-100 hover-text-attention-600");
    });

    [Fact]
    public void InputPassesTypingOnAndShowsItsErrorText()
    {
        // got starts as "unset", so both a typed value and a clear to null show up as changes.
        string? got = "unset";
        var input = DOM.Input("Name", "Ann", v => got = v, hasError: true).WithErrorText("Required");
        input.IsClearable = true;
        Host.Render(input);

        HasClasses(WithRole("base"), "input input-filled-2");
        var field = Host.Nodes.Single(n => n.NodeType == VNodeType.Input);
        // The field shows the value as its text and a single space as its placeholder.
        Assert.Equal(("Ann", " "), (field.Text, field.Placeholder));
        Assert.NotNull(Node("Name"));
        HasClasses(Node("Required"), "text-danger");
        Host.Input(field, "Bob");
        Assert.Equal("Bob", got);
        // The clear button passes null to the handler.
        Host.Click(ButtonWithIcon(Icons.RemoveCircle));
        Assert.Null(got);

        Host.Render(DOM.Input("Name", "Ann", _ => { }).WithDescriptionText("Hint").WithLabelPlacement(InputLabelPlacement.OutsideLeft));
        HasClasses(Node("Hint"), "text-foreground-400");
        // With OutsideLeft, the label becomes a direct child of the base node.
        Assert.Contains(Node("Name"), WithRole("base").Children!);

        Host.Render(DOM.Input("Name", "Ann", v => got = v, isReadonly: true, isDisabled: true));
        field = Host.Nodes.Single(n => n.NodeType == VNodeType.Input);
        // Read-only and disabled together remove the setter and leave "disabled" as the only
        // attribute.
        Assert.Null(field.Setter);
        Assert.Equal("disabled", field.CustomAttributes);
    }

    [Fact]
    public void DateInputTakesTypedDigitsAndCommitsWhenLeft() => InCulture("de-DE", () =>
    {
        LocalDateTime? got = null;
        Host.Render(DOM.DateInput("Date", default, d => got = d, DateMode.Date));
        // The editable segments are the nodes with a key handler, in render order.
        var parts = Host.Nodes.Where(n => n.OnKey != null).ToList();
        // Keys always go to the currently focused node, so focus follows the segments as they
        // fill.
        void Type(params Keys[] keys) { foreach (var key in keys) Host.Key(Host.Focused!, key); }

        Host.Focus(parts[0]);
        // Typing 3 and 1 fills day 31. For the month, 1 then 5 leaves "5", because 15 is no month,
        // and focus moves on to the year.
        Type(Keys.D3, Keys.D1, Keys.D1, Keys.D5);
        Assert.Equal(parts.Count - 1, Host.Nodes.Where(n => n.OnKey != null).ToList().IndexOf(Host.Focused!));
        Type(Keys.Shift | Keys.Tab);
        Assert.Equal("5", Host.Focused!.Text);
        Type(Keys.Shift | Keys.Tab);
        Assert.Equal("31", Host.Focused!.Text);
        // Tab moves from day to month; 2 completes February, then 2024 fills the year. The 29th is
        // valid because 2024 is a leap year.
        Type(Keys.Tab, Keys.D2, Keys.D2, Keys.D0, Keys.D2, Keys.D4);
        // Nothing is reported while focus stays within the segments; clearing focus commits the
        // date.
        Assert.Null(got);
        Host.Focus(null);
        Assert.Equal(new LocalDateTime(new DateOnly(2024, 2, 29), default), got);

        // Setting the culture directly here is still undone by InCulture's finally.
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        var halfPastMidnight = new LocalDateTime(new DateOnly(2024, 5, 1), new TimeOnly(0, 30));
        Host.Render(DOM.DateInput("Time", halfPastMidnight, d => got = d, DateMode.Time));
        // en-US shows half past midnight in 12-hour form, as 12, 30 and AM.
        Assert.Equal(["12", "30", "AM"], Host.Nodes.Where(n => n.OnKey != null).Select(n => n.Text));
        // Focusing and then leaving commits the unchanged time.
        Host.Focus(Host.Nodes.First(n => n.OnKey != null));
        Host.Focus(null);
        Assert.Equal(new TimeOnly(0, 30), got.Value.Time);

        CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
        Host.Render(DOM.DateInput("Time", halfPastMidnight, d => got = d, DateMode.Time));
        // Only the first two segments are checked: hour 12 and minute 30.
        Assert.Equal(["12", "30"], Host.Nodes.Where(n => n.OnKey != null).Select(n => n.Text).Take(2));
        CultureInfo.CurrentCulture = new CultureInfo("sr-Latn-RS");
        Host.Render(DOM.DateInput("Date", halfPastMidnight, d => got = d, DateMode.Date));
        // sr-Latn-RS orders the date day, month, year, without leading zeros.
        Assert.Equal(["1", "5", "2024"], Host.Nodes.Where(n => n.OnKey != null).Select(n => n.Text));
    });

    [Fact]
    public void NativeInputsTakeISOTextInAnyCalendarAndClampWhatIsTyped() => InCulture("th-TH", () =>
    {
        DateOnly date = default;
        Host.Render(DOM.DateInput("From", new DateOnly(2024, 5, 1), d => date = d, min: new(2024, 1, 1), max: new(2024, 12, 31)));
        var input = Host.Nodes.Single(n => n.NodeType == VNodeType.Input);
        Assert.Equal("2024-05-01", input.Text);
        Assert.Equal("type=\"date\" min=\"2024-01-01\" max=\"2024-12-31\"", input.CustomAttributes);
        // A date after max is clamped to max, and empty text ends up as min.
        Host.Input(input, "2025-03-01");
        Assert.Equal(new DateOnly(2024, 12, 31), date);
        Host.Input(input, "");
        Assert.Equal(new DateOnly(2024, 1, 1), date);
        // min later than max throws when the input is built.
        Assert.Throws<ArgumentException>(() => DOM.DateInput("x", default, _ => { }, min: new(2024, 12, 31), max: new(2024, 1, 1)));

        // showSeconds adds step='1' and seconds to the text; without it, seconds are dropped, so
        // 09:05:07 shows as 09:05.
        Host.Render(DOM.TimeInput("At", new TimeOnly(9, 5, 7), _ => { }, showSeconds: true));
        input = Host.Nodes.Single(n => n.NodeType == VNodeType.Input);
        Assert.Equal(("09:05:07", "type=\"time\" step='1'"), (input.Text, input.CustomAttributes));
        Host.Render(DOM.TimeInput("At", new TimeOnly(9, 5, 7), _ => { }));
        Assert.Equal("09:05", Host.Nodes.Single(n => n.NodeType == VNodeType.Input).Text);
        // A local date-time uses the ISO "T" separator and no seconds.
        Host.Render(DOM.LocalDateTimeInput("At", new LocalDateTime(new DateOnly(2024, 5, 1), new TimeOnly(10, 30)), _ => { }));
        Assert.Equal("2024-05-01T10:30", Host.Nodes.Single(n => n.NodeType == VNodeType.Input).Text);

        string? text = null;
        Host.Render(DOM.InputField("Name", "Ann", t => text = t, hasValueError: true));
        input = Host.Nodes.Single(n => n.NodeType == VNodeType.Input);
        // hasValueError marks the text field as erroneous.
        HasClasses(input, "input-field-text input-erroneous");
        HasClasses(Node("Name"), "input-field-label");
        Host.Input(input, "Bob");
        Assert.Equal("Bob", text);
    });

    [Fact]
    public void MenuItemsTakeTheParentsLookAndRunTheirClick()
    {
        var opened = 0;
        // The items mix a plain action, a handler returning a CommandAction, a custom item and a
        // section.
        Host.Render(DOM.Menu([DOM.MenuItem("Open", () => opened++), DOM.MenuCustomItem(DOM.Text("Custom")),
            DOM.MenuSection("More", [DOM.MenuItem("Delete", () => { }, color: Color.Danger, isSelectable: true, isSelected: true),
                DOM.MenuItem("Run", () => { opened += 10; return new CommandAction(); })])]));

        Assert.Contains(WithRole("list"), WithRole("base").Children!);
        Assert.NotNull(Node("More"));
        var delete = Host.Nodes.First(n => n.Children?.Contains(Node("Delete")) == true);
        // A Danger item takes that colour, and a selected, selectable item shows its check svg
        // without the invisible class.
        HasClasses(delete, "text-danger hover-bg-danger");
        Assert.DoesNotContain("invisible", Classes(delete.Children!.First(c => c?.CustomTag == "svg")));
        HasClasses(Host.Nodes.First(n => n.Children?.Contains(Node("Custom")) == true), "px-2 py-1p5 w-full");
        Host.Click(Node("Open"));
        Host.Click(Node("Run"));
        // Open adds 1 and Run adds 10, giving 11.
        Assert.Equal(11, opened);

        Host.Render(DOM.Menu([]));
        // An empty menu still renders one greyed placeholder row in its list.
        HasClasses(WithRole("list").Children!.Single(), "h-10 px-2 py-1p5 w-full text-foreground-400 text-start");
    }

    [Fact]
    public void FluentHelpersChangeTheSameAtom()
    {
        var button = DOM.Button("x", () => { });
        // The helpers return the same instance, so they change the atom instead of copying it;
        // AndTextStyle appends, giving "grow flex-1".
        Assert.Same(button, button.WithSize(Size3.Large).WithRadius(Radius.Full).AndTextStyle(Styles.Grow).AndTextStyle(Styles.Flex1));
        Assert.Equal((Size3.Large, Radius.Full, "grow flex-1"), (button.Size, button.Radius, button.TextStyle!.ToString()));
        // WithSize accepts a null receiver and returns null.
        Assert.Null(((ButtonAtom?)null).WithSize(Size3.Large));

        // The modifiers run in the order added, each on the previous result: the node is wrapped
        // in a div, and that outer div gets the key. The wrapper styles stay on the inner node
        // (ElementAt(1)).
        var checkbox = DOM.Checkbox("c", false, _ => { }).AndWrapperStyle(Styles.P1).AndWrapperStyle(Styles.P2)
            .WithVNodeModifier(node => DOM.Div(node)).WithVNodeModifier(node => node.WithKey("modified"));
        Host.Render(checkbox);
        HasClasses(Host.Nodes.ElementAt(1), "p-1 p-2");
        Assert.Equal("modified", Host.Nodes.First().Key);

        Assert.Equal(ChipVariant.Flat, ButtonVariant.Flat.ToChip());
        // Dot has no button counterpart, so ToButton gives null.
        Assert.Null(ChipVariant.Dot.ToButton());
    }
}
