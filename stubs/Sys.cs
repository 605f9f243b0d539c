// Stand-in for ALBELOR.Sys (the maker's base library): only the members src/ calls.
using System.Globalization;
using System.Reflection;

namespace ALBELOR.Sys
{
    /// <summary>A date with a time of day, no time zone. <c>default</c> means "no value".</summary>
    public readonly struct LocalDateTime : IComparable, IComparable<LocalDateTime>, IEquatable<LocalDateTime>
    {
        public LocalDateTime(DateOnly date, TimeOnly time)
        {
            Date = date;
            Time = time;
        }

        public DateOnly Date { get; }
        public TimeOnly Time { get; }

        public static LocalDateTime FromDateTime(DateTime dateTime)
            => new(DateOnly.FromDateTime(dateTime), TimeOnly.FromDateTime(dateTime));

        public int CompareTo(LocalDateTime other)
        {
            var byDate = Date.CompareTo(other.Date);
            return byDate != 0 ? byDate : Time.CompareTo(other.Time);
        }

        public int CompareTo(object? obj) => obj switch
        {
            null => 1,
            LocalDateTime other => CompareTo(other),
            _ => throw new ArgumentException($"Object must be of type {nameof(LocalDateTime)}.", nameof(obj))
        };

        public bool Equals(LocalDateTime other) => Date == other.Date && Time == other.Time;
        public override bool Equals(object? obj) => obj is LocalDateTime other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(Date, Time);
        public static bool operator ==(LocalDateTime a, LocalDateTime b) => a.Equals(b);
        public static bool operator !=(LocalDateTime a, LocalDateTime b) => !a.Equals(b);

        /// <summary>Formats like <see cref="DateTime.ToString(string)"/> in the current culture.</summary>
        public string ToString(string format) => Date.ToDateTime(Time).ToString(format);
        public string ToString(string format, IFormatProvider provider) => Date.ToDateTime(Time).ToString(format, provider);
        public override string ToString() => Date.ToDateTime(Time).ToString();
    }

    public static class Time
    {
        public static DateOnly Today => DateOnly.FromDateTime(DateTime.Today);
    }

    public static class IO
    {
        /// <summary>The text of the manifest resource with that exact name, or null when there is none.</summary>
        public static string? GetResourceString(Assembly assembly, string name)
        {
            using var stream = assembly.GetManifestResourceStream(name);
            if (stream == null)
                return null;
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }
    }

    public enum Languages
    {
        English,
        German,
        French,
        Italian,
        Spanish
    }

    /// <summary>Text per language. Immutable: SetValue returns a new instance.</summary>
    public class LocalizableString : IEquatable<LocalizableString>
    {
        private readonly Dictionary<Languages, string> Texts = new();

        public LocalizableString(params (Languages Language, string? Text)[] texts)
        {
            foreach (var (language, text) in texts)
                if (text != null)
                    Texts[language] = text;
        }

        public string? GetValue(Languages language) => Texts.GetValueOrDefault(language);

        /// <summary>A copy with the text of that language set; null removes it. This instance stays as it is.</summary>
        public LocalizableString SetValue(Languages language, string? text)
        {
            var copy = new LocalizableString();
            foreach (var pair in Texts)
                copy.Texts[pair.Key] = pair.Value;
            if (text == null)
                copy.Texts.Remove(language);
            else
                copy.Texts[language] = text;
            return copy;
        }

        /// <summary>The text of the current UI language if set, else the first set text, else "".</summary>
        public override string ToString()
        {
            var code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            foreach (var language in Enum.GetValues<Languages>())
                if (LanguageCode(language) == code && Texts.TryGetValue(language, out var text))
                    return text;
            foreach (var language in Enum.GetValues<Languages>())
                if (Texts.TryGetValue(language, out var text))
                    return text;
            return "";
        }

        public bool Equals(LocalizableString? other)
            => other != null && other.Texts.Count == Texts.Count
            && Texts.All(p => other.Texts.TryGetValue(p.Key, out var t) && t == p.Value);

        public override bool Equals(object? obj) => Equals(obj as LocalizableString);

        public override int GetHashCode()
        {
            var hash = 0;
            foreach (var pair in Texts)
                hash ^= HashCode.Combine(pair.Key, pair.Value);
            return hash;
        }

        private static string LanguageCode(Languages language) => language switch
        {
            Languages.English => "en",
            Languages.German => "de",
            Languages.French => "fr",
            Languages.Italian => "it",
            Languages.Spanish => "es",
            _ => ""
        };
    }

    /// <summary>An English text with its German translation.</summary>
    public class InternationalString
    {
        public InternationalString(string text, string translation)
        {
            Text = text;
            Translation = translation;
        }

        public string Text { get; }
        public string Translation { get; }

        /// <summary>German when the current UI culture is German, else English.</summary>
        public override string ToString()
            => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? Translation : Text;

        public static implicit operator string(InternationalString s) => s.ToString();
    }

    public static class InternationalStringExtensions
    {
        public static InternationalString T(this string text, string translation) => new(text, translation);
    }

    public class Inflection { }
}

namespace ALBELOR.Sys.Translations
{
    /// <summary>English texts of the validation messages of ALBELOR.NUI.</summary>
    public static class NUI
    {
        public const string NoZeroOrNegativeTimeSpan = "The duration must be greater than zero.";
        public const string InvalidEmail = "Please enter a valid email address.";
        public const string NotMoreThanXCharacters = "The text must not be longer than {0} characters.";
        public const string NoWhiteSpaceString = "This field must not be empty.";
        public const string DateInPast = "The date must not be in the future.";
        public const string DateInFuture = "The date must not be in the past.";
        public const string NoNegativeNumber = "The number must not be negative.";
        public const string NoLowerOrEqual0Number = "The number must be greater than 0.";
        public const string NoLower1Number = "The number must be at least 1.";
    }
}
