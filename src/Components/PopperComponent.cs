/*
 * Anchors a floating element to a reference element in the browser, using a positioning script
 * loaded once in the static constructor. Use wraps both nodes in a component whose state object
 * lives across renders. The popper gets a class unique to that state, which the generated script
 * looks up. When the popper appears, GetPopJS starts repositioning and stores a cleanup function
 * on the reference element; when it disappears, GetCloseJS calls and clears that function.
 */
using ALBELOR.FA.Default;
using ALBELOR.Sys;
using ALBELOR.UI.React;
using System.Reflection;

namespace ALBELOR.NUI.Components;

public class PopperComponent : IResettableComponent
{
    private static readonly JSFunc JSCode;

    /// <summary>
    /// A GUID with an underscore in front, so the CSS class selector built from it stays valid even
    /// when the GUID starts with a digit.
    /// </summary>
    private readonly string PopperClassName;
    private bool IsInitialized;
    /// <summary>
    /// Use compares the current render against this, so scripts are attached only when the popper
    /// appears or disappears.
    /// </summary>
    private bool PreviouslyPopped;

    static PopperComponent()
    {
        DomParentKey = "PopperDomRoot";
        ArrowReference = "nui-popper-arrow";

        var script = IO.GetResourceString(Assembly.GetExecutingAssembly(), "js.popper.min.js");
        if (string.IsNullOrEmpty(script))
            throw new Exception("missing embedded resource js.popper.min.js");

        JSCode = new(script);
        System.Diagnostics.Trace.WriteLine("popper component initialized");
    }

    private string GetPopJS(Placement placement)
    {
        // Read before it is set, so only the first pop script after construction or Reset assigns
        // main.OnReferenceLost to the shared cleanup body; later scripts interpolate null, which
        // renders as nothing.
        var wasInitialized = IsInitialized;
        IsInitialized = true;

        // The script does nothing if popperCleanup is already set, so repeated runs do not stack
        // updaters. Otherwise, on each layout update it offsets the popper by 6px, flips it to the
        // other side when there is no room, shifts it with 5px padding and caps its size at the
        // available space (never below 0). The callback's placement is the final one: after a flip
        // from top to bottom, the arrow gets top: -3px.
        return $$"""
        function(main){
            function mapPlacementSideToCSSProperty(placement) {
                const staticPosition = placement.split('-')[0];

                const staticSide = {
                top: 'bottom',
                right: 'left',
                bottom: 'top',
                left: 'right',
                }[staticPosition];

                return staticSide;
            }
            {{(wasInitialized ? null : "main.OnReferenceLost = () => " + CleanUpFuncBody + ";")}}
            if (!main.popperCleanup){
                console.log("initializing popper {{PopperClassName}}");
                var p = window.FloatingUIDOM;
                var popper = document.querySelector(".{{PopperClassName}}");
                var arrow = popper.querySelector(".{{ArrowReference}}");
                main.popperCleanup = p.autoUpdate(main, popper, function(){
                    p.computePosition(main, popper, {
                        placement: '{{GetPlacementString(placement)}}',
                        middleware: [
                            p.offset(6),
                            p.flip(),
                            p.shift({padding: 5}),
                            p.size({
                                padding: 5,
                                apply({availableWidth, availableHeight, elements}) {
                                    Object.assign(elements.floating.style, {
                                        maxWidth: `${Math.max(0, availableWidth)}px`,
                                        maxHeight: `${Math.max(0, availableHeight)}px`,
                                    });
                                },
                            }),
                            p.arrow({element: arrow, padding: 10})
                        ],
                    }).then(({x, y, placement, middlewareData}) => {
                        Object.assign(popper.style, {
                            left: `${x}px`,
                            top: `${y}px`,
                        });
                        if (middlewareData.arrow) {
                            const {x: ax, y: ay} = middlewareData.arrow;
                            Object.assign(arrow.style, {
                                left: ax != null ? `${ax}px` : '',
                                top: ay != null ? `${ay}px` : '',
                                // placement returns the actual placement after a potential flip, so we take the opposite side for arrow placement
                                [mapPlacementSideToCSSProperty(placement)]: '-3px',
                            });
                        }
                    });
                })
            }
        }
        """;
    }

    private string GetCloseJS()
    {
        // Stops the updater and nulls popperCleanup, so a later pop script initializes positioning
        // again.
        return "function(main)" + CleanUpFuncBody;
    }

    private string CleanUpFuncBody
    {
        get
        {
            return $$"""
            {
                if (main.popperCleanup){
                    console.log("cleaning up popper {{PopperClassName}}");
                    main.popperCleanup();
                    main.popperCleanup = null;
                }
            }
            """;
        }
    }

    public static string DomParentKey { get; }
    public static Style ArrowReference { get; }

    public void Reset()
    {
        IsInitialized = false;
        PreviouslyPopped = false;
    }

    public PopperComponent() { PopperClassName = $"_{Guid.NewGuid()}"; }

    public enum Placement
    {
        Top,
        TopStart,
        TopEnd,
        Bottom,
        BottomStart,
        BottomEnd,
        Right,
        RightStart,
        RightEnd,
        Left,
        LeftStart,
        LeftEnd
    }

    public static VNode Use(VNode reference, VNode? popper, Placement placement, object? key = null)
    => new ComponentNode<PopperComponent>(state =>
    {
        if (reference.NodeType == VNodeType.Fragment)
            throw new ArgumentException("fragments can not be the reference for a popper");

        if (popper is not null && popper.NodeType == VNodeType.Fragment)
            throw new ArgumentException("fragments can not be popped");

        var isPopped = popper is not null;
        // The first render with a popper sends the pop script, and the next render without one
        // sends the close script. Renders in between add nothing, and a first render without a
        // popper sends nothing.
        if (isPopped != state.PreviouslyPopped)
        {
            state.PreviouslyPopped = isPopped;
            reference = reference
                .WithRegisterJS(JSCode)
                .WithRunJS(isPopped ? () => state.GetPopJS(placement) : state.GetCloseJS);
        }

        // The popper is keyed by its class name and placed under the shared DomParentKey. A null
        // popper leaves only the reference.
        return ALBELOR.UI.React.DOM.Fragment(
            reference.WithKey(state),
            popper?.AndStyle(Styles.Absolute & Styles.WMax & state.PopperClassName).WithKey(state.PopperClassName).WithDOMParentKey(DomParentKey)
        );
    }, key);

    private static string GetPlacementString(Placement placement) => placement switch
    {
        Placement.Top => "top",
        Placement.TopStart => "top-start",
        Placement.TopEnd => "top-end",
        Placement.Bottom => "bottom",
        Placement.BottomStart => "bottom-start",
        Placement.BottomEnd => "bottom-end",
        Placement.Right => "right",
        Placement.RightStart => "right-start",
        Placement.RightEnd => "right-end",
        Placement.Left => "left",
        Placement.LeftStart => "left-start",
        Placement.LeftEnd => "left-end",
        _ => throw new System.Runtime.CompilerServices.SwitchExpressionException(placement)
    };
}
