/*
 * Tests forms that combine edit fields, state checkers and sub-forms into change and error counts,
 * the ErroneousState validators with their translated texts, the editors' rendering and parsing
 * under de-DE, and lists that track adds, removes, moves and resets. Nested classes build small
 * forms: one registers a sub-form and a checker, and another derives Form<P> and builds its entry
 * from a field. Culture is a disposable guard that swaps both current cultures and restores them
 * on dispose.
 */
using System.Globalization;
using ALBELOR.NUI.Form;
using ALBELOR.Sys;
using ALBELOR.Units;
using E = ALBELOR.NUI.Form.ErroneousState;
using NForm = ALBELOR.NUI.Form.Form;
using N = ALBELOR.Sys.Translations.NUI;

namespace ALBELOR.NUI.Tests;

public class FormTests
{
    private sealed class Culture : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the original cultures are saved
        /// before the constructor replaces them.
        /// </summary>
        private readonly CultureInfo c = CultureInfo.CurrentCulture, ui = CultureInfo.CurrentUICulture;
        public Culture(string name) => CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(name);
        public void Dispose() { CultureInfo.CurrentCulture = c; CultureInfo.CurrentUICulture = ui; }
    }

    private class Sub : NForm { public EditField<int> Qty = new(() => 1, int.Parse); }

    private class Person : NForm
    {
        public EditField<string> Name = new(() => "Ann", s => s, E.NoWhiteSpaceString);
        /// <summary>
        /// The checker reads Blocked each time it is evaluated, so setting that plain field changes
        /// the errors without raising Changed.
        /// </summary>
        public FormStateChecker Check;
        public Sub Sub = new();
        public bool Blocked;
        public Person()
        {
            Check = new(() => new E(Blocked, "blocked"));
            // Registering Sub makes its field changes count toward this form's changes and events.
            RegisterForms(Sub);
        }
    }

    public record P(string Name);

    /// <summary>
    /// Only Name goes into the entry that GetCurrentEntry builds; the test shows that changing
    /// Other adds no change.
    /// </summary>
    private class PForm(P entry) : Form<P>(entry, true, true)
    {
        public EditField<string> Name = new(() => entry.Name, s => s, E.NoWhiteSpaceString);
        public EditField<int> Other = new(() => 0, int.Parse);
        protected override P GetCurrentEntry() => new(Name.Value);
    }

    /// <summary>
    /// The field is left null so reading the form raises the message checked in
    /// MistakesThrowTheCodesOwnMessages.
    /// </summary>
    private class Broken : NForm { public EditField<string> Name = null!; }

    private static VNode FirstInput() => Host.Nodes.First(n => n.NodeType == VNodeType.Input);

    [Fact]
    public void FormCountsChangesAndErrorsOfFieldsAndSubFormsAndResets()
    {
        var f = new Person();
        int changed = 0, reset = 0;
        f.Changed += (_, _) => changed++;
        f.WasReset += (_, _) => reset++;
        Assert.False(f.HasChanged);

        f.Name.Value = " ";
        f.Sub.Qty.Value = 5;
        f.Blocked = true;
        // Changed fired for Name and Sub.Qty only. The errors are the whitespace rule on Name and
        // the checker's "blocked".
        Assert.Equal(2, changed);
        Assert.Equal(2, f.NumberOfChanges);
        Assert.Equal(2, f.NumberOfErrors);
        Assert.Equal([N.NoWhiteSpaceString, "blocked"], f.Errors);

        // Reset restores the initial values and raises WasReset once.
        f.Reset();
        Assert.Equal(("Ann", 1, 1), (f.Name.Value, f.Sub.Qty.Value, reset));
        Assert.False(f.HasChanged);
    }

    [Fact]
    public void SerializedFormCountsTheEntryOnceAndHidesErrorsUntilApplied()
    {
        var f = new PForm(new P("Ann"));
        f.Other.Value = 7;
        Assert.Equal(0, f.NumberOfChanges);
        f.Name.Value = "";
        Assert.Equal(1, f.NumberOfChanges);
        // Errors stay hidden until ApplyForm runs.
        Assert.False(f.HasErrors);
        f.ApplyForm();
        Assert.Equal([N.NoWhiteSpaceString], f.Errors);
    }

    [Fact]
    public void ValidatorsPassAndFailWithTheirTexts()
    {
        // Each row holds a passing state, a failing state and the failing text. Edge cases: "a@"
        // passes, null fails as an email, today counts for both date rules, 0 is not negative, and
        // 1.0 is not below 1.
        var today = DateOnly.FromDateTime(DateTime.Today);
        (E Pass, E Fail, string Text)[] rules =
        [
            (E.NotZeroOrNegativeTimeSpan(TimeSpan.FromSeconds(1)), E.NotZeroOrNegativeTimeSpan(TimeSpan.Zero), N.NoZeroOrNegativeTimeSpan),
            (E.NoInvalidEmail("a@b.c"), E.NoInvalidEmail("abc"), N.InvalidEmail),
            (E.NoInvalidEmail("a@"), E.NoInvalidEmail(null), N.InvalidEmail),
            (E.NotMoreThanXCharacters(null, 3), E.NotMoreThanXCharacters("12345678901", 10), "The text must not be longer than 10 characters."),
            (E.NoWhiteSpaceString("x"), E.NoWhiteSpaceString(" "), N.NoWhiteSpaceString),
            (E.NoWhiteSpaceString(new LocalizableString((Languages.English, "x"))), E.NoWhiteSpaceString(new LocalizableString((Languages.English, " "))), N.NoWhiteSpaceString),
            (E.DateInPast(today), E.DateInPast(today.AddDays(1)), N.DateInPast),
            (E.DateInFuture(today), E.DateInFuture(today.AddDays(-1)), N.DateInFuture),
            (E.NoNegativeNumber(0), E.NoNegativeNumber(-0.5m), N.NoNegativeNumber),
            (E.NoLowerOrEqual0Number(0.1f), E.NoLowerOrEqual0Number(0), N.NoLowerOrEqual0Number),
            (E.NoLower1Number(1.0), E.NoLower1Number(0.5), N.NoLower1Number),
        ];
        foreach (var (pass, fail, text) in rules)
        {
            // A passing state carries no text.
            Assert.Equal((false, null), (pass.IsErroneous, pass.ErrorText));
            Assert.Equal((true, text), (fail.IsErroneous, fail.ErrorText));
        }
    }

    [Fact]
    public void EditorsRenderTheirValueAndTypingSetsIt()
    {
        // de-DE uses a comma for decimals and a dot for thousands, so "1.234,25" parses to
        // 1234.25.
        using var _ = new Culture("de-DE");
        // Renders, checks the shown text, then types. Err always fails, so showsErrors tells
        // whether the editor reports that failure after typing. Empty text must then give
        // default(T).
        void Type<T>(BaseEditField<T> f, Func<VNode> render, string shown, string typed, T expected, bool showsErrors = true)
        {
            Host.Render(render);
            Assert.Equal(shown, FirstInput().Text);
            Assert.False(f.IsErroneous);
            Host.Input(FirstInput(), typed);
            Assert.Equal(expected, f.Value);
            Assert.True(f.HasChanged);
            Assert.Equal(showsErrors, f.IsErroneous);
            if (!showsErrors) return;
            Host.Input(FirstInput(), "");
            Assert.Equal(default(T), f.Value);
        }
        // Returns E.True for every value, which the assertions treat as erroneous.
        static E Err<T>(T _) => E.True;

        var i = new EditField<int>(() => 3, int.Parse, Err);
        Type(i, () => i.Render("Qty"), "3", "7", 7);
        var p = new PriceEditField(() => 3.5m, Err);
        Type(p, () => p.Render("Price"), "3,50", "1.234,25", 1234.25m);
        var c = new ColorEditField(() => "#ff0000", Err);
        Type(c, () => c.Render("Colour"), "#ff0000", "#00ff00", "#00ff00", false);
        var d = new DateEditField(() => new DateOnly(2024, 5, 6), Err);
        Type(d, () => d.Render("Day"), "2024-05-06", "2024-06-07", new DateOnly(2024, 6, 7), false);
        var t = new TimeEditField(() => new TimeOnly(14, 30), Err);
        Type(t, () => t.Render("At"), "14:30", "09:15", new TimeOnly(9, 15), false);
        var l = new LocalDateTimeEditField(() => new(new DateOnly(2024, 5, 6), new TimeOnly(8, 0)), Err);
        Type(l, () => l.Render("When"), "2024-05-06T08:00", "2024-05-07T09:30", new(new DateOnly(2024, 5, 7), new TimeOnly(9, 30)), false);
        var a = new AltitudeEditField(() => Altitude.From(100, AltitudeUnit.Meters), AltitudeUnit.Feet, Err);
        // 100 m is shown in the display unit feet as 328,08 ft; typed "10" is read in feet.
        Type(a, () => a.Render("Alt"), "328,08 ft", "10", Altitude.From(10, AltitudeUnit.Feet));
        var w = new WeightEditField(() => Weight.From(2, WeightUnit.Kilograms), WeightUnit.Grams, Err);
        // Typed text may name its own unit: "1,5 kg" becomes 1500 g.
        Type(w, () => w.RenderWithoutUnit("Kg"), "2000 g", "1,5 kg", Weight.From(1500, WeightUnit.Grams));
        var h = new HeightEditField(() => Height.From(180, HeightUnit.Centimeters), HeightUnit.Meters, Err);
        // 180 cm is shown as 1,8 m; typed "2" is metres, giving 200 cm.
        Type(h, () => h.Render("H"), "1,8 m", "2", Height.From(200, HeightUnit.Centimeters));
        // Switching to centimetres shows "0 cm", because the helper's last step cleared the value
        // to default.
        Host.Click(Host.Find(UnitTranslations.T(HeightUnit.Centimeters))!);
        Assert.Equal("0 cm", FirstInput().Text);
        Host.Input(FirstInput(), "150");
        Assert.Equal(Height.From(150, HeightUnit.Centimeters), h.Value);

        var b = new BoolEditField(() => false);
        Host.Render(() => b.Render("On"));
        // Clicking the label toggles the bool field.
        Host.Click(Host.Find("On")!);
        Assert.True(b.Value);
    }

    [Fact]
    public void LocalizableStringFieldEditsThePickedLanguage()
    {
        var picker = new LanguagePicker(Languages.English, Languages.German);
        var picked = new List<Languages>();
        // Collects each language the picker reports.
        picker.OnLanguageChange = picked.Add;
        var f = new LocalizableStringEditField(() => new((Languages.English, "Hello"), (Languages.German, "Hallo")), picker);
        Host.Render(() => ALBELOR.UI.React.DOM.Div(picker.Render(), f.Render("Text")));
        Assert.Equal("Hello", FirstInput().Text);

        Host.Click(Host.Find("German")!);
        Assert.Equal([Languages.German], picked);
        Assert.Equal(Languages.German, picker.Language);
        Assert.Equal("Hallo", FirstInput().Text);
        // Typing edits only the picked language; empty text removes that language's value.
        Host.Input(FirstInput(), "Servus");
        Assert.Equal(("Servus", "Hello"), (f.Value.GetValue(Languages.German), f.Value.GetValue(Languages.English)));
        Host.Input(FirstInput(), "");
        Assert.Null(f.Value.GetValue(Languages.German));
    }

    [Fact]
    public void ListsTrackAddRemoveMoveClearAndResetAndRaiseChangedOnce()
    {
        EditField<int> A = new(() => 1), B = new(() => 2), C = new(() => 3), D = new(() => 4);
        var list = new EditFieldList<EditField<int>>(() => [A, B, C]);
        int changed = 0;
        var log = new List<string>();
        list.Changed += (_, _) => changed++;
        list.ItemAdded += (_, e) => log.Add($"+{e.AddedItem.Value}");
        list.ItemRemoved += (_, e) => log.Add($"-{e.RemovedItem.Value}");
        list.ItemOrderChanged += (_, e) => log.Add($"{e.MovedItem.Value}>{e.NewIndex}");

        // The value change and the move raise Changed twice and count as two changes.
        B.Value = 5;
        list.Move(2, A);
        Assert.Equal([B, C, A], list.Items);
        Assert.Equal(2, changed);
        Assert.Equal(2, list.NumberOfChanges);
        list.Reset();
        // Reset restores both the source order and B's initial value 2.
        Assert.Equal([A, B, C], list.Items);
        Assert.Equal((2, false), (B.Value, list.HasChanged));

        list.Add(D);
        D.Value = 6;
        list.Remove(A);
        A.Value = 7;
        list.Clear();
        // The trace: Move logs A as "1>2", Add logs D before its change, Remove logs A, and Clear
        // logs B, C and D (value 6) in order.
        Assert.Equal(["1>2", "+4", "-1", "-2", "-3", "-6"], log);
        // Changed went from 2 to 6: Add, D's change, Remove and one event for Clear; A's change
        // after its removal raised nothing.
        Assert.Equal((0, 6), (list.Count, changed));
        list.Reset();
        Assert.Equal([A, B, C], list.Items);
        Assert.Equal((1, false), (A.Value, list.HasChanged));
        B.Value = 8;
        D.Value = 9;
        // B's change counts, giving 7; D's change does not, since Reset dropped D from the list.
        Assert.Equal(7, changed);

        Sub s1 = new(), s2 = new();
        var forms = new FormList<Sub>(() => [s1]);
        changed = 0;
        forms.Changed += (_, _) => changed++;
        s1.Qty.Value = 2;
        forms.Add(s2);
        s2.Qty.Value = 3;
        // s1's change, the add and s2's change give three events and three changes.
        Assert.Equal((3, 3), (changed, forms.NumberOfChanges));
        forms.Remove(s1);
        forms.Reset();
        s1.Qty.Value = 4;
        // Removing s1, resetting and changing s1 together add two Changed events.
        Assert.Equal(5, changed);

        // The source creates new fields on every call, so Reset replaces the old field; only the
        // new field's change raises Changed.
        var fresh = new EditFieldList<EditField<int>>(() => [new(() => 1)]);
        changed = 0;
        fresh.Changed += (_, _) => changed++;
        var old = fresh[0];
        fresh.Reset();
        old.Value = 2;
        fresh[0].Value = 3;
        Assert.Equal(1, changed);
    }

    [Fact]
    public void MistakesThrowTheCodesOwnMessages()
    {
        var f = new EditField<int>(() => 3);
        Host.Render(() => f.Render("Qty"));
        // Without a parser, empty text sets the default 0, but any other text throws.
        Host.Input(FirstInput(), "");
        Assert.Equal(0, f.Value);
        var e = Assert.Throws<ArgumentException>(() => Host.Input(FirstInput(), "7"));
        Assert.Equal("If you want to use the built-in Apply method, GetValueFromString can not be null.", e.Message);

        // The null field is detected when HasChanged is read, and the message names the field and
        // the form type.
        e = Assert.Throws<ArgumentException>(() => new Broken().HasChanged);
        Assert.Equal($"Name EditField in Form {typeof(Broken)} was null. Did you forget to intialize the EditField?", e.Message);
    }

    [Fact]
    public void ANullSourceGivesAnEmptyListAndMovingAnAbsentItemStillRaisesTheEvents()
    {
        var X = new EditField<int>(() => 9);
        var list = new EditFieldList<EditField<int>>(() => null!);
        int events = 0;
        list.Changed += (_, _) => events++;
        list.ItemOrderChanged += (_, _) => events++;
        // Moving an item not in the list still raises both events, yet the count stays 0 and
        // nothing counts as changed.
        list.Move(0, X);
        Assert.Equal((0, 2, false), (list.Count, events, list.HasChanged));
    }
}
