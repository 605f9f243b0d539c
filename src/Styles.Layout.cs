/*
 * Defines the layout part of the utility stylesheet: fixed rule sets that pair a style with its
 * CSS declaration (display, flex, overflow, white-space, scroll snap and so on), plus static
 * helpers that build a rule from a style and a value. Each set is an expression-bodied property,
 * so its array is built again on every read. The value helpers decode encoded text such as "N2p5",
 * "1of3" or "25pc" into CSS strings, and return null when the text has the wrong shape, so callers
 * can try one format after another. Side codes are expanded into physical or logical property
 * names before declarations are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALBELOR.NUI;
using ALBELOR.CSS;
using System.Text.RegularExpressions;
using static ALBELOR.CSS.DOM;
using System.Globalization;
using ALBELOR.Res.IconsFA;
using Cursed = ALBELOR.UI.React.Cursed;
using F = ALBELOR.Res.IconsFA.Duotone.Regular.FontAwesome;
using dj = ALBELOR.UI.Res.DesignJS.ThemeV1;

namespace ALBELOR.NUI;

public partial class Styles
{
	/// <summary>
	/// Each entry maps one style to a single declaration. Hidden maps to display none, and the
	/// Grow, Shrink and their 0 variants set flex-grow or flex-shrink to 1 or 0.
	/// </summary>
	private Rule[] DefDisplay => RuleSet(
		Def(Block, Display("block")),
		Def(InlineBlock, Display("inline-block")),
		Def(Inline, Display("inline")),
		Def(FlowRoot, Display("flow-root")),
		Def(Flex, Display("flex")),
		Def(InlineFlex, Display("inline-flex")),
		Def(Grid, Display("grid")),
		Def(InlineGrid, Display("inline-grid")),
		Def(Contents, Display("contents")),
		Def(Table, Display("table")),
		Def(InlineTable, Display("inline-table")),
		Def(TableCaption, Display("table-caption")),
		Def(TableCell, Display("table-cell")),
		Def(TableColumn, Display("table-column")),
		Def(TableColumnGroup, Display("table-column-group")),
		Def(TableFooterGroup, Display("table-footer-group")),
		Def(TableHeaderGroup, Display("table-header-group")),
		Def(TableRowGroup, Display("table-row-group")),
		Def(TableRow, Display("table-row")),
		Def(ListItem, Display("list-item")),
		Def(Hidden, Display("none")),
		Def(FlexRow, FlexDirection("row")),
		Def(FlexRowReverse, FlexDirection("row-reverse")),
		Def(FlexCol, FlexDirection("column")),
		Def(FlexColReverse, FlexDirection("column-reverse")),
		Def(FlexNowrap, FlexWrap("nowrap")),
		Def(FlexWrap, FlexWrap("wrap")),
		Def(FlexWrapReverse, FlexWrap("wrap-reverse")),
		Def(Grow, FlexGrow("1")),
		Def(Grow0, FlexGrow("0")),
		Def(Shrink, FlexShrink("1")),
		Def(Shrink0, FlexShrink("0"))
		);

	private Rule[] DefBox => RuleSet(
		Def(BoxBorder, BoxSizing("border-box")),
		Def(BoxContent, BoxSizing("content-box"))
		);

	/// <summary>
	/// The Border styles set border-style on the element itself. The Divide styles pass the same
	/// values through GetDivideRule, so the two groups stay in step value for value.
	/// </summary>
	private Rule[] DefBorder => RuleSet(
		Def(BorderSolid, BorderStyle("solid")),
		Def(BorderDashed, BorderStyle("dashed")),
		Def(BorderDotted, BorderStyle("dotted")),
		Def(BorderDouble, BorderStyle("double")),
		Def(BorderHidden, BorderStyle("hidden")),
		Def(BorderNone, BorderStyle("none")),
		GetDivideRule(DivideSolid, BorderStyle("solid")),
		GetDivideRule(DivideDashed, BorderStyle("dashed")),
		GetDivideRule(DivideDotted, BorderStyle("dotted")),
		GetDivideRule(DivideDouble, BorderStyle("double")),
		GetDivideRule(DivideHidden, BorderStyle("hidden")),
		GetDivideRule(DivideNone, BorderStyle("none"))
		);

	/// <summary>
	/// An empty or null type writes both column-gap and row-gap, "X" writes only column-gap and "Y"
	/// writes only row-gap. Any other type matches no arm, so the switch expression throws at
	/// runtime.
	/// </summary>
	private static Rule GetGapDef(ALBELOR.UI.React.Style style, string type, string val) =>
		Def(style, type switch
		{
			"" or null =>	[ColumnGap(val), RowGap(val)],
			"X" =>		[ColumnGap(val)],
			"Y" =>		[RowGap(val)],
		});


	private Rule[] DefOverflow => RuleSet(
		Def(OverflowAuto, Overflow("auto")),
		Def(OverflowHidden, Overflow("hidden")),
		Def(OverflowClip, Overflow("clip")),
		Def(OverflowVisible, Overflow("visible")),
		Def(OverflowScroll, Overflow("scroll")),
		Def(OverflowXAuto, OverflowX("auto")),
		Def(OverflowXHidden, OverflowX("hidden")),
		Def(OverflowXClip, OverflowX("clip")),
		Def(OverflowXVisible, OverflowX("visible")),
		Def(OverflowXScroll, OverflowX("scroll")),
		Def(OverflowYAuto, OverflowY("auto")),
		Def(OverflowYHidden, OverflowY("hidden")),
		Def(OverflowYClip, OverflowY("clip")),
		Def(OverflowYVisible, OverflowY("visible")),
		Def(OverflowYScroll, OverflowY("scroll"))
		);

	/// <summary>
	/// The X and Y variants write the overscroll-behavior-x or -y longhand, so the other axis keeps
	/// whatever value it already has.
	/// </summary>
	private Rule[] DefOverscroll => RuleSet(
		Def(OverscrollAuto, new Declaration("overscroll-behavior", "auto")),
		Def(OverscrollContain, new Declaration("overscroll-behavior", "contain")),
		Def(OverscrollNone, new Declaration("overscroll-behavior", "none")),
		Def(OverscrollYAuto, new Declaration("overscroll-behavior-y", "auto")),
		Def(OverscrollYContain, new Declaration("overscroll-behavior-y", "contain")),
		Def(OverscrollYNone, new Declaration("overscroll-behavior-y", "none")),
		Def(OverscrollXAuto, new Declaration("overscroll-behavior-x", "auto")),
		Def(OverscrollXContain, new Declaration("overscroll-behavior-x", "contain")),
		Def(OverscrollXNone, new Declaration("overscroll-behavior-x", "none"))
		);

	//very hacky, but sigils use a different translate var depending on the usage. This trick basically implies that when all three 
	//sigils are combined, the x rule will take effect. https://developer.mozilla.org/en-US/docs/Web/CSS/translate
	private Rule[] DefTranslate => RuleSet(
		Def("@property --tw-translate-x", TranslateVariableDeclaration),
		Def("@property --tw-translate-y", TranslateVariableDeclaration),
		Def(TranslateSelector, new Declaration("translate", TranslateValue)),
		Def(TranslateXSelector, new Declaration("translate", TranslateValue)),
		Def(TranslateYSelector, new Declaration("translate", TranslateValue))
		);

	/// <summary>
	/// Truncate is built from three other styles rather than from declarations. Those are the
	/// overflow, text-overflow and white-space styles that the sibling sets define.
	/// </summary>
	private Rule[] DefTextOverflow => RuleSet(
		Def(Truncate, OverflowHidden, TextEllipsis, WhitespaceNowrap),
		Def(TextEllipsis, TextOverflow("ellipsis")),
		Def(TextClip, TextOverflow("clip"))
		);

	private Rule[] DefWhitespace => RuleSet(
		Def(WhitespaceNormal, WhiteSpace("normal")),
		Def(WhitespaceNowrap, WhiteSpace("nowrap")),
		Def(WhitespacePre, WhiteSpace("pre")),
		Def(WhitespacePreLine, WhiteSpace("pre-line")),
		Def(WhitespacePreWrap, WhiteSpace("pre-wrap")),
		Def(WhitespaceBreakSpaces, WhiteSpace("break-spaces"))
		);

	/// <summary>
	/// BreakKeep maps to keep-all. BreakWord writes break-word as a word-break value, not as
	/// overflow-wrap.
	/// </summary>
	private Rule[] DefWordBreak => RuleSet(
		Def(BreakNormal, WordBreak("normal")),
		Def(BreakAll, WordBreak("break-all")),
		Def(BreakKeep, WordBreak("keep-all")),
		Def(BreakWord, WordBreak("break-word")),
		Def(BreakAutoPhrase, WordBreak("auto-phrase"))
		);

	private Rule[] DefHyphens => RuleSet(
		Def(HyphensNone, Hyphens("none")),
		Def(HyphensManual, Hyphens("manual")),
		Def(HyphensAuto, Hyphens("auto"))
		);


	private static Rule GetCursorDef(ALBELOR.UI.React.Style style, string val)
	{
		// Each token from Tokenize is lowercased, and the tokens are joined with hyphens to form
		// the cursor keyword. A single token passes through lowercased.
		string cssName = string.Join('-',
			Tokenize(val).Select(s => s.Value.ToLower())
		);
		return Def(style, new Declaration("cursor", cssName));
	}

	private Rule[] DefFieldSizing => RuleSet(
		Def(FieldSizingFixed, new Declaration("field-sizing", "fixed")),
		Def(FieldSizingContent, new Declaration("field-sizing", "content"))
		);

	private Rule[] DefPointerEvents => RuleSet(
		Def(PointerEventsAuto, PointerEvents("auto")),
		Def(PointerEventsNone, PointerEvents("none"))
		);

	/// <summary>
	/// The bare Resize style means both axes. ResizeX and ResizeY map to horizontal and vertical.
	/// </summary>
	private Rule[] DefResize => RuleSet(
		Def(ResizeNone, Resize("none")),
		Def(Resize, Resize("both")),
		Def(ResizeX, Resize("horizontal")),
		Def(ResizeY, Resize("vertical"))
		);

	private Rule[] DefScroll => RuleSet(
		Def(ScrollAuto, ScrollBehavior("auto")),
		Def(ScrollSmooth, ScrollBehavior("smooth"))
		);

	private Rule[] DefScrollbar => RuleSet(
		Def(ScrollbarAuto, new Declaration("scrollbar-width", "auto")),
		Def(ScrollbarThin, new Declaration("scrollbar-width", "thin")),
		Def(ScrollbarNone, new Declaration("scrollbar-width", "none"))
		);

	/// <summary>
	/// The Both variant reserves gutter space on both edges through the two-word value "stable
	/// both-edges".
	/// </summary>
	private Rule[] DefScrollbarGutter => RuleSet(
		Def(ScrollbarGutterAuto, ScrollbarGutter("auto")),
		Def(ScrollbarGutterStable, ScrollbarGutter("stable")),
		Def(ScrollbarGutterBoth, ScrollbarGutter("stable both-edges"))
		);

	/// <summary>
	/// The Snap prefix covers three properties: scroll-snap-align (Start, End, Center, AlignNone),
	/// scroll-snap-stop (Normal, Always) and scroll-snap-type. SnapNone clears the type and
	/// SnapAlignNone clears the alignment.
	/// </summary>
	private Rule[] ScrollSnapRules => RuleSet(
		Def(SnapStart, ScrollSnapAlign("start")),
		Def(SnapEnd, ScrollSnapAlign("end")),
		Def(SnapCenter, ScrollSnapAlign("center")),
		Def(SnapAlignNone, ScrollSnapAlign("none")),
		Def(SnapNormal, ScrollSnapStop("normal")),
		Def(SnapAlways, ScrollSnapStop("always")),
		Def(SnapNone, ScrollSnapType("none")),
		Def(SnapXMandatory, ScrollSnapType("x mandatory")),
		Def(SnapYMandatory, ScrollSnapType("y mandatory")),
		Def(SnapBothMandatory, ScrollSnapType("both mandatory")),
		Def(SnapXProximity, ScrollSnapType("x proximity")),
		Def(SnapYProximity, ScrollSnapType("y proximity")),
		Def(SnapBothProximity, ScrollSnapType("both proximity"))
		);

	private static Rule GetSpaceDef(ALBELOR.UI.React.Style style, string type, string val)
	{
		// The sibling combinator matches every non-hidden child that follows another non-hidden
		// child. The first visible child gets no margin, so the space appears only between items.
		string selector = $".{style} > :not([hidden]) ~ :not([hidden])";

		// "X" adds a left margin and "Y" adds a top margin. Matching is case-sensitive, so "x"
		// throws like any other unknown type.
		IRulePart rule = type switch
		{
			"X" => MarginLeft(val),
			"Y" => MarginTop(val),
			_ => throw new Exception("unknown space def"),
		};

		return Def(selector, rule);
	}

	/// <summary>
	/// A rule wich will make stuff scroll vertically
	/// </summary>
	public static Rule ScrollableVertical => Def(OverflowX("hidden"), OverflowY("auto"), Def("&", OverflowY("overlay")));
	/// <summary>
	/// A rule wich will make stuff scroll horizontally
	/// </summary>
	public static Rule ScrollableHorizontal => Def(OverflowY("hidden"), OverflowX("auto"), Def("&", OverflowX("overlay")));
	/// <inheritdoc cref="Cursed.Scrollable"/>
	public static Rule Scrollable => Def(Overflow("auto"), Def("&", Overflow("overlay")));

	/// <summary>
	/// Unknown names, including null and the empty string, fall to the default of 0.25rem. "Full"
	/// uses 9999px so that any box ends up fully rounded.
	/// </summary>
	private static string RoundSize(string s) => s switch
	{
		"None" => "0px",
		"Sm" => "0.125rem",
		"Md" => "0.375rem",
		"Lg" => "0.5rem",
		"Xl" => "0.75rem",
		"2xl" => "1rem",
		"3xl" => "1.5rem",
		"4xl" => "2rem",
		"Full" => "9999px",
		_ => "0.25rem",
	};



	/// <summary>
	/// OfType&lt;Rule&gt; drops the null results from GetFieldRule, so only fields that
	/// produce a rule are kept.
	/// </summary>
	private Rule[] DefineFieldRules => AllStyleFields
		.Select(GetFieldRule)
		.OfType<Rule>()
		.ToArray();


	/// <summary>
	/// The side is lowercased first, so "X" and "x" behave alike. For example, "x" yields key-left
	/// then key-right, and "y" yields key-top then key-bottom. A null side yields the bare key. An
	/// unrecognised side such as "q" yields nothing.
	/// </summary>
	private static IEnumerable<string> GetSideKeys(string key, string? side)
	{
		side = side?.ToLower();

		if (side is "l" or "x")
			yield return key + "-left";
		if (side is "t" or "y")
			yield return key + "-top";
		if (side is "r" or "x")
			yield return key + "-right";
		if (side is "b" or "y")
			yield return key + "-bottom";
		if (side is null)
			yield return key;
		if (side is "s")
			yield return key + "-inline-start";
		if (side is "e")
			yield return key + "-inline-end";
		if (side is "bs")
			yield return key + "-block-start";
		if (side is "be")
			yield return key + "-block-end";
	}

	/// <summary>
	/// Every property name from GetSideKeys gets the same value. An unrecognised side therefore
	/// produces a rule with no declarations rather than failing.
	/// </summary>
	private static Rule GetSideDef(ALBELOR.UI.React.Style style, string key, string? side, string val) =>
		Def(style, GetSideKeys(key, side).Select(k => new Declaration(k, val)).ToArray());

	/// <summary>
	/// The pattern is anchored at both ends. It captures an optional N, the numerator digits and
	/// the denominator digits around the literal "of".
	/// </summary>
	[GeneratedRegex(@"^(N?)(\d+)of(\d+)$")]
	private static partial Regex FractionValueRegex();
	private static string? GetFractionVal(string? text)
	{
		if (text is null)
			return null;

		Match maybeMatch = FractionValueRegex().Match(text);
		if (!maybeMatch.Success)
			return null;

		// Digit runs too long for an int make int.Parse throw, because the regex limits only the
		// characters and not their length.
		int numer = int.Parse(maybeMatch.Groups[2].Value);
		int denom = int.Parse(maybeMatch.Groups[3].Value);

		// Casting to float before dividing avoids integer division. For example, "N1of3" gives
		// 33.33333 at five decimals and then "-33.33333%", and "1of2" gives "50%".
		string strVal = ((float)numer / denom * 100).ToString("0.#####", CultureInfo.InvariantCulture);
		string neg = maybeMatch.Groups[1].Value == "N" ? "-" : "";

		return $"{neg}{strVal}%";
	}

	[GeneratedRegex(@"^(N?)(\d+)pc$")]
	private static partial Regex PercentValueRegex();
	private static string? GetPercentVal(string? text)
	{
		if (text is null)
			return null;

		Match maybeMatch = PercentValueRegex().Match(text);
		if (!maybeMatch.Success)
			return null;

		// The digits are copied as written, so "N25pc" gives "-25%" and "05pc" keeps its leading
		// zero as "05%".
		string val = maybeMatch.Groups[2].Value;
		string neg = maybeMatch.Groups[1].Value == "N" ? "-" : "";

		return $"{neg}{val}%";
	}

	private static string? GetNumberVal(string? text)
	{
		if (!TryGetNumber(text, out var val))
			return null;

		// The format keeps at most five fraction digits and drops trailing zeros, so "1p5" gives
		// "1.5" and "N3" gives "-3".
		return val.ToString("0.#####", CultureInfo.InvariantCulture);
	}

	private string? GetRemNumberVal(string? text)
	{
		if (!TryGetNumber(text, out decimal val))
			return null;

		// A zero value returns a unitless "0" without touching the theme spacing, so "0" and "0p0"
		// both give "0".
		if (val == 0)
			return "0";

		// The decoded number scales the theme spacing, and the result carries that spacing's unit.
		// For example, "2" gives twice the spacing value followed by its unit name.
		var length = val * theme.Spacing;

		return length.Value.ToString("0.#####", CultureInfo.InvariantCulture) + length.UnitName;
	}

	/// <summary>
	/// Parses encoded numbers: an optional leading 'N' negates, and one 'p' marks the start of a
	/// decimal fraction: "2p5" gives 2.5, "1p25" gives 1.25, and "N3" gives -3. More than one 'p'
	/// fails. An empty part (as in "p5" or "2p") fails because decimal.TryParse rejects empty
	/// input.
	/// </summary>
	private static bool TryGetNumber(string? text, out decimal result)
	{
		result = 0;
		if (string.IsNullOrEmpty(text))
			return false;

		ReadOnlySpan<char> rest = text.AsSpan();
		bool isNegative = false;
		// A lone "N" leaves an empty span. Its single empty part then fails decimal.TryParse, so
		// the whole call returns false.
		if (rest[0] == 'N')
		{
			isNegative = true;
			rest = rest[1..];
		}

		int partIndex = 0;
		foreach (var part in rest.Split('p'))
		{
			// A third part means a second 'p', as in "1p2p3", and that input is rejected.
			if (partIndex > 1)
				return false;

			// NumberStyles.None accepts digits only, so signs, spaces, dots and thousands
			// separators in any part all fail the parse.
			if (!decimal.TryParse(rest[part], NumberStyles.None, CultureInfo.InvariantCulture, out decimal partValue))
				return false;

			// The digits after 'p' are the decimal fraction, so "1p25" gives 1.25.
			if (partIndex == 1)
				partValue = partValue / (decimal)Math.Pow(10, rest[part].Length);

			// Leading zeros in the fraction count toward its length. For example, "1p05" divides 5
			// by 10^2, giving 1 + 0.05 = 1.05.
			result += partValue;
			partIndex++;
		}

		// The sign is applied once, after both parts are summed, so "N2p5" becomes -(2 + 0.5) =
		// -2.5.
		if (isNegative)
			result *= -1;

		return true;
	}
}
