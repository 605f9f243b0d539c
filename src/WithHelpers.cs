using ALBELOR.NUI.Atoms;
using ALBELOR.NUI.Components;
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;

namespace ALBELOR.NUI;

#region Can

#region ICanBeRequired
/// <summary>
///     Extension methods for <see cref="ICanBeRequired"/>.
/// </summary>
public static class ICanBeRequiredExtensions {
    /// <summary>
    ///     Updates the <see cref="ICanBeRequired.IsRequired"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="isRequired">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithIsRequired<T>(this T atom, bool isRequired) where T : class, ICanBeRequired {
        // A null instance is passed through unchanged rather than throwing, which keeps the
        // NotNullIfNotNull contract: null in gives null out, and a non-null instance comes back as
        // the same object.
        if (atom is not null) {
            atom.IsRequired = isRequired;
        }

        // The same object is returned, not a copy, so the change is visible through every other
        // reference to it and calls can be chained.
        return atom;
    }
}
#endregion

#region ICanBeSelected
/// <summary>
///     Extension methods for <see cref="ICanBeSelected"/>.
/// </summary>
public static class ICanBeSelectedExtensions {
    /// <summary>
    ///     Updates the <see cref="ICanBeSelected.IsSelectable"/>  property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="isSelectable">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithIsSelectable<T>(this T atom, bool isSelectable) where T : class, ICanBeSelected {
        // A null instance is skipped and returned as null, so a chain started on a null value
        // stays null without an exception.
        if (atom is not null) {
            atom.IsSelectable = isSelectable;
        }

        return atom;
    }

    /// <summary>
    ///     Updates the <see cref="ICanBeSelected.IsSelected"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="isSelected">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithIsSelected<T>(this T atom, bool isSelected) where T : class, ICanBeSelected {
        // Setting IsSelected does not touch IsSelectable here; the two are independent and set by
        // separate calls.
        if (atom is not null) {
            atom.IsSelected = isSelected;
        }

        return atom;
    }
}
#endregion

#region ICanBlockScroll
/// <summary>
///     Extension methods for <see cref="ICanBlockScroll"/>.
/// </summary>
public static class ICanBlockScrollExtensions {
    /// <summary>
    ///     Updates the <see cref="ICanBlockScroll.BlockScroll"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="blockScroll">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithBlockScroll<T>(this T atom, bool blockScroll) where T : class, ICanBlockScroll {
        if (atom is not null) {
            atom.BlockScroll = blockScroll;
        }

        return atom;
    }
}
#endregion

#region ICanShowOutline
/// <summary>
///     Extension methods for <see cref="ICanShowOutline"/>.
/// </summary>
public static class ICanShowOutlineExtensions {
    /// <summary>
    ///     Updates the <see cref="ICanShowOutline.ShowOutline"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="showOutline">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithShowOutline<T>(this T atom, bool showOutline) where T : class, ICanShowOutline {
        if (atom is not null) {
            atom.ShowOutline = showOutline;
        }

        return atom;
    }
}
#endregion
#endregion

#region Has

#region IHasArrow
/// <summary>
///     Extension methods for <see cref="IHasArrow"/>.
/// </summary>
public static class IHasArrowExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasArrow.ShowArrow"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="showArrow">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithShowArrow<T>(this T atom, bool showArrow) where T : class, IHasArrow {
        if (atom is not null) {
            atom.ShowArrow = showArrow;
        }

        return atom;
    }
}
#endregion

#region IHasBackdrop
/// <summary>
///     Extension methods for <see cref="IHasBackdrop"/>.
/// </summary>
public static class IHasBackdropExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasBackdrop.Backdrop"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="backdrop">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithBackdrop<T>(this T atom, Backdrop? backdrop) where T : class, IHasBackdrop {
        // Backdrop is nullable, so passing null clears any value set earlier instead of being
        // ignored.
        if (atom is not null) {
            atom.Backdrop = backdrop;
        }

        return atom;
    }
}
#endregion

#region IHasColor
/// <summary>
///     Extension methods for <see cref="IHasColor"/>.
/// </summary>
public static class IHasColorExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasColor.Color"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="color">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithColor<T>(this T atom, Color color) where T : class, IHasColor {
        // Color is not nullable here, so this overload always stores a concrete value on a
        // non-null instance.
        if (atom is not null) {
            atom.Color = color;
        }

        return atom;
    }
}
#endregion

#region IHasOverrideColor
/// <summary>
///     Extension methods for <see cref="IHasOverrideColor"/>.
/// </summary>
public static class IHasOverrideColorExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasOverrideColor.Color"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="color">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithColor<T>(this T atom, Color? color) where T : class, IHasOverrideColor {
        // This overload takes a nullable Color and differs from the IHasColor one only in its
        // constraint, so null here clears the override.
        if (atom is not null) {
            atom.Color = color;
        }

        return atom;
    }
}
#endregion

#region IHasStartContent
/// <summary>
///     Extension methods for <see cref="IHasStartContent"/>.
/// </summary>
public static class IHasStartContentExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasStartContent.StartContent"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="startContent">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithStartContent<T>(this T atom, UI.React.VNode startContent) where T : class, IHasStartContent {
        // The content node is stored as given; nothing here checks or copies it.
        if (atom is not null) {
            atom.StartContent = startContent;
        }

        return atom;
    }
}
#endregion

#region IHasEndContent
/// <summary>
///     Extension methods for <see cref="IHasEndContent"/>.
/// </summary>
public static class IHasEndContentExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasEndContent.EndContent"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="endContent">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithEndContent<T>(this T atom, UI.React.VNode endContent) where T : class, IHasEndContent {
        if (atom is not null) {
            atom.EndContent = endContent;
        }

        return atom;
    }
}
#endregion

#region IHasTopContent
/// <summary>
///     Extension methods for <see cref="IHasTopContent"/>.
/// </summary>
public static class IHasTopContentExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasTopContent.TopContent"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="topContent">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithTopContent<T>(this T atom, UI.React.VNode topContent) where T : class, IHasTopContent {
        if (atom is not null) {
            atom.TopContent = topContent;
        }

        return atom;
    }
}
#endregion

#region IHasBottomContent
/// <summary>
///     Extension methods for <see cref="IHasBottomContent"/>.
/// </summary>
public static class IHasBottomContentExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasBottomContent.BottomContent"/>property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="bottomContent">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithBottomContent<T>(this T atom, UI.React.VNode bottomContent) where T : class, IHasBottomContent {
        if (atom is not null) {
            atom.BottomContent = bottomContent;
        }

        return atom;
    }
}
#endregion

#region IHasEmptyContent
/// <summary>
///     Extension methods for <see cref="IHasEmptyContent"/>.
/// </summary>
public static class IHasEmptyContentExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasEmptyContent.EmptyContent"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="emptyContent">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithEmptyContent<T>(this T atom, UI.React.VNode emptyContent) where T : class, IHasEmptyContent {
        if (atom is not null) {
            atom.EmptyContent = emptyContent;
        }

        return atom;
    }
}
#endregion

#region IHasDescriptionText
/// <summary>
///     Extension methods for <see cref="IHasDescriptionText"/>.
/// </summary>
public static class IHasDescriptionTextExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasDescriptionText.DescriptionText"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="descriptionText">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithDescriptionText<T>(this T atom, string descriptionText) where T : class, IHasDescriptionText {
        // The text is assigned as given, with no trimming or check for empty text.
        if (atom is not null) {
            atom.DescriptionText = descriptionText;
        }

        return atom;
    }

    /// <summary>
    ///     Updates the <see cref="IHasDescriptionText.DescriptionTextStyle"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="style">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T AndDescriptionTextStyle<T>(this T atom, UI.React.Style style) where T : class, IHasDescriptionText {
        if (atom is not null) {
            // This combines the new style with the existing one through the & operator of Style
            // instead of replacing it, so repeated calls build on each other and the order of
            // calls can matter.
            atom.DescriptionTextStyle &= style;
        }

        return atom;
    }
}
#endregion

#region IHasDivider
/// <summary>
///     Extension methods for <see cref="IHasDivider"/>.
/// </summary>
public static class IHasDividerExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasDivider.ShowDivider"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the object being updated.</typeparam>
    /// <param name="atom">The component being updated.</param>
    /// <param name="showDivider">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithShowDivider<T>(this T atom, bool showDivider) where T : class, IHasDivider {
        if (atom is not null) {
            atom.ShowDivider = showDivider;
        }

        return atom;
    }
}
#endregion

#region IHasError
/// <summary>
///     Extension methods for <see cref="IHasError"/>.
/// </summary>
public static class IHasErrorExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasError.HasError"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="hasError">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithHasError<T>(this T atom, bool hasError) where T : class, IHasError {
        if (atom is not null) {
            atom.HasError = hasError;
        }

        return atom;
    }
}
#endregion

#region IHasErrorText
/// <summary>
///     Extension methods for <see cref="IHasErrorText"/>.
/// </summary>
public static class IHasErrorTextExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasErrorText.ErrorText"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="errorText">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithErrorText<T>(this T atom, string? errorText) where T : class, IHasErrorText {
        // ErrorText is nullable, so passing null clears text set earlier.
        if (atom is not null) {
            atom.ErrorText = errorText;
        }

        return atom;
    }

    /// <summary>
    ///     Updates the <see cref="IHasErrorText.ErrorTextStyle"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="style">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T AndErrorTextStyle<T>(this T atom, UI.React.Style style) where T : class, IHasErrorText {
        if (atom is not null) {
            // As with the other style helpers, the value is combined with the current error text
            // style through &=, so the earlier style is kept rather than overwritten.
            atom.ErrorTextStyle &= style;
        }

        return atom;
    }
}
#endregion

#region IHasInputLabelPlacement
/// <summary>
///     Extension methods for <see cref="IHasInputLabelPlacement"/>.
/// </summary>
public static class IHasInputLabelPlacementExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasInputLabelPlacement.LabelPlacement"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="labelPlacement">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithLabelPlacement<T>(this T atom, InputLabelPlacement? labelPlacement) where T : class, IHasInputLabelPlacement {
        // A null placement clears the value set earlier.
        if (atom is not null) {
            atom.LabelPlacement = labelPlacement;
        }

        return atom;
    }
}
#endregion

#region IHasLabel
/// <summary>
///     Extension methods for <see cref="IHasLabel"/>.
/// </summary>
public static class IHasLabelExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasLabel.Label"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="label">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithLabel<T>(this T atom, string label) where T : class, IHasLabel {
        if (atom is not null) {
            atom.Label = label;
        }

        return atom;
    }

    /// <summary>
    ///     Updates the <see cref="IHasLabel.LabelStyle"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="style">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T AndLabelStyle<T>(this T atom, UI.React.Style style) where T : class, IHasLabel {
        if (atom is not null) {
            // The label style is combined with the current one through &=, so chaining this
            // several times layers styles instead of keeping only the last one.
            atom.LabelStyle &= style;
        }

        return atom;
    }
}
#endregion

#region IHasOrientation
/// <summary>
///     Extension methods for <see cref="IHasOrientation"/>.
/// </summary>
public static class IHasOrientationExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasOrientation.Orientation"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="orientation">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithOrientation<T>(this T atom, Orientation orientation) where T : class, IHasOrientation {
        if (atom is not null) {
            atom.Orientation = orientation;
        }

        return atom;
    }
}
#endregion

#region IHasPopperPlacement
/// <summary>
///     Extension methods for <see cref="IHasPopperPlacement"/>.
/// </summary>
public static class IHasPopperPlacementExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasPopperPlacement.Placement"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="placement">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithPlacement<T>(this T atom, PopperComponent.Placement? placement) where T : class, IHasPopperPlacement {
        // A null placement clears the value set earlier; the same method name is used by the
        // corner and modal placement helpers, and the argument type picks the overload.
        if (atom is not null) {
            atom.Placement = placement;
        }

        return atom;
    }
}
#endregion

#region IHasCornerPlacement
/// <summary>
///     Extension methods for <see cref="IHasCornerPlacement"/>.
/// </summary>
public static class IHasCornerPlacementExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasCornerPlacement.Placement"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="placement">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithPlacement<T>(this T atom, CornerPlacement? placement) where T : class, IHasCornerPlacement {
        // A null placement clears the value set earlier.
        if (atom is not null) {
            atom.Placement = placement;
        }

        return atom;
    }
}
#endregion

#region IHasRadius
/// <summary>
///     Extension methods for <see cref="IHasRadius"/>.
/// </summary>
public static class IHasRadiusExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasRadius.Radius"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="radius">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithRadius<T>(this T atom, Radius? radius) where T : class, IHasRadius {
        // A null radius clears the value set earlier.
        if (atom is not null) {
            atom.Radius = radius;
        }

        return atom;
    }
}
#endregion

#region IHasRadiusSize
/// <summary>
///     Extension methods for <see cref="IHasRadiusSize"/>.
/// </summary>
public static class IHasRadiusSizeExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasRadiusSize.Radius"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="radius">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithRadius<T>(this T atom, Intensity? radius) where T : class, IHasRadiusSize {
        // This overload takes an Intensity rather than a Radius, and null clears the value set
        // earlier.
        if (atom is not null) {
            atom.Radius = radius;
        }

        return atom;
    }
}
#endregion

#region IHasScrollBehavior
/// <summary>
///     Extension methods for <see cref="IHasScrollBehavior"/>.
/// </summary>
public static class IHasScrollBehaviorExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasScrollBehavior.ScrollBehavior"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="scrollBehavior">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithScrollBehavior<T>(this T atom, ScrollBehavior scrollBehavior) where T : class, IHasScrollBehavior {
        if (atom is not null) {
            atom.ScrollBehavior = scrollBehavior;
        }

        return atom;
    }
}
#endregion

#region IHasShade
/// <summary>
///     Extension methods for <see cref="IHasShade"/>.
/// </summary>
public static class IHasShadeExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasShade.Shade"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="shade">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithShade<T>(this T atom, Shade shade) where T : class, IHasShade {
        if (atom is not null) {
            atom.Shade = shade;
        }

        return atom;
    }
}
#endregion

#region IHasShadow
/// <summary>
///     Extension methods for <see cref="IHasShadow"/>.
/// </summary>
public static class IHasShadowExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasShadow.Shadow"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="shadow">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithShadow<T>(this T atom, Intensity? shadow) where T : class, IHasShadow {
        // A null shadow clears the value set earlier.
        if (atom is not null) {
            atom.Shadow = shadow;
        }

        return atom;
    }
}
#endregion

#region IHasBadgeChildShape
/// <summary>
///     Extension methods for <see cref="IHasBadgeChildShape"/>.
/// </summary>
public static class IHasBadgeChildShapeExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasBadgeChildShape.ChildShape"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="childShape">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithChildShape<T>(this T atom, BadgeChildShape childShape) where T : class, IHasBadgeChildShape {
        if (atom is not null) {
            atom.ChildShape = childShape;
        }

        return atom;
    }
}
#endregion

#region IHasBadgeShape
/// <summary>
///     Extension methods for <see cref="IHasBadgeShape"/>.
/// </summary>
public static class IHasBadgeShapeExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasBadgeShape.Shape"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="shape">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithShape<T>(this T atom, BadgeShape shape) where T : class, IHasBadgeShape {
        if (atom is not null) {
            atom.Shape = shape;
        }

        return atom;
    }
}
#endregion

#region IHasSize3
/// <summary>
///     Extension methods for <see cref="IHasSize3"/>.
/// </summary>
public static class IHasSize3Extensions {
    /// <summary>
    ///     Updates the <see cref="IHasSize3.Size"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="size">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithSize<T>(this T atom, Size3 size) where T : class, IHasSize3 {
        if (atom is not null) {
            atom.Size = size;
        }

        return atom;
    }
}
#endregion

#region IHasSize4
/// <summary>
///     Extension methods for <see cref="IHasSize4"/>.
/// </summary>
public static class IHasSize4Extensions {
    /// <summary>
    ///     Updates the <see cref="IHasSize4.Size"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="size">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithSize<T>(this T atom, Size4 size) where T : class, IHasSize4 {
        if (atom is not null) {
            atom.Size = size;
        }

        return atom;
    }
}
#endregion

#region IHasText
/// <summary>
///     Extension methods for <see cref="IHasText"/>.
/// </summary>
public static class IHasTextExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasText.Text"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="text">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithText<T>(this T atom, string text) where T : class, IHasText {
        if (atom is not null) {
            atom.Text = text;
        }

        return atom;
    }

    /// <summary>
    ///     Updates the <see cref="IHasText.TextStyle"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="style">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T AndTextStyle<T>(this T atom, UI.React.Style style) where T : class, IHasText {
        if (atom is not null) {
            // The text style is combined through &=, not assigned, so earlier styles stay in
            // effect unless the & operator of Style replaces them.
            atom.TextStyle &= style;
        }

        return atom;
    }
}
#endregion


#region IHasButtonVariant
/// <summary>
///     Extension methods for <see cref="IHasButtonVariant"/>.
/// </summary>
public static class IHasButtonVariantExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasButtonVariant.Variant"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the object being updated.</typeparam>
    /// <param name="atom">The component being updated.</param>
    /// <param name="variant">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithVariant<T>(this T atom, ButtonVariant? variant) where T : class, IHasButtonVariant {
        // A null variant clears the value set earlier; every WithVariant overload is told apart
        // only by its argument type and constraint.
        if (atom is not null) {
            atom.Variant = variant;
        }

        return atom;
    }
}
#endregion

#region IHasChipVariant
/// <summary>
///     Extension methods for <see cref="IHasChipVariant"/>.
/// </summary>
public static class IHasChipVariantExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasChipVariant.Variant"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="variant">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithVariant<T>(this T atom, ChipVariant? variant) where T : class, IHasChipVariant {
        if (atom is not null) {
            atom.Variant = variant;
        }

        return atom;
    }
}
#endregion

#region IHasInputVariant
/// <summary>
///     Extension methods for <see cref="IHasInputVariant"/>.
/// </summary>
public static class IHasInputVariantExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasInputVariant.Variant"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="variant">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithVariant<T>(this T atom, InputVariant? variant) where T : class, IHasInputVariant {
        if (atom is not null) {
            atom.Variant = variant;
        }

        return atom;
    }
}
#endregion

#region IHasMenuVariant
/// <summary>
///     Extension methods for <see cref="IHasMenuVariant"/>.
/// </summary>
public static class IHasMenuVariantExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasMenuVariant.Variant"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="variant">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithVariant<T>(this T atom, MenuVariant? variant) where T : class, IHasMenuVariant {
        if (atom is not null) {
            atom.Variant = variant;
        }

        return atom;
    }
}
#endregion

#region IHasBadgeVariant
/// <summary>
///     Extension methods for <see cref="IHasBadgeVariant"/>.
/// </summary>
public static class IHasBadgeVariantExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasBadgeVariant.Variant"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="variant">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithVariant<T>(this T atom, BadgeVariant? variant) where T : class, IHasBadgeVariant {
        if (atom is not null) {
            atom.Variant = variant;
        }

        return atom;
    }
}
#endregion

#region IHasAlertVariant
/// <summary>
///     Extension methods for <see cref="IHasAlertVariant"/>.
/// </summary>
public static class IHasAlertVariantExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasAlertVariant.Variant"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="variant">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithVariant<T>(this T atom, AlertVariant? variant) where T : class, IHasAlertVariant {
        if (atom is not null) {
            atom.Variant = variant;
        }

        return atom;
    }
}
#endregion

#region IHasModalSize
/// <summary>
///     Extension methods for <see cref="IHasModalSize"/>.
/// </summary>
public static class IHasModalSizeExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasModalSize.Size"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="size">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithSize<T>(this T atom, ModalSize? size) where T : class, IHasModalSize {
        // A null size clears the value set earlier.
        if (atom is not null) {
            atom.Size = size;
        }

        return atom;
    }
}
#endregion

#region IHasModalPlacement
/// <summary>
///     Extension methods for <see cref="IHasModalPlacement"/>.
/// </summary>
public static class IHasModalPlacementExtensions {
    /// <summary>
    ///     Updates the <see cref="IHasModalPlacement.Placement"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="placement">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithPlacement<T>(this T atom, ModalPlacement? placement) where T : class, IHasModalPlacement {
        // A null placement clears the value set earlier.
        if (atom is not null) {
            atom.Placement = placement;
        }

        return atom;
    }
}
#endregion

#region IAtom
/// <summary>
///     Extension methods for <see cref="IAtom"/> and <see cref="IHasCustomStyles{TStyles}"/>.
/// </summary>
public static class IAtomExtensions {
    /// <summary>
    ///     Adds a style to the <see cref="IAtom.WrapperStyle"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="style">The style to add.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T AndWrapperStyle<T>(this T atom, UI.React.Style? style) where T : class, IAtom {
        if (atom is not null) {
            atom.WrapperStyle &= style;
        }

        return atom;
    }

    /// <summary>
    ///     Updates the <see cref="IHasCustomStyles{TStyles}.CustomStyles"/> property.
    /// </summary>
    /// <typeparam name="T">The type of the instance being updated.</typeparam>
    /// <typeparam name="TStyles">The type of the atom's style slots.</typeparam>
    /// <param name="atom">The instance being updated.</param>
    /// <param name="styles">The new value.</param>
    [PublicAPI, Pure][return: NotNullIfNotNull(nameof(atom))]
    public static T WithCustomStyles<T, TStyles>(this T atom, TStyles? styles) where T : class, IHasCustomStyles<TStyles> {
        if (atom is not null) {
            atom.CustomStyles = styles;
        }

        return atom;
    }

    /// <summary>
    ///     Marks the node with the role it plays in its atom, as a data attribute.
    /// </summary>
    /// <param name="node">The node being marked.</param>
    /// <param name="role">The role, for example "base".</param>
    public static UI.React.VNode WithAtomRole(this UI.React.VNode node, string role)
        => node.WithCustomAttributes($"data-role=\"{role}\"");
}
#endregion
#endregion

#region Source Generator Marker
/// <summary>
///     Marks a field for which Tailwind permutations should be generated.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
internal sealed class TailwindPermutationAttribute : Attribute {
    /// <summary>
    /// The body is empty and the arguments are not stored, because the attribute only marks a
    /// field; a source generator reads the arguments as written at the use site.
    /// </summary>
    public TailwindPermutationAttribute(string[] sizes, string[]? permutations = null, bool generateNegativeValues = false, bool generateCssSelector = false) { }
    /// <summary>
    /// This overload takes a TailwindValues argument instead of a string array and, like the other,
    /// keeps nothing at run time.
    /// </summary>
    public TailwindPermutationAttribute(TailwindValues sizes, string[]? permutations = null, bool generateNegativeValues = false, bool generateCssSelector = false) { }
}
#endregion

#region Source Generator Marker
/// <summary>
///     Indicates that a class should contribute to source generation.
/// </summary>
internal sealed class GenerateStylesMarker;
#endregion
