/*
 * Collects the UI building helpers used inside ALBELOR.NUI in one static class. Plain node and CSS
 * rule calls go straight to the React and CSS DOM classes. Form fields pass through BaseInput,
 * which puts an input node, an optional icon and an optional label inside a relatively positioned
 * div. Date, time and local date-time fields share GenericSpecializedInput, which clamps values
 * with GetBetween both when rendering and when the user edits. The other methods build icon nodes
 * or create component atoms by passing every argument to the atom constructor in the same order.
 */
using System;
using System.Collections.Generic;
using ALBELOR.NUI.Atoms;
using ALBELOR.NUI.Components;
using ALBELOR.Sys;
using ALBELOR.Res.IconsFA;
using ALBELOR.UI.Common;
using ALBELOR.UI.React;
using Color = ALBELOR.NUI.Atoms.Color;

namespace ALBELOR.NUI;

using ALBELOR.UI.Utils;

public static class DOM {
    // Forwards to the node factories and rule builders, for code inside ALBELOR.NUI where DOM names this class.
    public static VNode Div(params VNode?[] children) => ALBELOR.UI.React.DOM.Div(children);
    public static VNode Div(Style? style, params VNode?[] children) => ALBELOR.UI.React.DOM.Div(style, children);
    public static VNode Div(Style? style, IEnumerable<VNode?>? children) => ALBELOR.UI.React.DOM.Div(style, children);
    public static VNode Div(Style? style, Action? onClick, params VNode?[] children) => ALBELOR.UI.React.DOM.Div(style, onClick, children);
    public static VNode Div(Style? style, string? text) => ALBELOR.UI.React.DOM.Div(style, text);
    public static VNode Row(Style? style, params VNode?[] children) => ALBELOR.UI.React.DOM.Row(style, children);
    public static VNode Col(Style? style, params VNode?[] children) => ALBELOR.UI.React.DOM.Col(style, children);
    public static VNode Text(string? text, Style? style = null) => ALBELOR.UI.React.DOM.Text(text, style);
    public static VNode Text(string? text, Style? style, Action? onClick) => ALBELOR.UI.React.DOM.Text(text, style, onClick);
    public static VNode Input(string? value, Action<string>? onChange, Style? style) => ALBELOR.UI.React.DOM.Input(value, onChange, style);
    public static VNode Fragment(params VNode?[] children) => ALBELOR.UI.React.DOM.Fragment(children);
    public static VNode Fragment(IEnumerable<VNode?>? children) => ALBELOR.UI.React.DOM.Fragment(children);
    public static void RegisterStyles<T>() => Styles.RegisterStyles<T>();
    public static CSS.Rule[] RuleSet(params CSS.Rule?[] rules) => CSS.DOM.RuleSet(rules);
    public static CSS.Rule Def(Style style, params CSS.IRulePart?[] parts) => CSS.DOM.Def(style, parts);
    public static CSS.Rule Def(params CSS.IRulePart?[] parts) => CSS.DOM.Def(parts);
    public static CSS.Rule ChildDef(Style style, params CSS.IRulePart?[] parts) => CSS.DOM.ChildDef(style, parts);
    public static CSS.Rule AndDef(string selector, params CSS.IRulePart?[] parts) => CSS.DOM.AndDef(selector, parts);
    public static CSS.Rule AndDef(string[] selectors, params CSS.IRulePart?[] parts) => CSS.DOM.AndDef(selectors, parts);
    public static CSS.Rule AndDef(Style style, params CSS.IRulePart?[] parts) => CSS.DOM.AndDef(style, parts);
    public static CSS.Declaration Content(string value) => CSS.DOM.Content(value);
    public static CSS.Declaration MarginTop(string value) => CSS.DOM.MarginTop(value);

    /// <summary>
    /// Builds the shared wrapper for every field in this class. The input always gets a
    /// single-space placeholder and the text style, plus the error style when hasValueError is
    /// true. The icon style is added only when an icon is given, and it uses null otherwise. The
    /// label node is created only for a non-null label, so the wrapper may hold just the icon and
    /// the input.
    /// </summary>
    private static VNode BaseInput(string label, VNode input, Style style, VNode icon, bool hasValueError)
        => ALBELOR.UI.React.DOM.Div(Styles.Relative & style & (icon!=null ? Styles.InputFieldWithIcon : null),
            icon, input.WithPlaceholder(" ").AndStyle(Styles.InputFieldText & (hasValueError ? Styles.InputErroneous : null)), label != null ? ALBELOR.UI.React.DOM.Label(label, Styles.InputFieldLabel) : null);

    /// <summary>
    /// Creates a plain text field with no clamping or parsing. The setter receives the raw string.
    /// </summary>
    public static VNode InputField(string label, string text, Action<string> setter, Style style = null, VNode icon = null, bool hasValueError = false)
        => BaseInput(label, ALBELOR.UI.React.DOM.Input(text, setter), style, icon, hasValueError);

    /// <summary>
    /// Clamps value into the range [min, max], and a null bound means that side is not limited. For
    /// example, value 15 with min 0 and max 10 returns 10. Value -3 with only min 0 returns 0. When
    /// both bounds are given and min is greater than max, it throws before any clamping, even when
    /// value lies between them.
    /// </summary>
    private static T GetBetween<T>(T value, T? min, T? max) where T : struct, IComparable {
        if (min!=null && max!=null) {
            if (min.Value.CompareTo(max.Value)>0) throw new ArgumentException("min can not be greater than max");
        }
        if (min!=null && value.CompareTo(min.Value)<0) value = min.Value;
        if (max!=null && value.CompareTo(max.Value)>0) value = max.Value;
        return value;
    }
        

    /// <summary>
    /// The typed field core. The value is clamped before it is formatted for display, so an
    /// out-of-range value passed in shows as the nearest bound. User edits are clamped too. An
    /// empty string becomes default(T) and is then clamped, so clearing a field that has min set
    /// reports min and not default. Any exception thrown by parse on bad text propagates out of the
    /// setter.
    /// </summary>
    private static VNode GenericSpecializedInput<T>(string label, T val, Action<T> setter, Func<string, T> parse,
        string type, Func<T, string> format, Style style, bool hasValueError, T? min, T? max, Action<VNode> modifyInputNode = null) where T : struct, IComparable {
        var node = new VNode(VNodeType.Input) { Text = format(GetBetween(val, min, max)), Setter = s => setter(GetBetween(string.IsNullOrEmpty(s) ? default : parse(s), min, max)), CustomAttributes = $"type=\"{type}\""};
        // The min and max attributes use the same formatter as the displayed value, so the input
        // type string receives bounds in the same text form as its value.
        if (min!=null) node.CustomAttributes += $" min=\"{format(min.Value)}\"";
        if (max!=null) node.CustomAttributes += $" max=\"{format(max.Value)}\"";
        // Runs after the type, min and max attributes are set and before the node is wrapped. It
        // can therefore change the text or append more attributes.
        modifyInputNode?.Invoke(node);
        return BaseInput(label, node, style, null, hasValueError);
    }


    /// <summary>
    /// Dates are shown as yyyy-MM-dd in the invariant culture. The hook parses the formatted text
    /// back, and when the clamped date equals default(DateOnly) it clears Text so the field shows
    /// empty. If min is above the default date, clamping means the field is never blank.
    /// </summary>
    public static VNode DateInput(string label, DateOnly val, Action<DateOnly> setter, Style style = null, bool hasValueError = false, DateOnly? min = null, DateOnly? max = null)
        => GenericSpecializedInput(label, val, setter, s => DateOnly.Parse(s, System.Globalization.CultureInfo.InvariantCulture), "date", d=>d.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), style, hasValueError, min, max, node => { if (DateOnly.Parse(node.Text, System.Globalization.CultureInfo.InvariantCulture)==default) node.Text = null; });
            
    /// <summary>
    /// With showSeconds, the time is formatted as HH:mm:ss and a step='1' attribute is added.
    /// Otherwise the invariant culture's default TimeOnly format is used and no hook runs. Parsing
    /// always uses the invariant culture, in both cases.
    /// </summary>
    public static VNode TimeInput(string label, TimeOnly val, Action<TimeOnly> setter, Style style = null, bool hasValueError = false, TimeOnly? min = null, TimeOnly? max = null, bool showSeconds = false)
        => GenericSpecializedInput(label, val, setter, s => TimeOnly.Parse(s, System.Globalization.CultureInfo.InvariantCulture), "time", time => showSeconds ? time.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) : time.ToString("", System.Globalization.CultureInfo.InvariantCulture), style, hasValueError, min, max, showSeconds ? node => node.CustomAttributes += " step='1'" : null);
            
    /// <summary>
    /// The value is formatted as yyyy-MM-ddTHH:mm with escaped colons, so the colons are literal
    /// and the pattern has no seconds field. Incoming text is parsed as an invariant DateTime and
    /// then converted with LocalDateTime.FromDateTime.
    /// </summary>
    public static VNode LocalDateTimeInput(string label, LocalDateTime val, Action<LocalDateTime> setter, Style style = null, bool hasValueError = false, LocalDateTime? min = null, LocalDateTime? max = null)
        => GenericSpecializedInput(label, val, setter, s => LocalDateTime.FromDateTime(DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture)), "datetime-local", d=>d.ToString(@"yyyy-MM-ddTHH\:mm", System.Globalization.CultureInfo.InvariantCulture), style, hasValueError, min, max);
            
            
    /// <summary>
    /// Produces an svg element whose only child is the raw markup returned by icon.GetUse(). The
    /// icon size style comes first, so the caller's style is combined after it.
    /// </summary>
    public static VNode Icon(SVGIcon icon, Style style = null)
        => new VNode(VNodeType.Element) {
            Style = Icons.IconSize & style,
            Children = [ALBELOR.UI.React.DOM.RawCode(icon.GetUse())]
        }.WithCustomTag("svg");

    /// <summary>
    /// This overload and the next both route to ClickableIconInternal. One body then handles both
    /// the Action handler and the Func&lt;CommandAction&gt; handler.
    /// </summary>
    public static VNode ClickableIcon(VNode icon, Action onClick, Style style = null, bool isDisabled = false)
        => ClickableIconInternal(icon, onClick, style, isDisabled);
        
    public static VNode ClickableIcon(VNode icon, Func<CommandAction> onClick, Style style = null, bool isDisabled = false)
        => ClickableIconInternal(icon, onClick, style, isDisabled);

    /// <summary>
    /// The handler is taken as object and stored unchanged in OnClick. When disabled, OnClick is
    /// null and the gray text style replaces the pointer and hover styles. The caller's style is
    /// always combined last.
    /// </summary>
    private static VNode ClickableIconInternal(VNode icon, object onClick, Style style = null, bool isDisabled = false)
        => new VNode(VNodeType.Div) {
            Children = [icon],
            Style = Styles.InlineFlex & Styles.SelfCenter &
                    Styles.P2 & Styles.Rounded &
                    (isDisabled ? Styles.TextGray400 : Styles.CursorPointer & Styles.BgHoverGray300) & style,
            OnClick = isDisabled ? null : onClick
        };

    /// <summary>
    /// Creates an AlertAtom and passes every argument in the same order to the constructor, with
    /// nothing checked or changed here. The same applies to the atom factories below.
    /// </summary>
    public static AlertAtom Alert(string text, string description = null, Color color = Color.Default,
        VNode children = null, VNode icon = null, AlertVariant? variant = null, Radius? radius = null,
        VNode startContent = null, VNode endContent = null, bool isInvisible = false, bool isDismissible = false,
        Action onDismiss = null,
        bool? hideIcon = null, bool? hideIconWrapper = null)
            => new AlertAtom(text, description, color, children, icon, variant, radius, startContent, endContent,
                isInvisible, isDismissible, onDismiss, hideIcon, hideIconWrapper);

    public static BadgeAtom Badge(VNode children, string text, Color color = Color.Default,
        Size3 size = Size3.Medium, BadgeVariant? variant = null, BadgeChildShape childShape = BadgeChildShape.Rectangle,
        CornerPlacement? placement = null, BadgeShape shape = BadgeShape.Regular, bool showOutline = true,
        bool isInvisible = false)
        => new BadgeAtom(children, text, color, size, variant,
            childShape, placement, shape, showOutline, isInvisible);

    /// <summary>
    /// This overload takes a plain Action. The next takes a Func&lt;CommandAction&gt;, and the
    /// handler's type picks which ButtonAtom constructor is used.
    /// </summary>
    public static ButtonAtom Button(string text, Action onClick, Color color = Color.Default,
        Size3 size = Size3.Medium, ButtonVariant? variant = null, Radius? radius = null, bool isDisabled = false)
        => new ButtonAtom(text, onClick, color, size, variant, radius, isDisabled);
        
    public static ButtonAtom Button(string text, Func<CommandAction> onClick, Color color = Color.Default,
        Size3 size = Size3.Medium, ButtonVariant? variant = null, Radius? radius = null, bool isDisabled = false)
        => new ButtonAtom(text, onClick, color, size, variant, radius, isDisabled);

    public static ButtonGroupAtom ButtonGroup(IEnumerable<TemplatedButtonRenderer> children, Color color = Color.Default,
        Size3 size = Size3.Medium, ButtonVariant? variant = null, Radius? radius = null, bool isDisabled = false)
            => new ButtonGroupAtom(children, color, size, variant, radius, isDisabled);

    public static CalendarAtom Calendar(DateOnly selectedDate, Action<DateOnly> onDateSelection,
        Func<DateOnly, CalendarAtom.CellProperties> getCellProperties = null, Color color = Color.Default)
        => new CalendarAtom(selectedDate, onDateSelection, getCellProperties, color);

    public static CheckboxAtom Checkbox(string label, bool isChecked, Action<bool> setState, Color color = Color.Default, Size3 size = Size3.Medium, bool isDisabled = false, bool hasError = false, bool isIndeterminate = false)
        => new CheckboxAtom(label, isChecked, setState, color, size, isDisabled, hasError, isIndeterminate);

    public static ChipAtom Chip(string text, Color color = Color.Default, Size3 size = Size3.Medium,
        ChipVariant? variant = null, Radius? radius = null, bool isDisabled = false, Action close = null)
        => new ChipAtom(text, color, size, variant, radius, isDisabled, close);

    /// <summary>
    /// Despite the name, this overload has no link to the DateOnly DateInput above. It is chosen
    /// when the date is a LocalDateTime with a DateMode, and it returns a DateInputAtom rather than
    /// a clamped VNode field.
    /// </summary>
    public static DateInputAtom DateInput(string label, LocalDateTime date, Action<LocalDateTime> setDate, DateMode mode)
        => new DateInputAtom(label, date, setDate, mode);
        
    public static DividerAtom Divider(Orientation orientation = Orientation.Horizontal)
        => new DividerAtom(orientation);
        
    public static DropdownAtom Dropdown(PopoverOpeningNodeRenderer getOpeningNode, DropdownContentRenderer getMenu)
        => new DropdownAtom(getOpeningNode, getMenu);

    public static InputAtom Input(string label, string value, Action<string> setValue, string placeholder = null,
        Color color = Color.Default, Size3 size = Size3.Medium, InputVariant? variant = null,
        InputLabelPlacement? labelPlacement = null, bool isReadonly = false, bool isDisabled = false, bool isRequired = false, bool hasError = false)
        => new InputAtom(label, value, setValue, placeholder, color,
            size, variant, labelPlacement, isReadonly, isDisabled, isRequired, hasError);

    public static MenuAtom Menu(IEnumerable<IMenuChild> children, Color color = Color.Default,
        MenuVariant? variant = null)
        => new MenuAtom(children, color, variant);

    public static MenuCustomItemAtom MenuCustomItem(VNode content)
        => new MenuCustomItemAtom(content);

    /// <summary>
    /// Like Button, MenuItem has overloads for an Action handler and for a
    /// Func&lt;CommandAction&gt; handler. Both pass the same arguments, in the same order, to
    /// MenuItemAtom.
    /// </summary>
    public static MenuItemAtom MenuItem(string text, Action onClick, string descriptionText = null,
        bool isSelectable = false, bool isSelected = false, Color? color = null, bool isDisabled = false,
        CustomSelectedIconRenderer selectedIcon = null, bool hideSelectedIcon = false, bool showDivider = false)
        => new MenuItemAtom(text, onClick, descriptionText, isSelectable, isSelected, color, isDisabled,
            selectedIcon, hideSelectedIcon, showDivider);
            
    public static MenuItemAtom MenuItem(string text, Func<CommandAction> onClick, string descriptionText = null,
        bool isSelectable = false, bool isSelected = false, Color? color = null, bool isDisabled = false,
        CustomSelectedIconRenderer selectedIcon = null, bool hideSelectedIcon = false, bool showDivider = false)
        => new MenuItemAtom(text, onClick, descriptionText, isSelectable, isSelected, color, isDisabled,
            selectedIcon, hideSelectedIcon, showDivider);

    public static MenuSectionAtom MenuSection(string label, IEnumerable<IMenuChild> children, Color? color = null,
        bool showDivider = false)
        => new MenuSectionAtom(label, children, color, showDivider);

    /// <summary>
    /// The optional parameters stay null unless given, except scrollBehavior, isDismissible,
    /// hideCloseButton and blockScroll, which have concrete defaults. All are passed to ModalAtom
    /// in order.
    /// </summary>
    public static ModalAtom Modal(ModalOpeningNodeRenderer getOpeningNode, ModalSize? size = null,
        ModalPlacement? placement = null, Intensity? radius = null, Backdrop? backdrop = null,
        Intensity? shadow = null, ScrollBehavior scrollBehavior = ScrollBehavior.Inside, bool isDismissible = true,
        bool hideCloseButton = false, bool blockScroll = true)
        => new ModalAtom(getOpeningNode, size, placement, radius, backdrop, shadow, scrollBehavior, isDismissible,
            hideCloseButton, blockScroll);

    /// <summary>
    /// Popover defaults showArrow, blockScroll and isDisabled to false. It passes both renderers
    /// and all options to PopoverAtom in the same order.
    /// </summary>
    public static PopoverAtom Popover(PopoverOpeningNodeRenderer getOpeningNode, PopoverContentRenderer getContent,
        Color color = Color.Default, Size3 size = Size3.Medium,
        PopperComponent.Placement? placement = null, Radius? radius = null, Backdrop? backdrop = null,
        Intensity? shadow = null,
        bool showArrow = false, bool blockScroll = false, bool isDisabled = false)
            => new PopoverAtom(getOpeningNode, getContent, color, size, placement, radius, backdrop, shadow,
                showArrow, blockScroll, isDisabled);
}
