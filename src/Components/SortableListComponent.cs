/*
 * Renders a list as rows, each led by a drag handle, and lets the user reorder the list by
 * dragging or by clicking two handles. The state object keeps the pending click selection across
 * renders. The embedded sortable script is set up once per state. When a drag ends, the script
 * sends the old and new index back as JSON. Both ways of reordering end in the list's Move, so the
 * list's events follow every reorder.
 */
using ALBELOR.FA.Default;
using ALBELOR.Sys;
using ALBELOR.UI.Common;
using ALBELOR.UI.React;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Reflection;

namespace ALBELOR.NUI.Components;

public class SortableListComponent
{
    private static readonly JSFunc JSCode;

    private bool IsInitialized;
    private const string DragHandleClassName = "drag_handle";

    private static readonly Style DragHandle;

    private int? SelectedFallbackIndex;

    static SortableListComponent()
    {
        DragHandle = new(DragHandleClassName);

        var script = IO.GetResourceString(Assembly.GetExecutingAssembly(), "js.sortable.min.js");
        if (string.IsNullOrEmpty(script))
            throw new Exception("missing embedded resource js.sortable.min.js");

        JSCode = new(script);
    }

    /// <summary>
    /// Returns the setup script on the first call only and null after that, so later renders do not
    /// create a second sortable. The JSON keys come from DragData's property names, so they match
    /// its deserialization.
    /// </summary>
    private string? GetJS()
    {
        if (IsInitialized)
            return null;

        IsInitialized = true;

        return $$"""
        function(main){
        //debugger;
            document.ondragstart = null;
            var sortable = Sortable.create(main, {
                handle: '.{{DragHandleClassName}}',
                ghostClass: '{{Styles.BgAmber200}}',
                animation: 150,
                onEnd: function(evt){
                    SendCustomDataForElement(main, {{{nameof(DragData.OldIndex)}}: evt.oldIndex, {{nameof(DragData.NewIndex)}}: evt.newIndex }, false);
                }
            } );
        }
        """;
    }

    /// <summary>
    /// The first click selects a handle. A second click on the same handle cancels the selection; a
    /// click on another handle moves the selected item to the clicked index. Example: [A, B, C]
    /// with 0 selected and 2 clicked gives [B, C, A].
    /// </summary>
    private void ClickTouchFallback<T>(int clickedIndex, IFormItemList<T> list)
    {
        if (!SelectedFallbackIndex.HasValue)
        {
            SelectedFallbackIndex = clickedIndex;
            return;
        }

        var selectedIndex = SelectedFallbackIndex.Value;
        SelectedFallbackIndex = null;

        if (selectedIndex == clickedIndex)
            return;

        list.Move(clickedIndex, list[selectedIndex]);
    }

    private void OnDragEnd<T>(IFormItemList<T> list, string json)
    {
        // A finished drag cancels any pending click selection.
        SelectedFallbackIndex = null;
        try
        {
            // Malformed or null data and out-of-range indexes throw here, and the exception is
            // only written to the trace.
            var (oldIndex, newIndex) = JsonConvert.DeserializeObject<DragData>(json);
            list.Move(newIndex, list[oldIndex]);
        }
        catch (Exception e)
        {
            Trace.WriteLine($"ERROR: list sort handling failed: {e}");
        }
    }

    public static VNode Use<T>(IFormItemList<T> list, Func<T, VNode> renderItem, Style? wrapperRowStyle = null, bool grow = true, object? key = null)
    {
        var growStyle = (grow ? Styles.Grow : null) & Styles.MinW1;
        return new ComponentNode<SortableListComponent>(state => ALBELOR.UI.React.DOM.Col(Styles.GapY2, list.Select((item, index) =>
        {
            var rowStyle = wrapperRowStyle & Styles.GapX2 & Styles.ItemsBaseline & growStyle;
            // While a selection is pending, only the selected handle gets red text and the others
            // get no text style; with no selection, all handles are black.
            return ALBELOR.UI.React.DOM.Row(rowStyle, ALBELOR.UI.React.DOM.Div(
                Styles.P1 & Styles.CursorGrab & Styles.SelectNone & DragHandle & (state.SelectedFallbackIndex.HasValue ? (state.SelectedFallbackIndex == index ? Styles.TextRed400 : null) : Styles.TextBlack),
                () => state.ClickTouchFallback(index, list),
                DOM.Icon(Icons.Bars)
            ), renderItem(item).AndStyle(growStyle));
        }))
        .WithRegisterJS(JSCode)
        .WithRunJS(state.GetJS)
        .WithOnData(s => state.OnDragEnd(list, s))
    , key);
    }

    public record DragData(int OldIndex, int NewIndex) { }
}
