/*
 * Renders a non-shrinking divider bar that spans the full width with vertical margin when
 * horizontal, and uses the vertical divider width when vertical.
 */
using ALBELOR.UI.React;
using static ALBELOR.NUI.HeroStyles;
using static ALBELOR.NUI.Styles;

namespace ALBELOR.NUI.Atoms
{
	public class Divider : Atom<Divider>, IDivider
	{
		public Orientation Orientation { get; set; }

		protected override VNode GetNode()
		{
			Style orientationSpecific = this.Orientation switch
			{
				Orientation.Horizontal => HDivider & WFull & MY4,
				Orientation.Vertical => WDivider
			};

			return DOM.Div(
				Shrink0 & BgDivider & orientationSpecific & this.WrapperStyle
			);
		}
	}
}
