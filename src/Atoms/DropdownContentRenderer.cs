namespace ALBELOR.NUI.Atoms;

/// <summary>
/// The menu gets a close callback so an item can dismiss the dropdown.
/// </summary>
public delegate MenuAtom DropdownContentRenderer(Action close);
