/*
 * A segmented date/time input in which each year, month, day, hour, minute, second and AM/PM
 * segment is a separately focusable editable node. Before each render, State reorders the segments
 * and sets their separators from the current culture's short date and long time patterns. It
 * reloads segment values only when the bound Date changes. Focusing a segment loads its value into
 * a digit buffer, keys edit that buffer, and leaving the segment commits it to the part. When
 * focus leaves the whole segment row, the parts are reassembled into a LocalDateTime and passed to
 * SetDate.
 */
using ALBELOR.UI.React;
using System;
using static ALBELOR.NUI.Atoms.HeroStyles;
using static ALBELOR.NUI.Styles;
using ALBELOR.Sys;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using ALBELOR.NUI.Components;
using System.Runtime.InteropServices;
using ALBELOR.Res.IconsFA;

namespace ALBELOR.NUI.Atoms
{
	public class DateInput: BaseInput
	{
		public LocalDateTime Date { get; set; }
		public Action<LocalDateTime>? SetDate { get; set; }
		public DateMode Mode { get; set; }
		public bool ZeroPadValues { get; set; }
		public bool ZeroPadYearValue { get; set; }
		public bool ExpandTwoDigitYears { get; set; }
		public bool ExpandYearWhenZero { get; set; }
		public bool SetDateAfterYearInput { get; set; }
		public bool ShowCalendarPicker { get; set; }
		public bool ShowDayOfWeek { get; set; }
		public bool ShowCalendarWeek { get; set; }
		public bool ShowSeconds { get; set; }
		static InternationalString CalendarWeek = "W".T("KW");
		/// <summary>
		/// Only the seconds segment can be hidden by a flag. It stays in Parts and keeps its value,
		/// but rendering and focus navigation skip it.
		/// </summary>
		private bool HidePart(InputPart partType) => partType == InputPart.Second && !ShowSeconds;

		/// <summary>
		/// Builds the key handler for one segment. Tab moves back or forward depending on Shift,
		/// and Return moves forward. Top-row and numpad digits are both accepted. The UI is
		/// refreshed after every key, including keys that matched nothing.
		/// </summary>
		private Action<KeyInfo> OnKeyGenerator(PartState part, State state)
		{
			return keyInfo =>
			{
				var key = keyInfo.Key;
				// Modifier flags are read before the mask below strips them, because Keys packs
				// modifiers into the high bits and the key code into the low bits.
				bool shift = key.HasFlag(Keys.Shift);
				bool ctrl = key.HasFlag(Keys.Control);
				bool alt = key.HasFlag(Keys.Alt);
				key &= Keys.KeyCode;
				if (key == Keys.Left || shift && key == Keys.Tab)
				{
					state.FocusNextPart(part, -1);
				}
				if (key == Keys.Right || !shift && key == Keys.Tab || key == Keys.Return)
				{
					state.FocusNextPart(part, +1);
				}
				if (key == Keys.Up)
				{
					state.ChangeValue(part, +1);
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
				// -1 means the key was not a digit.
				int newDigit = -1;
				if (key >= Keys.D0 && key <= Keys.D9)
				{
					newDigit = (int)key - (int)Keys.D0;
				}
				else if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
				{
					newDigit = (int)key - (int)Keys.NumPad0;
				}
				if (newDigit != -1)
				{
					state.AddDigit(part, newDigit);
				}
				UIContext.Refresh();
			};
		}

		/// <summary>
		/// PageUp/PageDown step sizes. The hour step depends on the mode: 2 when MaxValue is 12
		/// (12-hour), otherwise 4.
		/// </summary>
		static int GetPageOffset(PartState part)
		{
			return part.PartType switch
			{
				InputPart.Year => 10,
				InputPart.Month => 2,
				InputPart.Day => 7,
				InputPart.Hour => part.MaxValue == 12 ? 2 : 4,
				InputPart.Minute => 5,
				InputPart.Second => 5,
				_ => 1
			};
		}

		enum InputPart
		{
			Year,
			Month,
			Day,
			Hour,
			Minute,
			Second,
			Period
		}

		/// <summary>
		/// Holds the digits typed into the focused segment. Stack enumeration starts at the top, so
		/// the most recently typed digit counts as the ones place.
		/// </summary>
		class InputBuffer
		{
			public readonly Stack<int> Digits = new();
			public InputPart PartType;
			/// <summary>
			/// True while the buffer still holds the loaded value, so the first typed digit
			/// replaces it instead of appending to it.
			/// </summary>
			public bool ClearOnInput;

			public InputBuffer(InputPart partType, int value)
			{
				PartType = partType;
				ClearOnInput = true;
				bool foundStart = false;
				// Pushes the thousands digit down to the ones digit and skips leading zeros. For
				// example, 2024 pushes 2, 0, 2, 4 with 4 on top, and 0 pushes nothing, so GetValue
				// returns 0.
				for (int i = 3; i >= 0; i--)
				{
					var (digit, rest) = Math.DivRem(value, (int)Math.Pow(10, i));
					value = rest;
					if (foundStart || digit > 0)
					{
						Digits.Push(digit);
						foundStart = true;
					}
				}
			}

			public int GetValue()
			{
				// For example, a stack of 4, 2, 0, 2 read from the top gives 4 + 20 + 0 + 2000 =
				// 2024.
				int value = 0;
				int offset = 1;
				foreach (int digit in this.Digits)
				{
					value += digit * offset;
					offset *= 10;
				}
				return value;
			}
		}

		/// <summary>
		/// One segment's current value, allowed range, digit width, visibility and leading
		/// separator. State reorders these instances in place rather than recreating them.
		/// </summary>
		[DebuggerDisplay("{PartType} = {Value}")]
		class PartState
		{
			public PartState(InputPart type, int value, int minValue, int maxValue, int maxDigitCount, bool isVisible, string? separatorInFront)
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
			public string? SeparatorInFront { get; set; }
		}

		private static readonly JSFunc OnKeyFilter = new JSFunc(@"function(keyCode, down){
    return true;

    //if (keyCode == 40 || keyCode == 38)
    //    return true;
    //return false;
}");

		/// <summary>
		/// An empty date is represented by the default LocalDateTime.
		/// </summary>
		protected override bool HasValue => this.Date != default;
		protected override bool HasPlaceholder => true;
		protected override void ClearContent() => this.SetDate!.Invoke(default);

		/// <summary>
		/// Per-component state kept by ComponentNode across renders. It holds the segment order,
		/// the single active buffer and whether the calendar popup is open.
		/// </summary>
		class State
		{
			DateInput Input = default!;
			/// <summary>
			/// Initial order and ranges, which PreRenderUpdate rearranges per culture. For Period,
			/// value 1 means AM and 2 means PM. Its MaxValue of 1 marks 24-hour mode.
			/// </summary>
			public PartState[] Parts { get; } = new[]
			{
				new PartState(InputPart.Year, 0, 0, 9999, 4, true, null),
				new PartState(InputPart.Month, 0, 0, 12, 2, true, "-"),
				new PartState(InputPart.Day, 0, 0, 31, 2, true, "-"),
				new PartState(InputPart.Hour, 0, 0, 23, 2, true, ","),
				new PartState(InputPart.Minute, 0, 0, 59, 2, true, ":"),
				new PartState(InputPart.Second, 0, 0, 59, 2, true, ":"),
				new PartState(InputPart.Period, 0, 1, 2, 1, false, " ")
			};

			/// <summary>
			/// Compared by reference with the current DateTimeFormatInfo to detect a culture
			/// change.
			/// </summary>
			public System.Globalization.DateTimeFormatInfo? CachedLocalizationInfo = null;
			/// <summary>
			/// The last Date copied into the parts. Parts are reloaded only when Date differs from
			/// this, so uncommitted edits survive rerenders.
			/// </summary>
			LocalDateTime InitializedWith;

			public bool ShowCalendar;

			public void PreRenderUpdate(DateInput input)
			{
				this.Input = input;
				var localizationInfo = DateTimeFormatInfo.CurrentInfo;
				bool newFormatInfo = this.CachedLocalizationInfo != localizationInfo;
				if (newFormatInfo)
				{
					this.CachedLocalizationInfo = localizationInfo;
					// Each part is taken from this list at most once. Whatever is left at the end
					// is appended hidden, so result always ends up holding all seven parts.
					var unusedParts = this.Parts.ToList();
					var result = new List<PartState>(unusedParts.Count);
					var dateSeparator = localizationInfo.DateSeparator;
					var timeSeparator = localizationInfo.TimeSeparator;
					// The pattern is split on the separator, and the first part letter of each piece
					// decides the part. A piece without one (empty, or only literal text) is skipped.
					var patternParts = localizationInfo.ShortDatePattern.Split(dateSeparator);
					var patternPartsTime = localizationInfo.LongTimePattern.Split(timeSeparator);
					bool isAmPm = false;
					bool isFirstPart = true;

					if (this.Input.Mode.HasFlag(DateMode.Date))
						foreach (var patternPart in patternParts)
							SetupPart(patternPart, null, dateSeparator, ref isFirstPart, ref isAmPm, result, unusedParts);

					isFirstPart = true;
					// The first time segment is preceded by a comma when date segments come before
					// it, and by nothing otherwise.
					string? firstSeparator = result.Count == 0 ? null : ",";
					if (this.Input.Mode.HasFlag(DateMode.Time))
						foreach (var patternPart in patternPartsTime)
							SetupPart(patternPart, firstSeparator, timeSeparator, ref isFirstPart, ref isAmPm, result, unusedParts);

					// Period always follows the time segments. It is visible, with range 1–2, only
					// if some hour pattern used 'h'.
					var period = unusedParts.First(p => p.PartType == InputPart.Period);
					unusedParts.Remove(period);
					result.Add(period);
					period.MaxValue = isAmPm ? 2 : 1;
					period.IsVisible = isAmPm;

					foreach (var part in unusedParts)
					{
						result.Add(part);
						part.IsVisible = false;
					}

					// Overwrites the array in place with the new order. The lengths match because
					// every part was moved into result.
					result.CopyTo(this.Parts);

					static void SetupPart(string patternPart, string? firstSeparator, string separator, ref bool isFirstPart, ref bool isAmPm, List<PartState> result, List<PartState> unusedParts)
					{
						// Matching is case-sensitive, so 'M' is month and 'm' is minute. For
						// example, "dd" gives Day and "yyyy" gives Year.
						char firstChar = patternPart.FirstOrDefault(c => "yMdHhms".Contains(c));
						if (firstChar == default) return;
						var type = firstChar switch
						{
							'y' => InputPart.Year,
							'M' => InputPart.Month,
							'd' => InputPart.Day,
							'H' or 'h' => InputPart.Hour,
							'm' => InputPart.Minute,
							's' => InputPart.Second,
							_ => throw new ArgumentException($"{firstChar} is unknown date/time format")
						};
						// First throws if the pattern names the same part twice, because the part
						// was already removed.
						var part = unusedParts.First(p => p.PartType == type);
						unusedParts.Remove(part);
						result.Add(part);
						part.IsVisible = true;
						part.SeparatorInFront = isFirstPart ? firstSeparator : separator;
						if (type == InputPart.Hour)
						{
							// isAmPm is shared by ref across pieces. Once 'h' is seen it stays
							// true, giving an hour range of 1–12 instead of 0–23.
							if (firstChar == 'h') isAmPm = true;
							part.MaxValue = isAmPm ? 12 : 23;
							part.MinValue = isAmPm ? 1 : 0;
						}
						isFirstPart = false;
					}
				}
				if (newFormatInfo || this.InitializedWith != this.Input.Date)
				{
					this.InitializedWith = this.Input.Date;
					// An empty date leaves year, month and day at 0, while the time parts take the
					// default time's values.
					bool isEmpty = this.InitializedWith == default;
					foreach (var part in this.Parts)
						part.Value = (part.PartType switch
						{
							InputPart.Year => isEmpty ? 0 : this.InitializedWith.Date.Year,
							InputPart.Month => isEmpty ? 0 : this.InitializedWith.Date.Month,
							InputPart.Day => isEmpty ? 0 : this.InitializedWith.Date.Day,
							InputPart.Hour => this.InitializedWith.Time.Hour,
							InputPart.Minute => this.InitializedWith.Time.Minute,
							InputPart.Second => this.InitializedWith.Time.Second,
							InputPart.Period => 1
						});
					var hourPart = this.GetPart(InputPart.Hour);
					var periodPart = this.GetPart(InputPart.Period);
					// Converts 24-hour to 12-hour: 0 becomes 12 AM, 12 stays 12 PM, and 15 becomes 3
					// PM.
					if (hourPart.MaxValue == 12)
					{
						// Period was reset to 1 (AM) just above, so only the PM case needs
						// setting.
						if (hourPart.Value >= 12)
							periodPart.Value = 2;
						if (hourPart.Value == 0)
							hourPart.Value = 12;
						if (hourPart.Value > 12)
						{
							hourPart.Value -= 12;
						}
					}
				}
			}

			public PartState GetPart(InputPart partType) => Parts.First(p => p.PartType == partType);

			/// <summary>
			/// Steps by offset, passing over the seconds segment when it is hidden. Movement stops
			/// silently at either end of Parts or at an invisible part, and hidden parts sit at the
			/// end of the array.
			/// </summary>
			public void FocusNextPart(PartState part, int offset)
			{
				var index = Array.IndexOf(this.Parts, part) + offset;
				if (index >= 0 && index < Parts.Length)
				{
					var nextPart = this.Parts[index];
					if (nextPart.IsVisible)
					{
						if (this.Input.HidePart(nextPart.PartType))
							FocusNextPart(nextPart, offset);
						else
							UIContext.SetFocusTo(nextPart);
					}
				}
			}

			InputBuffer? Buffer;
			/// <summary>
			/// Shows the buffer's contents while this part is being edited, otherwise the stored
			/// value. Without zero padding, buffered digits keep their typed width, so typing 0
			/// then 5 shows "05".
			/// </summary>
			public string GetValue(PartState part)
			{
				var buffer = this.Buffer;
				string? format = null;
				if (this.Input.ZeroPadValues)
					if (part.PartType != InputPart.Year || this.Input.ZeroPadYearValue)
						format = new string('0', part.MaxDigitCount);

				int value;
				if (buffer?.PartType == part.PartType)
				{
					value = buffer.GetValue();
					format ??= new string('0', buffer.Digits.Count);
				}
				else
					value = part.Value;

				if (part.PartType == InputPart.Period)
					return value == 1 ? "AM" : "PM";
				else
					return value.ToString(format);
			}

			/// <summary>
			/// Wraps around the range. For example, Minute 3 minus 5 gives -2, which becomes 59,
			/// and Month 12 plus 1 becomes 0. It does nothing without a loaded buffer. The fresh
			/// buffer has ClearOnInput set, so the next digit starts over.
			/// </summary>
			public void ChangeValue(PartState part, int offset)
			{
				if (this.Buffer is not { } buffer) return;
				int value = buffer.GetValue() + offset;
				if (value < part.MinValue) value = part.MaxValue;
				else if (value > part.MaxValue) value = part.MinValue;
				this.Buffer = new InputBuffer(part.PartType, value);
			}

			/// <summary>
			/// Advances once the width is full or no further digit could fit. For month (max 12):
			/// typing 1 leaves 10 ≤ 12, so it waits. Typing 3 would make 13 &gt; 12, so the buffer
			/// restarts at 3, and since 30 &gt; 12 it commits and moves on.
			/// </summary>
			public void AddDigit(PartState part, int digit)
			{
				if (this.Buffer is not { } buffer) return;
				if (buffer.ClearOnInput)
				{
					buffer.Digits.Clear();
					buffer.ClearOnInput = false;
				}
				if (buffer.GetValue() * 10 + digit > part.MaxValue)
					buffer.Digits.Clear();
				buffer.Digits.Push(digit);
				if (buffer.Digits.Count >= part.MaxDigitCount || buffer.GetValue() * 10 > part.MaxValue)
				{
					CommitBuffer();
					FocusNextPart(part, +1);
				}
			}

			/// <summary>
			/// Removes the last typed digit, or moves focus back when nothing is left. Clearing
			/// ClearOnInput makes later digits append to what remains.
			/// </summary>
			public void DeleteDigit(PartState part)
			{
				if (this.Buffer is not { } buffer || !buffer.Digits.TryPop(out _))
				{
					FocusNextPart(part, -1);
					return;
				}
				buffer.ClearOnInput = false;
			}

			/// <summary>
			/// Called on focus. It keeps an existing buffer of the same part type, so typed digits
			/// are not reloaded from the part.
			/// </summary>
			public bool LoadBuffer(PartState part)
			{
				if (this.Buffer?.PartType == part.PartType)
					return true;
				this.Buffer = new InputBuffer(part.PartType, part.Value);
				return true;
			}

			/// <summary>
			/// One- or two-digit years become the current century's year unless that is more than
			/// 10 years ahead, in which case the previous century is used. If the current year were
			/// 2031, 45 would become 2045, which exceeds 2041, so the result is 1945. Zero expands
			/// only with ExpandYearWhenZero. The buffer is always cleared.
			/// </summary>
			public bool CommitBuffer()
			{
				if (this.Buffer is { } buffer)
				{
					int value = buffer.GetValue();
					if (Input.ExpandTwoDigitYears && buffer.PartType == InputPart.Year && buffer.Digits.Count < 3 && value < 100)
					{
						if (Input.ExpandYearWhenZero || value != 0)
						{
							var currentYear = Time.Today.Year;
							var currentCentury = currentYear / 100 * 100;
							value = currentCentury + value;
							if (value > currentYear + 10)
								value -= 100;
						}
					}
					GetPart(buffer.PartType).Value = value;
					if (Input.SetDateAfterYearInput && buffer.PartType == InputPart.Year)
						Input.SetDate!(AssembleDateFromParts());
				}
				Buffer = null;
				return true;
			}

			/// <summary>
			/// Year, month and day of 0 (the empty state) are raised to 1. The day is clamped to
			/// the month length, so February 31 in a non-leap year becomes 28.
			/// </summary>
			public LocalDateTime AssembleDateFromParts()
			{
				int year = 1, month = 1, day = 1, hour = 0, minute = 0, second = 0;
				PartState? periodPart = null;
				foreach (var part in this.Parts)
				{
					switch (part.PartType)
					{
						case InputPart.Year:
							year = Math.Max(1, part.Value);
							break;
						case InputPart.Month:
							month = Math.Max(1, part.Value);
							break;
						case InputPart.Day:
							day = Math.Max(1, part.Value);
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
							periodPart = part;
							break;
					}
				}
				int monthDays = CultureInfo.CurrentCulture.Calendar.GetDaysInMonth(year, month);
				day = Math.Min(monthDays, day);
				// MaxValue 2 means 12-hour mode: 12 AM becomes 0, 12 PM stays 12, and 3 PM becomes
				// 15.
				if (periodPart!.MaxValue == 2)
				{
					if (hour == 12)
						hour = 0;
					if (periodPart.Value == 2)
						hour += 12;
				}
				return new LocalDateTime(new DateOnly(year, month, day), new TimeOnly(hour, minute, second));
			}
		}

		protected override UI.React.VNode GetNode()
		{
			// Runs PreRenderUpdate first, so the parts match the culture and Date before anything
			// reads them. The calendar button toggles the popup. A date picked in the calendar
			// keeps the current time of day.
			return new ComponentNode<State>(state =>
			{
				state.PreRenderUpdate(this);
				bool isDateMode = this.Mode.HasFlag(DateMode.Date);
				if (isDateMode && this.ShowCalendarPicker)
					this.EndContent = DOM.Button(null,
						() => state.ShowCalendar = !state.ShowCalendar)
						.WithSize(Size3.Small)
						.WithRadius(Radius.Full)
						.AndWrapperStyle(MEN2 & MBN1)
						.WithStartContent(DOM.Icon(Icons.CalendarDays, null));
				var input = InternalGetNode(style => this.RenderInput(state, isDateMode, style));
				var popper = !state.ShowCalendar ? null : DOM.Div(
					new Calendar(this.Date.Date, d => this.SetDate!(new LocalDateTime(d, this.Date.Time)))
				);
				return PopperComponent.Use(input, popper);
			});
		}

		private VNode RenderInput(State state, bool isDateMode, Style style)
		{
			bool useContentEditable = true;
			// Each segment loads its buffer on focus-in and commits it on focus-out. The node is
			// keyed by its PartState instance.
			VNode RenderPart(PartState part)
			{
				var node = useContentEditable ? DOM.Div(PX0p5 & OutlineNone & FocusBgColor.Default._300 & ForegroundTextColor._500 & CaretTransparent & RoundedMd, state.GetValue(part))
					.WithCustomAttributes("contenteditable=\"true\" inputmode=\"numeric\" ")
					: DOM.Input(state.GetValue(part), style: PX0p5 & OutlineNone & FocusBgColor.Default._300 & ForegroundTextColor._500 & CaretTransparent & RoundedMd & BgTransparent & FieldSizingContent)
					.WithCustomAttributes("inputmode=\"numeric\" ");
				return node
					.WithOnFocusIn(() => state.LoadBuffer(part))
					.WithOnFocusOut(() => state.CommitBuffer())
					.WithOnKeyFilter(OnKeyFilter)
					.WithOnKey(OnKeyGenerator(part, state))
					.WithKey(part);
			}

			// Taken from the current parts rather than Date, so the day-of-week and week number
			// follow committed edits before SetDate runs.
			DateOnly tempDate = state.AssembleDateFromParts().Date;
			var partNodes = state.Parts
				.Where(p => p.IsVisible && !this.HidePart(p.PartType))
				.Select(p => DOM.Fragment(
					p.SeparatorInFront == null ? null : DOM.Div(p.SeparatorInFront),
					RenderPart(p)
				));

			return DOM.Div(Flex & style,
				!isDateMode ? null : DOM.Fragment(
					!this.ShowCalendarWeek ? null : DOM.Text($"{CalendarWeek}{GetCalendarWeek()}"),
					!this.ShowDayOfWeek ? null : DOM.Text(tempDate.ToString("ddd"))
				),
				DOM.Div(Flex & HMin, partNodes)
					.WithOnFocusOut(() =>
					{
						// Leaving the whole segment row pushes the assembled date to the owner.
						this.SetDate!(state.AssembleDateFromParts());
						return false;
					})
			);

			// Uses the culture's week rule and first day of week. It returns 0 only if no format
			// info has been cached yet.
			int GetCalendarWeek()
			{
				if (state.CachedLocalizationInfo is not { } info)
					return 0;
				return CultureInfo.CurrentCulture.Calendar
					.GetWeekOfYear(tempDate.ToDateTime(TimeOnly.MinValue), info.CalendarWeekRule, info.FirstDayOfWeek);
			}
		}
	}
}
