/*
 * Maps a variant of any enum type to the member of the same name in one of six atom variant enums;
 * each To* extension returns null when the target has no such member.
 */
using System;
using System.Diagnostics;

namespace ALBELOR.NUI.Atoms
{
    public static class VariantConversions
    {
        /// <summary>
        /// Matches by name through ToString and Enum.TryParse, so a value named Bordered converts
        /// to InputVariant.Bordered. On failure it writes a trace line and returns null.
        /// </summary>
        private static TTo? Convert<TFrom, TTo>(TFrom variant) where TFrom : struct, Enum where TTo : struct, Enum
        {
            if (Enum.TryParse(variant.ToString(), out TTo result))
                return result;
            Trace.WriteLine($"no direct conversion between {typeof(TFrom)}.{variant} and {typeof(TTo)}");
            return null;
        }

        public static ButtonVariant? ToButton<T>(this T variant) where T : struct, Enum => Convert<T, ButtonVariant>(variant);
        public static ChipVariant? ToChip<T>(this T variant) where T : struct, Enum => Convert<T, ChipVariant>(variant);
        public static InputVariant? ToInput<T>(this T variant) where T : struct, Enum => Convert<T, InputVariant>(variant);
        public static MenuVariant? ToMenu<T>(this T variant) where T : struct, Enum => Convert<T, MenuVariant>(variant);
        public static BadgeVariant? ToBadge<T>(this T variant) where T : struct, Enum => Convert<T, BadgeVariant>(variant);
        public static AlertVariant? ToAlert<T>(this T variant) where T : struct, Enum => Convert<T, AlertVariant>(variant);
    }
}
