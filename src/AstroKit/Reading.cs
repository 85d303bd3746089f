/*
 * Turns a natal chart or a daily forecast into localized readings, each a list of titled sections
 * of ReadingItems. Every public method picks a Texts table with Texts.For. The methods fill that
 * table's patterns through F, which formats with the invariant culture. NatalReading emits
 * sections in a fixed order: big three, personal planets, growth, houses (only when the chart has
 * houses), aspects (only when any qualify) and balance. DailyReading starts with a general section
 * led by the moon. It then adds one section each for love, career and health, each titled with a
 * five-star score.
 */
namespace AstroKit;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>One section of a reading.</summary>
public sealed class ReadingSection
{
    internal ReadingSection(string title, IReadOnlyList<ReadingItem> items)
    {
        Title = title;
        Items = items;
    }

    public string Title { get; }
    public IReadOnlyList<ReadingItem> Items { get; }
}

/// <summary>Turns charts into words.</summary>
public static class Interpreter
{
    /// <summary>What this library is not for.</summary>
    public const string Disclaimer = "Astrology is for reflection and entertainment. It is not medical, legal or financial advice.";

    /// <summary>The same notice, in the language asked for. An unknown one gets English.</summary>
    public static string DisclaimerIn(string? language) => Texts.For(language).Disclaimer;

    /// <summary>
    /// What a birth chart has to say about somebody: the three signs, the personal planets, the
    /// slower planets, the houses when there are any, the main aspects and the balance of elements
    /// and modalities.
    /// </summary>
    public static IReadOnlyList<ReadingSection> NatalReading(NatalChart chart, string? language = null)
    {
        if (chart is null) throw new ArgumentNullException(nameof(chart));
        var t = Texts.For(language);
        var sections = new List<ReadingSection>();

        // Sun and Moon go through Item, which adds the retrograde mark and note when the body is
        // retrograde.
        var big = new List<ReadingItem>
        {
            Item(t, chart, Body.Sun, t.SunInSign[(int)chart.SunSign]),
            Item(t, chart, Body.Moon, t.MoonInSign[(int)chart.MoonSign]),
        };
        // When RisingSign is null, the third item is a fixed notice with no body attached instead
        // of a rising-sign text.
        if (chart.RisingSign is { } rising)
        {
            big.Add(new ReadingItem(F(t.RisingHeading, Sign(t, rising)), t.RisingSign[(int)rising], Body.Ascendant));
        }
        else
        {
            big.Add(new ReadingItem(t.NoRisingHeading, t.NoRisingText));
        }

        sections.Add(new ReadingSection(t.BigThreeTitle, big.AsReadOnly()));

        sections.Add(new ReadingSection(t.MindTitle, new List<ReadingItem>
        {
            Item(t, chart, Body.Mercury, t.MercuryInSign[(int)chart[Body.Mercury].Sign]),
            Item(t, chart, Body.Venus, t.VenusInSign[(int)chart[Body.Venus].Sign]),
            Item(t, chart, Body.Mars, t.MarsInSign[(int)chart[Body.Mars].Sign]),
        }.AsReadOnly()));

        var growth = new List<ReadingItem>();
        foreach (var body in new[] { Body.Jupiter, Body.Saturn })
        {
            var planet = chart[body];
            // Jupiter and Saturn have no per-sign texts. They are described by their theme,
            // capitalized only when the language uses capitals, plus the sign and that sign's
            // style phrase.
            growth.Add(Item(t, chart, body, F(t.StyleOf, Cap(t, t.Theme[body]), Sign(t, planet.Sign), t.SignStyle[(int)planet.Sign])));
        }

        // Uranus, Neptune and Pluto share one generation item with no body attached.
        growth.Add(new ReadingItem(
            t.GenerationHeading,
            F(t.GenerationText, Sign(t, chart[Body.Uranus].Sign), Sign(t, chart[Body.Neptune].Sign), Sign(t, chart[Body.Pluto].Sign))));

        sections.Add(new ReadingSection(t.GrowthTitle, growth.AsReadOnly()));

        if (chart.HasHouses)
        {
            var houses = new List<ReadingItem>();
            // The filter relies on the Body enum order: only bodies up to NorthNode are listed.
            // p.House is 1-based, so its area phrase is HouseArea[House - 1].
            foreach (var p in chart.Points.Where(p => p.Body <= Body.NorthNode))
            {
                houses.Add(new ReadingItem(F(t.PlanetInHouse, t.BodyNames[p.Body], HouseNumber(t, p.House)), t.InHouse[p.Body] + " " + t.HouseArea[p.House - 1] + ".", p.Body));
            }

            sections.Add(new ReadingSection(t.HousesTitle, houses.AsReadOnly()));
        }

        // The first body must be up to Pluto. The second must be up to Pluto, or be the Ascendant
        // or Midheaven. At most the first ten qualifying aspects, in the chart's own order, are
        // kept.
        var aspects = chart.Aspects.Where(a => a.First <= Body.Pluto && (a.Second <= Body.Pluto || a.Second == Body.Ascendant || a.Second == Body.Midheaven)).Take(10)
            .Select(a => new ReadingItem(
                F(t.AspectHeading, t.BodyNames[a.First], t.AspectNames[a.Type], t.BodyNames[a.Second]),
                F(t.AspectText, t.BodyNames[a.First], Short(t, a.First), t.BodyNames[a.Second], Short(t, a.Second), t.AspectMeaning[a.Type]),
                a.First)).ToList();

        if (aspects.Count > 0)
        {
            sections.Add(new ReadingSection(t.AspectsTitle, aspects.AsReadOnly()));
        }

        var balance = new List<ReadingItem>();
        var elements = chart.ElementBalance;
        // OrderByDescending is stable, so when two elements tie for the highest count, the one
        // that comes first in ElementBalance's order is named dominant.
        var dominant = elements.OrderByDescending(kv => kv.Value).First();
        balance.Add(new ReadingItem(
            t.ElementsHeading,
            t.ElementDominant[(int)dominant.Key] + " " + string.Join(", ", elements.Select(kv => t.ElementNames[(int)kv.Key] + " " + kv.Value.ToString(System.Globalization.CultureInfo.InvariantCulture))) + "."));
        // Every element with a count of 0 or 1 gets its own item. When the language capitalizes,
        // the element name is lowercased so it reads mid-heading.
        foreach (var kv in elements.Where(kv => kv.Value <= 1))
        {
            balance.Add(new ReadingItem(F(t.LittleHeading, t.Capitalize ? t.ElementNames[(int)kv.Key].ToLowerInvariant() : t.ElementNames[(int)kv.Key]), t.ElementLacking[(int)kv.Key]));
        }

        var modalities = chart.ModalityBalance;
        // Ties between modalities resolve the same way, to the first in ModalityBalance's order.
        var modality = modalities.OrderByDescending(kv => kv.Value).First();
        balance.Add(new ReadingItem(t.ModalitiesHeading, t.ModalityDominant[(int)modality.Key]));

        sections.Add(new ReadingSection(t.BalanceTitle, balance.AsReadOnly()));

        return sections.AsReadOnly();
    }

    /// <summary>
    /// What a day holds: the moon first, then what is moving against the birth chart and how the
    /// areas line up.
    /// </summary>
    public static IReadOnlyList<ReadingSection> DailyReading(DailyForecast day, string? language = null)
    {
        if (day is null) throw new ArgumentNullException(nameof(day));
        var t = Texts.For(language);
        var sections = new List<ReadingSection>();

        var lead = new List<ReadingItem>
        {
            new(F(t.MoonTodayHeading, Sign(t, day.MoonSign), t.PhaseNames[(int)day.Phase]), t.MoonTodayInSign[(int)day.MoonSign], Body.Moon),
        };
        // An ingress item appears only when both the time and the sign are set and the sign
        // differs from the day's moon sign. The time is shown as 24-hour HH:mm.
        if (day.MoonIngress is { } entering && day.MoonIngressSign is { } into && into != day.MoonSign)
        {
            lead.Add(new ReadingItem(F(t.MoonEntersHeading, Sign(t, into), entering.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture)), t.MoonTodayInSign[(int)into], Body.Moon));
        }

        // A MoonHouse of 0 means no house, and any value above 0 is a 1-based index into
        // MoonTodayInHouse.
        if (day.MoonHouse > 0)
        {
            lead.Add(new ReadingItem(t.FocusHeading, t.MoonTodayInHouse[day.MoonHouse - 1]));
        }

        // The general section lists up to four fast-moving transits and then up to two slow ones.
        // Fast transits therefore come first whatever order For returns.
        foreach (var tr in day.For(LifeArea.General).Where(tr => DailyForecast.IsFast(tr.Moving)).Take(4))
        {
            lead.Add(TransitItem(t, tr));
        }

        foreach (var tr in day.For(LifeArea.General).Where(tr => !DailyForecast.IsFast(tr.Moving)).Take(2))
        {
            lead.Add(TransitItem(t, tr));
        }

        sections.Add(new ReadingSection(AreaTitle(t, LifeArea.General, day), lead.AsReadOnly()));

        foreach (var area in new[] { LifeArea.Love, LifeArea.Career, LifeArea.Health })
        {
            // Each other area takes up to three fast transits and then one slow one.
            var items = day.For(area).Where(tr => DailyForecast.IsFast(tr.Moving)).Take(3).Concat(day.For(area).Where(tr => !DailyForecast.IsFast(tr.Moving)).Take(1))
                .Select(tr => TransitItem(t, tr)).ToList();

            // An area with no transits gets a quiet item, so every area section has at least one
            // item.
            if (items.Count == 0)
            {
                items.Add(new ReadingItem(t.QuietHeading, t.QuietText[(int)area]));
            }

            sections.Add(new ReadingSection(AreaTitle(t, area, day), items.AsReadOnly()));
        }

        return sections.AsReadOnly();
    }

    private static string AreaTitle(Texts t, LifeArea area, DailyForecast day) =>
        t.AreaNames[(int)area] + " " + new string('★', day.Scores[area]) + new string('☆', 5 - day.Scores[area]);

    private static ReadingItem TransitItem(Texts t, Transit tr)
    {
        var heading = F(t.TransitHeading, t.BodyNames[tr.Moving], t.AspectNames[tr.Type], t.BodyNames[tr.Natal]);
        var text = F(t.TransitText, Subject(t, tr.Moving), t.TransitTone[tr.Moving], t.Theme[tr.Natal]) + " " + t.TransitAdvice[tr.Type];
        // A slow mover gets the slow note. A fast applying transit gets an hours note for the Moon
        // and a days note otherwise. A fast separating transit gets no note.
        if (!DailyForecast.IsFast(tr.Moving))
        {
            text += t.SlowNote;
        }
        else if (tr.IsApplying)
        {
            text += tr.Moving == Body.Moon ? t.BuildsHours : t.BuildsDays;
        }

        return new ReadingItem(heading, text, tr.Moving);
    }

    /// <summary>The moon's phase in words, in English.</summary>
    public static string PhaseName(MoonPhase phase) => Texts.English.PhaseNames[(int)phase];

    /// <summary>What a house is about, as a short phrase, in the language asked for.</summary>
    public static string HouseMeaning(int house, string? language = null)
    {
        if (house < 1 || house > 12) throw new ArgumentOutOfRangeException(nameof(house), "Use 1 to 12.");
        return Texts.For(language).HouseArea[house - 1];
    }

    /// <summary>A house in words, in the language asked for.</summary>
    public static string HouseName(int house, string? language = null)
    {
        if (house < 1 || house > 12) throw new ArgumentOutOfRangeException(nameof(house), "Use 1 to 12.");
        return Texts.For(language).HouseName[house - 1];
    }

    private static ReadingItem Item(Texts t, NatalChart chart, Body body, string text)
    {
        var point = chart[body];
        // A retrograde body gets " ℞" on its heading and the Retrograde note appended to its text.
        var heading = F(t.PlanetInSign, t.BodyNames[body], Sign(t, point.Sign)) + (point.IsRetrograde ? " ℞" : "");
        if (point.IsRetrograde)
        {
            text += t.Retrograde;
        }

        return new ReadingItem(heading, text, body);
    }

    private static string Sign(Texts t, Sign sign) => t.SignNames[(int)sign];
    /// <summary>
    /// The invariant culture keeps numbers the same whatever the current culture is.
    /// </summary>
    private static string F(string pattern, params object[] args) => string.Format(System.Globalization.CultureInfo.InvariantCulture, pattern, args);
    /// <summary>
    /// Only in English do the Sun and Moon take a leading "The".
    /// </summary>
    private static string Subject(Texts t, Body b) => t == Texts.English && (b == Body.Sun || b == Body.Moon) ? "The " + t.BodyNames[b] : t.BodyNames[b];
    /// <summary>
    /// Uses the language's short theme when it has one. Otherwise it strips a leading "your " from
    /// the full theme, so "your drive" becomes "drive".
    /// </summary>
    private static string Short(Texts t, Body b) => t.ThemeShort != null && t.ThemeShort.TryGetValue(b, out var s) ? s : t.Theme[b].StartsWith("your ", StringComparison.Ordinal) ? t.Theme[b][5..] : t.Theme[b];
    private static string Cap(Texts t, string s) => t.Capitalize && s.Length > 0 ? char.ToUpperInvariant(s[0]) + s[1..] : s;

    /// <summary>
    /// English gets ordinal suffixes: 1st, 2nd, 3rd, 4th, and 11th, 12th, 13th through the n % 100
    /// check. Other languages get the bare number.
    /// </summary>
    private static string HouseNumber(Texts t, int n) => t != Texts.English ? n.ToString(System.Globalization.CultureInfo.InvariantCulture) : n.ToString(System.Globalization.CultureInfo.InvariantCulture) + (n % 100 is >= 11 and <= 13 ? "th" : n % 10 is 1 ? "st" : n % 10 is 2 ? "nd" : n % 10 is 3 ? "rd" : "th");

    /// <summary>The languages there are words for.</summary>
    public static IReadOnlyList<string> Languages { get; } = new[] { "en", "he" };
}
