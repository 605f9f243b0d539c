/*
 * Renders a month calendar with a header, a day grid and a month/year picker, plus optional top
 * and bottom content. The header steps between months and opens or closes the picker. GetNode
 * wraps rendering in a ComponentNode whose State holds the displayed month and whether the picker
 * is open. On each render, styles are computed from that state, merged with CustomStyles, and used
 * to build the header, the grid and the picker. Clicking a day only calls OnDateSelection;
 * SelectedDate is read to highlight a cell and is never changed here. GetCellProperties lets
 * callers flag dates, which changes their cursor and coloring.
 */
using ALBELOR.Sys;
using ALBELOR.UI.React;
using System.Globalization;

namespace ALBELOR.NUI.Atoms
{
  public partial class Calendar : Atom<Calendar>, ICalendar
  {
    public DateOnly SelectedDate { get; set; }

    public Action<DateOnly>? OnDateSelection { get; set; }

    public Func<DateOnly, CellProperties>? GetCellProperties { get; set; }

    public Color Color { get; set; }

    public VNode? TopContent { get; set; }

    public VNode? BottomContent { get; set; }

    public Styles? CustomStyles { get; set; }

    /// <summary>
    /// Styles are rebuilt on every render so the grid and picker visibility follow the current
    /// State.
    /// </summary>
    private Styles GetStyles(State state)
    {
      Style? arrowButtons = HeroStyles.TextSize.Medium & HeroStyles.TextColor.Default._400;
      Style? pickerListStyles = NUI.Styles.Flex & NUI.Styles.FlexCol & NUI.Styles.PX4 & NUI.Styles.OverflowYScroll;

      Styles returnedStyles = new()
      {
        Base = NUI.Styles.Relative & NUI.Styles.WFit & NUI.Styles.MaxWFull & NUI.Styles.InlineBlock & NUI.Styles.OverflowYHidden
          & HeroStyles.Rounded.Large & NUI.Styles.OverflowXAuto & HeroStyles.BgColor.Default._50,

        PrevButton = arrowButtons,
        NextButton = arrowButtons,

        HeaderWrapper = NUI.Styles.PX4 & NUI.Styles.PY2 & NUI.Styles.Flex & NUI.Styles.ItemsCenter & NUI.Styles.JustifyBetween
          & NUI.Styles.Gap2 & NUI.Styles.OverflowHidden,

        Header = NUI.Styles.Flex & NUI.Styles.WFull & NUI.Styles.ItemsCenter & NUI.Styles.JustifyCenter & NUI.Styles.Gap2
          & NUI.Styles.Z10,
        Title = HeroStyles.TextColor.Default._500 & HeroStyles.TextSize.Small & NUI.Styles.FontMedium,

        Content = null,

        GridWrapper = NUI.Styles.Flex & NUI.Styles.MaxWFull & NUI.Styles.OverflowHidden & NUI.Styles.PB2 & NUI.Styles.HAuto & NUI.Styles.Relative,
        Grid = NUI.Styles.WFull & NUI.Styles.Z0,
        GridHeader = null,
        GridHeaderRow = NUI.Styles.PX4 & NUI.Styles.PB2 & NUI.Styles.Flex & NUI.Styles.JustifyCenter & HeroStyles.TextColor.Default._400,
        GridHeaderCell = NUI.Styles.Flex & NUI.Styles.W8 & NUI.Styles.JustifyCenter & NUI.Styles.ItemsCenter & HeroStyles.TextSize.Small
          & NUI.Styles.FontMedium,

        GridBody = null,
        GridBodyRow = NUI.Styles.Flex & NUI.Styles.JustifyCenter & NUI.Styles.ItemsCenter,

        Cell = NUI.Styles.PY0p5 & NUI.Styles.PX0,
        CellButton = NUI.Styles.W8 & NUI.Styles.H8 & NUI.Styles.Flex & NUI.Styles.ItemsCenter & NUI.Styles.JustifyCenter & NUI.Styles.RoundedFull
          & NUI.Styles.SelectNone & NUI.Styles.WhitespaceNowrap & NUI.Styles.FontNormal & NUI.Styles.OverflowHidden,

        PickerWrapper = NUI.Styles.Absolute & NUI.Styles.InsetX0 & NUI.Styles.Top0 & NUI.Styles.Flex & NUI.Styles.WFull & NUI.Styles.JustifyCenter
          & NUI.Styles.Bottom0,
        PickerMonthList = NUI.Styles.ItemsStart & pickerListStyles,
        PickerYearList = NUI.Styles.ItemsCenter & pickerListStyles,
        PickerHighlight = NUI.Styles.H8 & HeroStyles.BgColor.Default._200 & NUI.Styles.Absolute & HeroStyles.Rounded.Medium
          & NUI.Styles.Z0 & NUI.Styles.PointerEventsNone,
        PickerItem = NUI.Styles.WFull & NUI.Styles.Flex & HeroStyles.ForegroundTextColor & NUI.Styles.ItemsCenter & NUI.Styles.H8
          & HeroStyles.TextSize.Large & NUI.Styles.Z20,

        HelperWrapper = NUI.Styles.PX4 & NUI.Styles.PB2 & NUI.Styles.Flex & NUI.Styles.JustifyStart & NUI.Styles.FlexWrap & NUI.Styles.ItemsCenter,
        ErrorMessage = HeroStyles.TextSize.Small & HeroStyles.TextColor.Danger & NUI.Styles.BreakWord & NUI.Styles.MaxWFull
      };

      // The grid and the picker share GridWrapper, and the picker is absolutely positioned over
      // the grid. When the picker is open, the grid is made transparent and click-through and the
      // picker is raised above it. When it is closed, the picker itself is made transparent and
      // click-through.
      if (state.IsHeaderExpanded)
      {
        returnedStyles.Grid &= NUI.Styles.Opacity0 & NUI.Styles.PointerEventsNone;
        returnedStyles.PickerWrapper &= NUI.Styles.Z10;
      }
      else
      {
        returnedStyles.PickerWrapper &= NUI.Styles.Opacity0 & NUI.Styles.PointerEventsNone;
      }

      return returnedStyles;
    }

    public record CellProperties(bool IsUnavailable, bool IsReadOnly, bool IsDisabled)
    {
      /// <summary>
      /// When any flag is set, a cell loses its pointer cursor and its color and hover styles.
      /// </summary>
      public bool HasNegativeProp => IsUnavailable || IsReadOnly || IsDisabled;
      /// <summary>
      /// A shared all-false value, used when GetCellProperties is null or returns null.
      /// </summary>
      public static CellProperties FullyAvailable { get; } = new(false, false, false);
    }

    /// <summary>
    /// Example: a day from an adjacent month with no properties gets CellButton, the default cursor
    /// and _300 text, with no color style. A selected current-month day with Color.Primary gets the
    /// pointer cursor, BgColor[Primary] and the matching foreground text color.
    /// </summary>
    private Style? GetCellStyles(bool isSelected, bool isOtherMonth, CellProperties? cellProps, Styles styles)
    {
      cellProps ??= CellProperties.FullyAvailable;

      Style? cellStyles = styles.CellButton;

      if (isOtherMonth || cellProps.HasNegativeProp)
      {
        cellStyles &= NUI.Styles.CursorDefault;
      }
      else
      {
        cellStyles &= NUI.Styles.CursorPointer;
      }

      if (cellProps.IsUnavailable || cellProps.IsDisabled)
      {
        cellStyles &= HeroStyles.TextColor.Default._300;
      }

      if (cellProps.IsUnavailable)
      {
        cellStyles &= null;
      }

      if (cellProps.IsDisabled)
      {
        cellStyles &= null;
      }

      if (!isOtherMonth && !cellProps.HasNegativeProp)
      {
        cellStyles &= getColorStyle();
      }

      if (isOtherMonth)
      {
        cellStyles &= HeroStyles.TextColor.Default._300;
      }

      var spaceExistsButInvisible = false;
      if (isOtherMonth && spaceExistsButInvisible)
      {
        cellStyles &= NUI.Styles.Invisible;
      }

      return cellStyles;
      // Arm order matters. Color.Default is handled first for both the selected and unselected
      // cases. For any other color, the guarded isSelected arm wins before the hover-only arms. An
      // unselected color that reaches no arm makes the switch throw.
      Style? getColorStyle() => Color switch
      {
        Color.Default => isSelected
          ? HeroStyles.ForegroundBgColor & HeroStyles.BackgroundTextColor
          : HeroStyles.HoverForegroundBgColor._200 & HeroStyles.HoverForegroundTextColor._600,

        _ when isSelected => HeroStyles.BgColor[Color] & HeroStyles.TextColor[Color].Foreground,

        Color.Primary or Color.Warning
          => HeroStyles.HoverBgColor[Color]._50 & HeroStyles.HoverTextColor[Color]._400,

        Color.Secondary or Color.Danger or Color.Success
          => HeroStyles.HoverBgColor[Color]._100 & HeroStyles.HoverTextColor[Color]._600,
      };
    }

    private class State
    {
      public bool IsHeaderExpanded { get; set; }
      /// <summary>
      /// CurrentMonth starts at Time.Today and may keep that day number. Only its year and month
      /// drive the grid and the title.
      /// </summary>
      public DateOnly CurrentMonth { get; set; } = Time.Today;
      /// <summary>
      /// DateOnly.AddMonths clamps the day to the end of the target month, so 31 January plus one
      /// month lands on the last day of February.
      /// </summary>
      public void ChangeMonth(int offset) => CurrentMonth = CurrentMonth.AddMonths(offset);
      /// <summary>
      /// Resets the day to 1. The picker passes its zero-based index plus one, so the first name
      /// maps to month 1.
      /// </summary>
      public void SetMonth(int month) => CurrentMonth = new DateOnly(CurrentMonth.Year, month, 1);
      /// <summary>
      /// Resets the day to 1 and keeps the current month.
      /// </summary>
      public void SetYear(int year) => CurrentMonth = new DateOnly(year, CurrentMonth.Month, 1);
    }

    [AutoAmpersandOperator]
    public partial class Styles
    {
      public Style? Base { get; set; }
      public Style? PrevButton { get; set; }
      public Style? NextButton { get; set; }
      public Style? HeaderWrapper { get; set; }
      public Style? Header { get; set; }
      public Style? Title { get; set; }
      public Style? Content { get; set; }
      public Style? GridWrapper { get; set; }
      public Style? Grid { get; set; }
      public Style? GridHeader { get; set; }
      public Style? GridHeaderRow { get; set; }
      public Style? GridHeaderCell { get; set; }
      public Style? GridBody { get; set; }
      public Style? GridBodyRow { get; set; }
      public Style? Cell { get; set; }
      public Style? CellButton { get; set; }
      public Style? PickerWrapper { get; set; }
      public Style? PickerMonthList { get; set; }
      public Style? PickerYearList { get; set; }
      public Style? PickerHighlight { get; set; }
      public Style? PickerItem { get; set; }
      public Style? HelperWrapper { get; set; }
      public Style? ErrorMessage { get; set; }
    }

    /// <summary>
    /// Covers 200 years, from 1900 through 2099.
    /// </summary>
    private static readonly int[] PickerYears = [.. Enumerable.Range(1900, 200)];
    protected override VNode GetNode() => new ComponentNode<State>(state =>
    {
      // CustomStyles is combined with the state-dependent defaults through the Styles & operator.
      var styles = GetStyles(state) & CustomStyles;
      // Read on every render; the current culture's first day of the week sets the column order of
      // the grid.
      var firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

      return DOM.Div(styles.Base & WrapperStyle,
        TopContent,

        DOM.Div(styles.Content,
          DOM.Div(styles.HeaderWrapper,
          state.IsHeaderExpanded ? null : RenderButton(null, () => state.ChangeMonth(-1))
              .AndWrapperStyle(styles.PrevButton)
              .WithStartContent(DOM.Icon(Icons.ChevronLeft)),
            RenderButton(state.CurrentMonth.ToString("MMMM yyyy"), () => state.IsHeaderExpanded = !state.IsHeaderExpanded)
              .AndWrapperStyle(styles.Header)
              .AndTextStyle(styles.Title)
              .WithEndContent(DOM.Icon(state.IsHeaderExpanded ? Icons.ChevronUp : Icons.ChevronDown)),
            state.IsHeaderExpanded ? null : RenderButton(null, () => state.ChangeMonth(1))
              .AndWrapperStyle(styles.NextButton)
              .WithStartContent(DOM.Icon(Icons.ChevronRight))
            ),

          DOM.Div(styles.GridWrapper,
            RenderGrid(state.CurrentMonth, firstDayOfWeek, styles),
            RenderPicker(state, styles)
          )
        ),

        BottomContent
      );
    });

    /// <summary>
    /// Header buttons share one look: small, light, default color and fully rounded. A null text
    /// makes them icon-only squares.
    /// </summary>
    private Button RenderButton(string? text, Action? onClick) => DOM.Button(text, onClick,
      Color.Default, Size3.Small, ButtonVariant.Light,
      null, false
    ).WithRadius(Radius.Full);

    private VNode? RenderGrid(DateOnly month, DayOfWeek firstDayOfWeek, Styles styles)
    {
      var firstDayOfMonth = new DateOnly(month.Year, month.Month, 1);
      // DateOnly's default is 1 January of year 1, the smallest value. Stepping back from it to
      // fill leading cells would throw, so that month renders no grid.
      if (firstDayOfMonth == default) return null;

      int daysInMonth = DateTime.DaysInMonth(month.Year, month.Month);
      // firstDayIndex is the count of leading days from the previous month; daysInWeek is the number
      // of columns per row.
      var (firstDayIndex, daysInWeek) = Tools.GetDayIndexInWeek(firstDayOfMonth.DayOfWeek, firstDayOfWeek);
      // The number of days from this month that fit in the first row.
      int firstWeekDays = daysInWeek - firstDayIndex;
      // Rows needed: one for the first partial week plus enough for the remaining days. Example:
      // 31 days, firstDayIndex 3, daysInWeek 7 gives 4 first-week days, ceil(27/7)=4, plus 1 = 5
      // rows.
      int lineCount = (int)Math.Ceiling((daysInMonth - firstWeekDays) / (float)daysInWeek) + 1;

      // The first cell sits firstDayIndex days before the 1st, so leading cells show the previous
      // month's trailing days.
      var gridDate = firstDayOfMonth.AddDays(-firstDayIndex);

      var gridLines = new VNode[lineCount];
      int lineIdx = 0;
      // Each row is always filled completely, so the last row can run into the next month. The
      // loop stops once a finished row leaves gridDate outside the month. For example, a row
      // ending on the 31st advances gridDate to the next month's 1st, and no further row is added.
      do
      {
        var gridLine = new VNode[daysInWeek];
        for (int i = 0; i < daysInWeek; i++)
        {
          // A per-iteration copy is needed because gridDate keeps advancing. Without it, every
          // click handler would report the date reached after the loop.
          var capturedDay = gridDate;
          gridLine[i] = DOM.Div(styles.Cell,
            DOM.Div(GetCellStyles(SelectedDate == gridDate, gridDate.Month != month.Month, GetCellProperties?.Invoke(gridDate), styles),
              () => OnDateSelection?.Invoke(capturedDay),
              DOM.Text(gridDate.Day.ToString(), NUI.Styles.LeadingNone)
            )
          );
          gridDate = gridDate.AddDays(1);
        }
        gridLines[lineIdx++] = DOM.Div(styles.GridBodyRow, gridLine);
      } while (gridDate.Month == month.Month);

      return DOM.Div(styles.Grid,
        DOM.Div(styles.GridBody,
          gridLines
        )
      );
    }

    /// <summary>
    /// The picker overlays the grid with a month list and a year list, each with its scrollbar
    /// hidden. Choosing an entry sets the month or year with the day reset to 1, but it leaves
    /// IsHeaderExpanded unchanged, so the picker stays open.
    /// </summary>
    private VNode RenderPicker(State state, Styles styles)
    {
      return DOM.Div(styles.PickerWrapper,
        DOM.Div(styles.PickerHighlight),
        DOM.Div(styles.PickerMonthList,
          DateTimeFormatInfo.CurrentInfo.MonthNames.Take(12)
            .Select((m, idx) => DOM.Text(m, styles.PickerItem, () => state.SetMonth(idx + 1)))
        )
        .WithCustomStyle("scrollbar-width: none;"),

        DOM.Div(styles.PickerYearList,
          PickerYears
            .Select(y => DOM.Text(y.ToString(), styles.PickerItem, () => state.SetYear(y)))
        )
        .WithCustomStyle("scrollbar-width: none;")
      );
    }
  }
}
