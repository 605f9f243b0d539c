/*
 * A text input built on BaseInput. InternalGetNode supplies the surrounding styles, and
 * RenderInput binds the value and setter to a DOM input. Clearing calls the setter with null, and
 * any non-empty string counts as a value.
 */
using ALBELOR.UI.React;
using System;
using static ALBELOR.NUI.Atoms.HeroStyles;
using static ALBELOR.NUI.Styles;

namespace ALBELOR.NUI.Atoms
{
	public class Input : BaseInput
	{
		public Input(string? label, string? value, Action<string?> setValue, string? placeholder = null,
			Color color = Color.Default, Size3 size = Size3.Medium, InputVariant? variant = null,
			InputLabelPlacement? labelPlacement = null, bool isReadonly = false, bool isDisabled = false, bool isRequired = false,
			bool hasError = false)
			: base(label, color, size, variant, labelPlacement, isReadonly, isDisabled, isRequired, hasError)
		{
			this.Value = value;
			this.SetValue = setValue;
			this.Placeholder = placeholder;
		}

		public string? Value { get; set; }
		public Action<string?>? SetValue { get; set; }
		public string? Placeholder { get; set; }

		protected override bool HasValue => !string.IsNullOrEmpty(this.Value);
		protected override bool HasPlaceholder => !string.IsNullOrWhiteSpace(this.Placeholder);

		protected override void ClearContent() => this.SetValue!(null);

		protected override VNode GetNode() => this.InternalGetNode(this.RenderInput);

		private VNode RenderInput(Style styles)
		{
			// Disabled or read-only inputs get a null setter, so edits are not reported. An empty
			// placeholder becomes a single space, while HasPlaceholder treats a whitespace-only
			// placeholder as absent.
			return DOM.Input(this.Value, this.IsDisabled || this.IsReadonly ? null : this.SetValue, styles)
				.WithPlaceholder(string.IsNullOrEmpty(this.Placeholder) ? " " : this.Placeholder);
		}
	}
}
