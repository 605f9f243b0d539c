/*
 * Renders a month calendar made of a header, a grid of day cells and a month/year picker that
 * overlays the grid. The shown month and whether the header is expanded live in a State object
 * handed to the ComponentNode render function. The selected date and per-day availability come
 * from the caller. Each render builds default styles, merges CustomStyles over them slot by slot,
 * and uses the expanded flag to fade out either the grid or the picker. Clicking a day calls
 * OnDateSelection, while the header buttons and picker items only change State.
 */
using ALBELOR.NUI.Atoms;
using ALBELOR.Sys;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public partial class CalendarAtom : Atom<CalendarAtom>, ICalendar
{
	public record CellProperties(bool IsUnavailable, bool IsReadOnly, bool IsDisabled)
	{
		/// <summary>
		/// Any one of these three flags gives the cell a default cursor and no color or selection
		/// style.
		/// </summary>
		public bool HasNegativeProp => IsUnavailable || IsReadOnly || IsDisabled;
		public static CellProperties FullyAvailable { get; } = new(false, false, false);
	}

	// for picker

	const int FIRST_YEAR = 1900, YEAR_COUNT = 200;

	/// <summary>
	/// Years offered in the picker: 1900 through 2099.
	/// </summary>
	static readonly int[] PickerYears = Enumerable.Range(FIRST_YEAR, YEAR_COUNT).ToArray();

	public DateOnly SelectedDate { get; set; }
	public Action<DateOnly>? OnDateSelection { get; set; }

	public Func<DateOnly, CellProperties?>? GetCellProperties { get; set; }

	public Color Color { get; set; } = Color.Default;

	public VNode? TopContent { get; set; }
	public VNode? BottomContent { get; set; }

	public CalendarAtom(DateOnly selectedDate, Action<DateOnly>? onDateSelection,
		Func<DateOnly, CellProperties?>? getCellProperties = null, Color color = Color.Default)
	{
		SelectedDate = selectedDate;
		OnDateSelection = onDateSelection;
		GetCellProperties = getCellProperties;
		Color = color;
	}

	/// <summary>
	/// SetMonth and SetYear reset the day to 1, while ChangeMonth keeps the day as far as AddMonths
	/// allows. Only the year and month are read when drawing.
	/// </summary>
	class State
	{
		/// <summary>
		/// Starts on today's date, so the grid opens on the current month.
		/// </summary>
		public DateOnly CurrentMonth { get; set; } = Time.Today;

		public bool IsHeaderExpanded { get; set; }

		public void ChangeMonth(int offset) => CurrentMonth = CurrentMonth.AddMonths(offset);
		public void SetMonth(int month) => CurrentMonth = new(CurrentMonth.Year, month, 1);
		public void SetYear(int year) => CurrentMonth = new(year, CurrentMonth.Month, 1);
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

		/// <summary>
		/// Combines each slot pairwise, left before right, and a null side yields the other side
		/// unchanged. A slot added to this class must also be added here, or it is dropped from
		/// every combined result.
		/// </summary>
		[return: NotNullIfNotNull(nameof(left))]
		[return: NotNullIfNotNull(nameof(right))]
		public static Styles? operator &(Styles? left, Styles? right)
		{
			if (left == null)
				return right;

			if (right == null)
				return left;

			return new Styles
			{
				Base = left.Base & right.Base,
				PrevButton = left.PrevButton & right.PrevButton,
				NextButton = left.NextButton & right.NextButton,
				HeaderWrapper = left.HeaderWrapper & right.HeaderWrapper,
				Header = left.Header & right.Header,
				Title = left.Title & right.Title,
				Content = left.Content & right.Content,
				GridWrapper = left.GridWrapper & right.GridWrapper,
				Grid = left.Grid & right.Grid,
				GridHeader = left.GridHeader & right.GridHeader,
				GridHeaderRow = left.GridHeaderRow & right.GridHeaderRow,
				GridHeaderCell = left.GridHeaderCell & right.GridHeaderCell,
				GridBody = left.GridBody & right.GridBody,
				GridBodyRow = left.GridBodyRow & right.GridBodyRow,
				Cell = left.Cell & right.Cell,
				CellButton = left.CellButton & right.CellButton,
				PickerWrapper = left.PickerWrapper & right.PickerWrapper,
				PickerMonthList = left.PickerMonthList & right.PickerMonthList,
				PickerYearList = left.PickerYearList & right.PickerYearList,
				PickerHighlight = left.PickerHighlight & right.PickerHighlight,
				PickerItem = left.PickerItem & right.PickerItem,
				HelperWrapper = left.HelperWrapper & right.HelperWrapper,
				ErrorMessage = left.ErrorMessage & right.ErrorMessage,
			};
		}
	}

	// for styles
	public Styles? CustomStyles { get; set; }

	/// <summary>
	/// Builds every default slot on each call, then hides one of two stacked views. The picker is
	/// absolutely positioned over the relative grid wrapper, so the hidden view is made transparent
	/// and stops taking pointer events rather than being removed.
	/// </summary>
	Styles GetStyles(State state)
	{
		var btnStyles = HeroStyles.TextSize.Medium & HeroStyles.TextColor.Default._400;
		var pickerListStyles = NUI.Styles.Flex & NUI.Styles.FlexCol & NUI.Styles.PX4 & NUI.Styles.OverflowYScroll;
		var styles = new Styles
		{
			Base = NUI.Styles.Relative & NUI.Styles.WFit & NUI.Styles.MaxWFull & NUI.Styles.InlineBlock & NUI.Styles.OverflowYHidden
					& HeroStyles.Rounded.Large & NUI.Styles.OverflowXAuto & HeroStyles.BgColor.Default._50,

			PrevButton = btnStyles,

			NextButton = btnStyles,

			HeaderWrapper = NUI.Styles.PX4 & NUI.Styles.PY2 & NUI.Styles.Flex & NUI.Styles.ItemsCenter & NUI.Styles.JustifyBetween & NUI.Styles.Gap2 & NUI.Styles.OverflowHidden,

			Header = NUI.Styles.Flex & NUI.Styles.WFull & NUI.Styles.ItemsCenter & NUI.Styles.JustifyCenter & NUI.Styles.Gap2,

			Title = HeroStyles.TextColor.Default._500 & HeroStyles.TextSize.Small & NUI.Styles.FontMedium,

			Content = null,
			GridWrapper = NUI.Styles.Flex & NUI.Styles.MaxWFull & NUI.Styles.OverflowHidden & NUI.Styles.PB2 & NUI.Styles.HAuto & NUI.Styles.Relative,
			Grid = NUI.Styles.WFull,
			GridHeader = null,
			GridHeaderRow = NUI.Styles.PX4 & NUI.Styles.PB2 & NUI.Styles.Flex & NUI.Styles.JustifyCenter & HeroStyles.TextColor.Default._400,
			GridHeaderCell = NUI.Styles.Flex & NUI.Styles.W8 & NUI.Styles.JustifyCenter & NUI.Styles.ItemsCenter & HeroStyles.TextSize.Small & NUI.Styles.FontMedium,
			GridBody = null,
			GridBodyRow = NUI.Styles.Flex & NUI.Styles.JustifyCenter & NUI.Styles.ItemsCenter,
			Cell = NUI.Styles.PY0p5 & NUI.Styles.PX0,
			CellButton = NUI.Styles.W8 & NUI.Styles.H8 & NUI.Styles.Flex & NUI.Styles.ItemsCenter & NUI.Styles.JustifyCenter & NUI.Styles.RoundedFull & NUI.Styles.SelectNone & NUI.Styles.WhitespaceNowrap
						& NUI.Styles.FontNormal & NUI.Styles.OverflowHidden,

			PickerWrapper = NUI.Styles.Absolute & NUI.Styles.InsetX0 & NUI.Styles.Top0 & NUI.Styles.Flex & NUI.Styles.WFull & NUI.Styles.JustifyCenter & NUI.Styles.Bottom0,
			PickerMonthList = NUI.Styles.ItemsStart & pickerListStyles,
			PickerYearList = NUI.Styles.ItemsCenter & pickerListStyles,
			PickerHighlight = NUI.Styles.H8 & HeroStyles.BgColor.Default._200 & NUI.Styles.Absolute & HeroStyles.Rounded.Medium & NUI.Styles.PointerEventsNone,
			PickerItem = NUI.Styles.WFull & NUI.Styles.Flex & HeroStyles.ForegroundTextColor & NUI.Styles.ItemsCenter & NUI.Styles.H8 & HeroStyles.TextSize.Large,

			HelperWrapper = NUI.Styles.PX4 & NUI.Styles.PB2 & NUI.Styles.Flex & NUI.Styles.JustifyStart & NUI.Styles.FlexWrap & NUI.Styles.ItemsCenter,

			ErrorMessage = HeroStyles.TextSize.Small & HeroStyles.TextColor.Danger & NUI.Styles.BreakWord & NUI.Styles.MaxWFull,
		};

		if (state.IsHeaderExpanded)
		{
			styles.Grid &= NUI.Styles.Opacity0 & NUI.Styles.PointerEventsNone;
		}
		else
		{
			styles.PickerWrapper &= NUI.Styles.Opacity0 & NUI.Styles.PointerEventsNone;
		}

		return styles;
	}

	/// <summary>
	/// Layers the cell style in this order: base button, cursor, dimmed text for unavailable or
	/// disabled days, color and selection style for in-month days with no negative flag, then
	/// dimmed text for days from adjacent months.
	/// </summary>
	Style GetCellStyles(bool isSelected, bool isOtherMonth, CellProperties? cellProps, Styles styles)
	{
		Style getColorStyle()
		{
			// With the default color a selected day swaps foreground and background colors; other
			// days only change on hover.
			if (Color == Color.Default)
			{
				if (!isSelected) return HeroStyles.HoverForegroundBgColor._200 & HeroStyles.HoverForegroundTextColor._600;
				return HeroStyles.ForegroundBgColor & HeroStyles.BackgroundTextColor;
			}

			if (isSelected) return HeroStyles.BgColor[Color] & HeroStyles.TextColor[Color].Foreground;

			// Colors not listed here throw. Default never reaches this switch because it returns
			// above.
			return Color switch
			{
				Color.Primary or Color.Danger => HeroStyles.HoverBgColor[Color]._50 & HeroStyles.HoverTextColor[Color]._400,
				Color.Secondary or Color.Success or Color.Attention => HeroStyles.HoverBgColor[Color]._100 & HeroStyles.HoverTextColor[Color]._600,
				_ => throw new System.Runtime.CompilerServices.SwitchExpressionException(Color),
			};
		}

		// A null result from GetCellProperties, or no callback at all, counts as fully available.
		cellProps ??= CellProperties.FullyAvailable;

		Style? cellStyle = styles.CellButton;

		if (isOtherMonth || cellProps.HasNegativeProp) cellStyle &= NUI.Styles.CursorDefault;
		else cellStyle &= NUI.Styles.CursorPointer;

		if (cellProps.IsUnavailable || cellProps.IsDisabled) cellStyle &= HeroStyles.TextColor.Default._300;

		if (cellProps.IsUnavailable) cellStyle &= null;

		if (cellProps.IsDisabled) cellStyle &= null;

		// A selected day from an adjacent month, or one with a negative flag, gets no selection
		// highlight.
		if (!isOtherMonth && !cellProps.HasNegativeProp) cellStyle &= getColorStyle();

		if (isOtherMonth)
		{
			cellStyle &= HeroStyles.TextColor.Default._300;
		}

		return cellStyle;
	}

	protected override VNode GetNode()
	{
		return new ComponentNode<State>(state =>
		{
			var styles = GetStyles(state) & CustomStyles;
			// The current culture decides which weekday starts each row and also formats the
			// header title.
			var firstDayOfWeek = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
			return DOM.Div
			(
				styles.Base & this.WrapperStyle,

				TopContent,

				DOM.Div
				(
					styles.Content,

					DOM.Div
					(
						styles.HeaderWrapper,
						state.IsHeaderExpanded ? null : RenderButton(null, () => state.ChangeMonth(-1)).AndWrapperStyle(styles.PrevButton).WithStartContent(DOM.Icon(Icons.ChevronLeft)),
						RenderButton(state.CurrentMonth.ToString("MMMM yyyy"), () => { state.IsHeaderExpanded = !state.IsHeaderExpanded; })
							.AndWrapperStyle(styles.Header).AndTextStyle(styles.Title)
							.WithEndContent(DOM.Icon(state.IsHeaderExpanded ? Icons.ChevronUp : Icons.ChevronDown)),
						state.IsHeaderExpanded ? null : RenderButton(null, () => state.ChangeMonth(1)).AndWrapperStyle(styles.NextButton).WithStartContent(DOM.Icon(Icons.ChevronRight))
					),

					DOM.Div
					(
						styles.GridWrapper,
						RenderGrid(state.CurrentMonth, firstDayOfWeek, styles),
						RenderPicker(state, styles)
					)
				),

				BottomContent
			);
		}, null);
	}

	/// <summary>
	/// Small light button with a full radius, used for the previous, next and title buttons.
	/// Passing null text makes it icon-only.
	/// </summary>
	ButtonAtom RenderButton(string? text, Action onClick)
	{
		return DOM.Button(text, onClick, Color.Default, Size3.Small, ButtonVariant.Light, null, false).WithRadius(Radius.Full);
	}

	/// <summary>
	/// Draws whole rows from the one containing the 1st until a row reaches past the month's last
	/// day, so the first and last rows may hold days of adjacent months.
	/// </summary>
	VNode? RenderGrid(DateOnly month, DayOfWeek firstDayOfWeek, Styles styles)
	{
		var firstDay = new DateOnly(month.Year, month.Month, 1);
		if (firstDay == default) return null;

		var daysInMonth = DateTime.DaysInMonth(month.Year, month.Month);
		// firstDayIndex is the number of days placed before the 1st in its row, and daysInWeek is
		// the row length.
		var (firstDayIndex, daysInWeek) = Tools.GetDayIndexInWeek(firstDay.DayOfWeek, firstDayOfWeek);
		var firstWeekDays = daysInWeek - firstDayIndex;
		// For example, in a 31-day month whose 1st has index 3 in a 7-day week, the first row
		// holds 4 of its days and ceil(27 / 7) = 4 more rows follow, so weekCount is 5.
		var weekCount = (int)Math.Ceiling((float)(daysInMonth - firstWeekDays) / daysInWeek) + 1;

		// The first row starts firstDayIndex days before the 1st, which lands in the previous
		// month when that index is above zero.
		var currentDay = firstDay.AddDays(-firstDayIndex);

		var rows = new VNode[weekCount];
		var i = 0;
		// The month is checked only after a full row, so the loop stops at the same count
		// weekCount computes. In the example above, row 4 ends on day 25 and row 5 runs into the
		// next month.
		do
		{
			var cells = new VNode[daysInWeek];
			for (int x = 0; x < daysInWeek; x++)
			{
				// Copy for the click handler. The closure would otherwise see currentDay after the
				// loop has moved it on, and every cell would report the same later date.
				var capturedDay = currentDay;

				// Every cell gets the selection handler, adjacent-month days included; the
				// availability flags only change its style.
				cells[x] = DOM.Div(styles.Cell, DOM.Div(GetCellStyles(SelectedDate == currentDay, currentDay.Month != month.Month, GetCellProperties?.Invoke(currentDay), styles)
				, () => OnDateSelection?.Invoke(capturedDay), DOM.Text(currentDay.Day.ToString(), NUI.Styles.LeadingNone)));

				currentDay = currentDay.AddDays(1);
			}

			rows[i++] = DOM.Div(styles.GridBodyRow, cells);
		} while (currentDay.Month == month.Month);

		return DOM.Div(styles.Grid, DOM.Div(styles.GridBody, rows));
	}

	VNode? RenderPicker(State state, Styles styles)
	{
		// Month names come from the current culture. MonthNames holds 13 entries, so Take(12)
		// keeps the twelve months, and idx + 1 turns the zero-based index into a month number.
		return DOM.Div
		(
			styles.PickerWrapper,

			DOM.Div(styles.PickerHighlight),
			DOM.Div
			(
				styles.PickerMonthList,
				System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthNames.Take(12).Select((m, idx) => DOM.Text(m, styles.PickerItem, () => state.SetMonth(idx + 1)))
			)
			.WithCustomStyle("scrollbar-width: none;"),
			DOM.Div
			(
				styles.PickerYearList,
				PickerYears.Select(y => DOM.Text(y.ToString(), styles.PickerItem, () => state.SetYear(y)))
			)
			.WithCustomStyle("scrollbar-width: none;")
		);
	}
}
