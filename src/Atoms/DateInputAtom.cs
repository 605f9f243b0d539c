/*
 * A date and time input that shows each component (year, month, day, hour, minute, second, AM/PM)
 * as its own focusable numeric field. The fields are ordered and separated according to the
 * current culture's short date and long time patterns. A State object that lasts across renders
 * owns the parts and a single digit buffer. Focusing a part loads its value into the buffer, keys
 * edit the buffer, and leaving the part or filling it commits the buffer back to the part. Leaving
 * the whole group assembles the parts into a LocalDateTime for SetDate. PreRenderUpdate has to run
 * at the start of every render so the parts follow culture changes and the current Date.
 */
using static System.Math;
using static ALBELOR.UI.React.DOM;
using static ALBELOR.NUI.Styles;
using System.Diagnostics;
using System.Windows.Forms;
using ALBELOR.NUI.Components;
using ALBELOR.Sys;
using System.Globalization;
using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

[GenerateDomMethod]
public class DateInputAtom : BaseInputAtom
{
    /// <summary>
    /// The value that is shown. A default value counts as empty, which leaves the year, month and
    /// day parts at 0 and the time at 0:00:00.
    /// </summary>
    public LocalDateTime Date { get; set; }

    /// <summary>
    /// Called when focus leaves the group of parts, when a calendar day is picked, with default on
    /// clear, and after each year commit when SetDateAfterYearInput is set.
    /// </summary>
    public Action<LocalDateTime> SetDate { get; set; }

    /// <summary>
    /// The Date flag adds the date parts, the calendar button, the week number and the day of week.
    /// The Time flag adds the time parts.
    /// </summary>
    public DateMode Mode { get; set; }

    /// <summary>
    /// Pads each displayed value to its part's MaxDigitCount, so month 3 shows as "03". The year is
    /// padded only when ZeroPadYearValue is also set.
    /// </summary>
    public bool ZeroPadValues { get; set; }

    public bool ZeroPadYearValue { get; set; }

    /// <summary>
    /// On commit, a year typed with fewer than three digits and below 100 is moved into the current
    /// century. It goes to the previous century instead when that would put it more than ten years
    /// ahead.
    /// </summary>
    public bool ExpandTwoDigitYears { get; set; }

    /// <summary>
    /// Without this flag, a typed year of 0 is left as 0 instead of being expanded.
    /// </summary>
    public bool ExpandYearWhenZero { get; set; }

    public bool SetDateAfterYearInput { get; set; }

    public bool ShowCalendarPicker { get; set; }

    public bool ShowDayOfWeek { get; set; }

    public bool ShowCalendarWeek { get; set; }

    /// <summary>
    /// When false, HidePart drops the seconds part from rendering and from arrow and Tab
    /// navigation.
    /// </summary>
    public bool ShowSeconds { get; set; }

    /// <summary>
    /// The base gets the default color, medium size, no variant or label placement, and all four
    /// flags false.
    /// </summary>
    public DateInputAtom(string label, LocalDateTime date, Action<LocalDateTime> setDate, DateMode mode)
        : base(label, Color.Default, Size3.Medium, null, null, false, false, false, false)
    {
        Date = date;
        SetDate = setDate;
        Mode = mode;
    }

    /// <summary>
    /// Only seconds can be hidden here. This is separate from PartState.IsVisible, which follows
    /// the culture's pattern.
    /// </summary>
    private bool HidePart(InputPart partType)
    {
        if (partType == InputPart.Second && !ShowSeconds)
            return true;
        return false;
    }

    /// <summary>
    /// Builds the key handler for one part. All key actions go through the shared State and its
    /// single buffer.
    /// </summary>
    private Action<KeyInfo> OnKeyGenerator(PartState part, State state)
    {
        return keyInfo =>
        {
            var key = keyInfo.Key;
            var ctrlHold = key.HasFlag(Keys.Control);
            var altHold = key.HasFlag(Keys.Alt);
            var shiftHold = key.HasFlag(Keys.Shift);
            // The modifier flags are read before this mask, and the mask removes them so the
            // comparisons below see plain key codes.
            key &= Keys.KeyCode;

            // Left and Shift+Tab move back. Right, Tab and Enter move forward. Up and Down step by
            // 1, and the page keys step by GetPageOffset. ChangeValue wraps all of these steps.
            if (key == Keys.Left || (shiftHold && key == Keys.Tab))
            {
                state.FocusNextPart(part, -1);
            }
            if (key == Keys.Right || (!shiftHold && key == Keys.Tab) || key == Keys.Enter)
            {
                state.FocusNextPart(part, 1);
            }
            if (key == Keys.Up)
            {
                state.ChangeValue(part, 1);
            }
            if (key == Keys.Down)
            {
                state.ChangeValue(part, -1);
            }
            if (key == Keys.PageUp)
            {
                state.ChangeValue(part, GetPageOffset(part));
            }
            if (key == Keys.PageDown)
            {
                state.ChangeValue(part, -GetPageOffset(part));
            }
            if (key == Keys.Delete || key == Keys.Back)
            {
                state.DeleteDigit(part);
            }

            // Top-row digits and numpad digits both map to 0–9. Any other key keeps -1 and adds no
            // digit.
            var digit = -1;
            if (key >= Keys.D0 && key <= Keys.D9)
                digit = (key - Keys.D0);
            else if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                digit = (key - Keys.NumPad0);

            if (digit != -1)
            {
                state.AddDigit(part, digit);
            }

            // Refreshes after every key, including keys that changed nothing, so the parts
            // re-render from the buffer.
            UIContext.Refresh();
        };
    }

    /// <summary>
    /// Gives the step for PageUp and PageDown. The hour steps by 2 on a 12-hour clock (MaxValue 12)
    /// and by 4 on a 24-hour clock. Period uses the default of 1.
    /// </summary>
    private static int GetPageOffset(PartState part)
    {
        return part.PartType switch
        {
            InputPart.Year => 10,
            InputPart.Month => 2,
            InputPart.Day => 7,
            InputPart.Hour => (part.MaxValue == 12 ? 2 : 4),
            InputPart.Minute => 5,
            InputPart.Second => 5,
            _ => 1,
        };
    }

    /// <summary>
    /// The script filter returns true for every key code.
    /// </summary>
    private static readonly JSFunc OnKeyFilter = new(@"function(keyCode, down){
    return true;

    //if (keyCode == 40 || keyCode == 38)
    //    return true;
    //return false;
}");

    protected override bool HasValue => Date != default;

    protected override bool HasPlaceholder => true;

    /// <summary>
    /// Clears by sending default through SetDate. The next PreRenderUpdate then shows empty date
    /// parts and a zero time.
    /// </summary>
    protected override void ClearContent()
    {
        SetDate(default);
    }

    /// <summary>
    /// ComponentNode keeps the State across renders. The calendar button only toggles
    /// state.ShowCalendar, and EndContent is set only in date mode with ShowCalendarPicker.
    /// </summary>
    protected override VNode GetNode()
    {
        return new ComponentNode<State>(state =>
        {
            state.PreRenderUpdate(this);

            var isDateMode = Mode.HasFlag(DateMode.Date);

            if (isDateMode && ShowCalendarPicker)
            {
                EndContent = DOM.Button(null, () =>
                    {
                        state.ShowCalendar = !state.ShowCalendar;
                    })
                    .WithSize(Size3.Small)
                    .WithRadius(Radius.Full)
                    .AndWrapperStyle(MEN2 & MBN1)
                    .WithStartContent(DOM.Icon(Icons.CalendarDays));
            }

            // The popover holds a calendar only while ShowCalendar is set. A picked day replaces
            // the date part of Date and keeps Date.Time.
            var content = InternalGetNode(style => RenderInput(state, isDateMode, style));
            var dropdown = !state.ShowCalendar
                ? null
                : Div(
                    new CalendarAtom(Date.Date, d =>
                    {
                        SetDate(new LocalDateTime(d, Date.Time));
                    }));

            return PopperComponent.Use(content, dropdown, PopperComponent.Placement.Bottom);
        });

    }

    /// <summary>
    /// Holds the digits of the part being edited. The top of the stack is the least significant
    /// digit, so pushing a digit appends it as the new last digit.
    /// </summary>
    private class InputBuffer
    {
        public InputPart PartType;
        /// <summary>
        /// True after loading, so the first typed digit replaces the loaded value. DeleteDigit
        /// clears it so that later typing continues from the remaining digits.
        /// </summary>
        public bool ClearOnInput;
        public readonly Stack<int> Digits = new();

        public InputBuffer(InputPart partType, int value)
        {
            PartType = partType;
            ClearOnInput = true;

            // Leading zeros are skipped. A value of 7 pushes a single 7, and 0 leaves the stack
            // empty, which GetValue reads as 0.
            var foundStart = false;
            for (var i = 3; i >= 0; i--)
            {
                var (digit, remainder) = DivRem(value, (int)Pow(10, i));
                value = remainder;
                if (foundStart || digit > 0)
                {
                    Digits.Push(digit);
                    foundStart = true;
                }
            }
        }

        /// <summary>
        /// Walks from the top, least significant digit first. For 2024 the stack yields 4, 2, 0, 2,
        /// giving 4 + 20 + 0 + 2000 = 2024.
        /// </summary>
        public int GetValue()
        {
            var result = 0;
            var mul = 1;
            foreach (var digit in Digits)
            {
                result += digit * mul;
                mul *= 10;
            }
            return result;
        }
    }

    /// <summary>
    /// For Period, a value of 1 means AM and 2 means PM.
    /// </summary>
    private enum InputPart
    {
        Year,
        Month,
        Day,
        Hour,
        Minute,
        Second,
        Period,
    }

    /// <summary>
    /// Min and Max can be set because PreRenderUpdate switches the hour between 0–23 and 1–12 and
    /// the period maximum between 1 and 2. MaxDigitCount drives both zero padding and auto-commit.
    /// </summary>
    [DebuggerDisplay("{PartType} = {Value}")]
    private class PartState
    {
        public PartState(InputPart type, int value, int minValue, int maxValue, int maxDigitCount, bool isVisible,
            string separatorInFront)
        {
            PartType = type;
            Value = value;
            MinValue = minValue;
            MaxValue = maxValue;
            MaxDigitCount = maxDigitCount;
            IsVisible = isVisible;
            SeparatorInFront = separatorInFront;
        }

        public InputPart PartType { get; }
        public int Value { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int MaxDigitCount { get; }
        public bool IsVisible { get; set; }
        public string SeparatorInFront { get; set; }
    }

    private VNode RenderInput(State state, bool isDateMode, Style style)
    {
        var useContentEditable = true;

        VNode RenderPart(PartState part)
        {
            var node = !useContentEditable
                ? Input(state.GetValue(part), null,
                        PX0p5 & OutlineNone & HeroStyles.FocusBgColor.Default._300 & HeroStyles.ForegroundTextColor._500 & CaretTransparent & RoundedMd & BgTransparent & FieldSizingContent)
                    .WithCustomAttributes(@"inputmode=""numeric"" ")
                : Div(PX0p5 & OutlineNone & HeroStyles.FocusBgColor.Default._300 & HeroStyles.ForegroundTextColor._500 & CaretTransparent & RoundedMd,
                        state.GetValue(part))
                    .WithCustomAttributes(@"contenteditable=""true"" inputmode=""numeric"" ");

            // Focus-in loads this part into the buffer and focus-out commits it. The node is keyed
            // by the same PartState object that FocusNextPart passes to UIContext.SetFocusTo.
            return node
                .WithOnFocusIn(() => state.LoadBuffer(part))
                .WithOnFocusOut(() => state.CommitBuffer())
                .WithOnKeyFilter(OnKeyFilter)
                .WithOnKey(OnKeyGenerator(part, state))
                .WithKey(part);
        }

        // Parts render in the order of State.Parts, which PreRenderUpdate arranges by culture.
        // Each part that is visible and not hidden comes after its separator.
        var parts = state.Parts
            .Where(p => p.IsVisible && !HidePart(p.PartType))
            .Select(part => Fragment(
                part.SeparatorInFront == null ? null : Div(part.SeparatorInFront),
                RenderPart(part)));

        // Built from the part values rather than from Date, so the week number and day of week
        // follow committed edits before SetDate runs.
        var tempDate = state.AssembleDateFromParts().Date;

        // Returns 0 until PreRenderUpdate has cached the format info. After that it uses the
        // culture's week rule and first day of week.
        int GetCalendarWeek()
        {
            var formatInfo = state.CachedLocalizationInfo;
            if (formatInfo == null)
                return 0;

            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(tempDate.ToDateTime(default), formatInfo.CalendarWeekRule, formatInfo.FirstDayOfWeek);
        }

        return Div(Flex & style,
            isDateMode
                ? Fragment(
                    ShowCalendarWeek ? Text($"{CalendarWeek}{GetCalendarWeek()}") : null,
                    ShowDayOfWeek ? Text(tempDate.ToString("ddd")) : null)
                : null,
            Div(Flex & HMin, parts).WithOnFocusOut(() =>
            {
                // Leaving the parts commits the date they hold.
                var result = state.CommitBuffer();
                // CommitBuffer runs first so the assembled date includes the digits of the last
                // edited part.
                SetDate(state.AssembleDateFromParts());
                return result;
            }));
    }

    /// <summary>
    /// Label text placed before the calendar week number.
    /// </summary>
    private static InternationalString CalendarWeek = "W".T("KW");

    /// <summary>
    /// Keeps part order, part values and the edit buffer between renders. Input is reassigned on
    /// every PreRenderUpdate.
    /// </summary>
    private class State
    {
        private DateInputAtom Input;
        /// <summary>
        /// Compared by reference with DateTimeFormatInfo.CurrentInfo to detect a culture change.
        /// </summary>
        public DateTimeFormatInfo CachedLocalizationInfo;

        /// <summary>
        /// The Date last loaded into the parts. Values reload only when Date or the culture
        /// changes, so digits that are being edited survive re-renders.
        /// </summary>
        private LocalDateTime InitializedWith;

        /// <summary>
        /// Default order and limits. PreRenderUpdate reorders the same PartState instances in
        /// place.
        /// </summary>
        public PartState[] Parts { get; } =
        [
            new(InputPart.Year, 0, 0, 9999, 4, true, null),
            new(InputPart.Month, 0, 0, 12, 2, true, "-"),
            new(InputPart.Day, 0, 0, 31, 2, true, "-"),
            new(InputPart.Hour, 0, 0, 23, 2, true, ","),
            new(InputPart.Minute, 0, 0, 59, 2, true, ":"),
            new(InputPart.Second, 0, 0, 59, 2, true, ":"),
            new(InputPart.Period, 0, 1, 2, 1, false, " "),
        ];

        public bool ShowCalendar;

        public void PreRenderUpdate(DateInputAtom input)
        {
            Input = input;

            var currentFormatInfo = DateTimeFormatInfo.CurrentInfo;
            var languageChanged = !ReferenceEquals(CachedLocalizationInfo, currentFormatInfo);
            if (languageChanged)
            {
                CachedLocalizationInfo = currentFormatInfo;
                // Each part moves from unusedParts to result once, as the patterns name it.
                // Leftover parts are appended as invisible. Copying back into Parts keeps the same
                // objects that key the rendered nodes.
                var unusedParts = Parts.ToList();
                var result = new List<PartState>(unusedParts.Count);

                var dateSep = currentFormatInfo.DateSeparator;
                var timeSep = currentFormatInfo.TimeSeparator;

                // Each pattern segment between separators takes its part from its first y, M, d, H,
                // h, m or s; ParsePart skips a segment without one (empty, or only literal text).
                var dateParts = currentFormatInfo.ShortDatePattern.Split(dateSep);
                // Example: with pattern "dd.MM.yyyy" and separator ".", the order is Day (no
                // separator), Month ".", Year ".". Then "HH:mm:ss" gives Hour ",", Minute ":",
                // Second ":", and Period stays hidden with MaxValue 1.
                var timeParts = currentFormatInfo.LongTimePattern.Split(timeSep);

                var isAmPm = false;
                var isFirstPart = true;
                if (Input.Mode.HasFlag(DateMode.Date))
                    foreach (var patternPart in dateParts)
                        ParsePart(
                            patternPart,
                            null,
                            dateSep,
                            unusedParts,
                            result,
                            ref isFirstPart,
                            ref isAmPm);

                isFirstPart = true;
                // The time group starts with "," only when date parts came before it, so a
                // time-only input has no leading separator.
                var firstSeparator = result.Count == 0 ? null : ",";
                if (Input.Mode.HasFlag(DateMode.Time))
                    foreach (var patternPart in timeParts)
                        ParsePart(
                            patternPart,
                            firstSeparator,
                            timeSep,
                            unusedParts,
                            result,
                            ref isFirstPart,
                            ref isAmPm);

                // Period always follows the time parts. It is visible with MaxValue 2 only when an
                // 'h' hour pattern was seen.
                var period = unusedParts.First(p => p.PartType == InputPart.Period);
                unusedParts.Remove(period);
                result.Add(period);
                period.MaxValue = isAmPm ? 2 : 1;
                period.IsVisible = isAmPm;

                foreach (var unusedPart in unusedParts)
                {
                    result.Add(unusedPart);
                    unusedPart.IsVisible = false;
                }

                result.CopyTo(Parts);
            }

            // Date parts become 0 for an empty Date, while the time comes from Date.Time either
            // way. Period starts at 1 (AM).
            if (languageChanged || InitializedWith != Input.Date)
            {
                InitializedWith = Input.Date;
                var dateEmpty = InitializedWith == default;
                foreach (var part in Parts)
                {
                    part.Value = part.PartType switch
                    {
                        InputPart.Year => dateEmpty ? 0 : InitializedWith.Date.Year,
                        InputPart.Month => dateEmpty ? 0 : InitializedWith.Date.Month,
                        InputPart.Day => dateEmpty ? 0 : InitializedWith.Date.Day,
                        InputPart.Hour => InitializedWith.Time.Hour,
                        InputPart.Minute => InitializedWith.Time.Minute,
                        InputPart.Second => InitializedWith.Time.Second,
                        InputPart.Period => 1,
                    };
                }

                var hour = GetPart(InputPart.Hour);
                var period = GetPart(InputPart.Period);
                // Converts the stored 24-hour value for display: 0 becomes 12 AM, 12 becomes 12
                // PM, and 13 becomes 1 PM.
                if (hour.MaxValue == 12)
                {
                    if (hour.Value >= 12)
                        period.Value = 2;

                    if (hour.Value == 0)
                        hour.Value = 12;

                    if (hour.Value > 12)
                        hour.Value -= 12;
                }
            }
        }

        /// <summary>
        /// The segment's first character from "yMdHhms" picks the part. For example, "yyyy" maps to
        /// Year, and "" or "tt" is skipped. An 'h' sets isAmPm, which stays set for the rest of the
        /// parse.
        /// </summary>
        internal static void ParsePart(string patternPart,
            string firstSeparator,
            string separator,
            List<PartState> unusedParts,
            List<PartState> result,
            ref bool isFirstPart,
            ref bool isAmPm)
        {
            var partTypeChar = patternPart.FirstOrDefault(c => "yMdHhms".Contains(c));
            if (partTypeChar == default)
                return;
            var partType = partTypeChar switch
            {
                'y' => InputPart.Year,
                'M' => InputPart.Month,
                'd' => InputPart.Day,
                'H' or 'h' => InputPart.Hour,
                'm' => InputPart.Minute,
                's' => InputPart.Second,
                _ => throw new ArgumentException($"{partTypeChar} is unknown date/time format")
            };

            var part = unusedParts.First(p => p.PartType == partType);
            unusedParts.Remove(part);
            result.Add(part);

            part.IsVisible = true;
            // The first segment of a group takes firstSeparator, which is null for dates and ","
            // or null for times. Later segments take the pattern separator.
            part.SeparatorInFront = isFirstPart ? firstSeparator : separator;
            if (partType == InputPart.Hour)
            {
                if (partTypeChar == 'h')
                    isAmPm = true;

                part.MaxValue = isAmPm ? 12 : 23;
                part.MinValue = isAmPm ? 1 : 0;
            }
            isFirstPart = false;
        }

        /// <summary>
        /// Finds a part that represents a certain part of the date (ie. year, month, etc.)
        /// </summary>
        /// <param name="partType">Type of part to find</param>
        /// <returns>Part for the requested part type</returns>
        public PartState GetPart(InputPart partType)
        {
            return Parts.First(p => p.PartType == partType);
        }

        /// <summary>
        /// Stops at either end of Parts and at an invisible neighbour. A neighbour that HidePart
        /// hides is skipped by recursing in the same direction.
        /// </summary>
        public void FocusNextPart(PartState part, int offset)
        {
            var index = Array.IndexOf(Parts, part) + offset;
            if (index >= 0 && index < Parts.Length)
            {
                var newPart = Parts[index];
                if (newPart.IsVisible)
                {
                    if (Input.HidePart(newPart.PartType))
                        FocusNextPart(newPart, offset);
                    else
                        UIContext.SetFocusTo(newPart);
                }
            }
        }

        /// <summary>
        /// While a part is being edited, its buffer supplies the value and is padded to the number
        /// of digits typed, so a typed "02" stays "02". Other parts show their committed Value.
        /// </summary>
        public string GetValue(PartState part)
        {
            var buffer = Buffer;
            string format = null;
            if (Input.ZeroPadValues)
            {
                if (part.PartType != InputPart.Year || Input.ZeroPadYearValue)
                {
                    format = new string('0', part.MaxDigitCount);
                }
            }

            int value;
            if (buffer?.PartType == part.PartType)
            {
                value = buffer.GetValue();
                format ??= new string('0', buffer.Digits.Count);
            }
            else
            {
                value = part.Value;
            }

            if (part.PartType == InputPart.Period)
            {
                return (value != 1) ? "PM" : "AM";
            }

            return value.ToString(format);
        }

        /// <summary>
        /// Does nothing unless a buffer is loaded. It wraps at the limits: for a month, 12 + 1
        /// gives 0 (its MinValue), and for a minute, 58 + 5 gives 0. The result stays in a fresh
        /// buffer until commit.
        /// </summary>
        public void ChangeValue(PartState part, int offset)
        {
            if (Buffer == null)
                return;

            var val = Buffer.GetValue();

            val += offset;
            if (val < part.MinValue) val = part.MaxValue;
            else if (val > part.MaxValue) val = part.MinValue;

            Buffer = new InputBuffer(part.PartType, val);
        }

        /// <summary>
        /// For a month (max 12), typing 1 waits because 10 ≤ 12. Typing 3 next would make 13, so
        /// the buffer restarts with 3. Since 30 &gt; 12, it commits 3 and moves focus on. Typing 2
        /// first commits at once.
        /// </summary>
        public void AddDigit(PartState part, int digit)
        {
            if (Buffer == null)
                return;

            if (Buffer.ClearOnInput)
            {
                Buffer.Digits.Clear();
                Buffer.ClearOnInput = false;
            }

            if (Buffer.GetValue() * 10 + digit > part.MaxValue)
            {
                Buffer.Digits.Clear();
            }

            Buffer.Digits.Push(digit);
            if (Buffer.Digits.Count >= part.MaxDigitCount || Buffer.GetValue() * 10 > part.MaxValue)
            {
                CommitBuffer();
                FocusNextPart(part, 1);
            }
        }

        /// <summary>
        /// Removes the last typed digit. When nothing is left to remove, focus moves back a part
        /// instead.
        /// </summary>
        public void DeleteDigit(PartState part)
        {
            if (Buffer == null || !Buffer.Digits.TryPop(out _))
            {
                FocusNextPart(part, -1);
                return;
            }

            Buffer.ClearOnInput = false;
        }

        /// <summary>
        /// An existing buffer for the same part type is kept, so its pending digits are not reset.
        /// </summary>
        public bool LoadBuffer(PartState part)
        {
            if (Buffer?.PartType == part.PartType)
                return true;

            Buffer = new InputBuffer(part.PartType, part.Value);
            return true;
        }

        /// <summary>
        /// Example for a current year of 2025: 30 becomes 2030, and 40 becomes 2040, which is more
        /// than 2035, so it turns into 1940. A buffer of three or more digits is not expanded. It
        /// always clears the buffer and returns true.
        /// </summary>
        public bool CommitBuffer()
        {
            var buffer = Buffer;
            if (buffer != null)
            {
                var val = buffer.GetValue();
                if (Input.ExpandTwoDigitYears && buffer.PartType == InputPart.Year)
                {
                    if (buffer.Digits.Count < 3 && val < 100)
                    {
                        if (Input.ExpandYearWhenZero || val != 0)
                        {
                            var currentYear = Time.Today.Year;
                            var centuryStart = currentYear / 100 * 100;
                            val += centuryStart;
                            if (val > (currentYear + 10))
                                val -= 100;
                        }
                    }
                }

                var part = GetPart(buffer.PartType);
                part.Value = val;

                if (Input.SetDateAfterYearInput && buffer.PartType == InputPart.Year)
                    Input.SetDate(AssembleDateFromParts());
            }

            Buffer = null;
            return true;
        }

        /// <summary>
        /// Zero year, month or day becomes 1. The day is then limited to the month's length, so 31
        /// in February 2023 becomes 28.
        /// </summary>
        public LocalDateTime AssembleDateFromParts()
        {
            var year = 1;
            var month = 1;
            var day = 1;

            var hour = 0;
            var minute = 0;
            var second = 0;

            PartState period = null;

            foreach (var part in Parts)
            {
                switch (part.PartType)
                {
                    case InputPart.Year:
                        year = Max(1, part.Value);
                        break;

                    case InputPart.Month:
                        month = Max(1, part.Value);
                        break;

                    case InputPart.Day:
                        day = Max(1, part.Value);
                        break;

                    case InputPart.Hour:
                        hour = part.Value;
                        break;

                    case InputPart.Minute:
                        minute = part.Value;
                        break;

                    case InputPart.Second:
                        second = part.Value;
                        break;

                    case InputPart.Period:
                        period = part;
                        break;
                }
            }

            day = Min(CultureInfo.CurrentCulture.Calendar.GetDaysInMonth(year, month), day);

            // In 12-hour mode, 12 AM becomes 0, 12 PM becomes 12, and 3 PM becomes 15.
            if (period.MaxValue == 2)
            {
                if (hour == 12)
                    hour = 0;

                if (period.Value == 2)
                    hour += 12;
            }

            return new LocalDateTime(new DateOnly(year, month, day), new TimeOnly(hour, minute, second));
        }
        /// <summary>
        /// Only one part is edited at a time. Null means no part has a loaded buffer.
        /// </summary>
        private InputBuffer Buffer { get; set; }
    }
}
