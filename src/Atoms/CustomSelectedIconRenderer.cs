using ALBELOR.UI.React;

namespace ALBELOR.NUI.Atoms;

/// <summary>
/// Draws the selection mark of a menu item from the default icon and the item's state.
/// </summary>
public delegate VNode CustomSelectedIconRenderer(VNode icon, bool isSelected, bool isDisabled);
