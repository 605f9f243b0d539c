/*
 * Builds a Popover with an opaque backdrop. The opening node comes from one renderer and the menu
 * from the other, which receives the popover's close callback. The popover content is full-width
 * with a minimum width, and the menu scrolls vertically within an inherited maximum height.
 */
using ALBELOR.NUI.Components;
using ALBELOR.UI.React;
using Newtonsoft.Json;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using static ALBELOR.NUI.Atoms.HeroStyles;
using static ALBELOR.NUI.Styles;

namespace ALBELOR.NUI.Atoms
{
	public class Dropdown : Atom<Dropdown>, IDropdown
	{
		private readonly PopoverOpeningNodeRenderer getOpeningNode;
		private readonly DropdownContentRenderer getMenu;

		public Dropdown(PopoverOpeningNodeRenderer getOpeningNode, DropdownContentRenderer getMenu)
		{
			this.getOpeningNode = getOpeningNode;
			this.getMenu = getMenu;
		}

		protected override VNode GetNode()
		{
			Popover.Styles popoverStyles = new()
			{
				Content = WFull & P1 & MinW52
			};

			Menu.Styles menuStyles = new()
			{
				Base = MaxHInherit & OverflowYAuto & ScrollbarThin
			};

			return new Popover(getOpeningNode, close => this.getMenu(close).WithCustomStyles(menuStyles), backdrop: Backdrop.Opaque)
				.WithCustomStyles(popoverStyles);
		}
	}
}
