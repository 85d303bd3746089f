using System.Globalization;

namespace AstroKit;

/// <summary>The twelve zodiac signs.</summary>
public enum Sign { Aries, Taurus, Gemini, Cancer, Leo, Virgo, Libra, Scorpio, Sagittarius, Capricorn, Aquarius, Pisces }

/// <summary>
/// The bodies AstroKit places in a chart: the heavens and the angles.
/// </summary>
public enum Body 
{ Sun, Moon, Mercury, Venus, Mars, Jupiter, Saturn, Uranus, Neptune, Pluto, NorthNode, Ascendant, Midheaven }

/// <summary>The classical element of a sign.</summary>
public enum Element { Fire, Earth, Air, Water }

/// <summary>The classical modality of a sign.</summary>
public enum Modality { Cardinal, Fixed, Mutable }

/// <summary>The angle two chart points make; None when they make no aspect.</summary>
public enum AspectType { None, Conjunction, Sextile, Square, Trine, Opposition }

/// <summary>The eight phases of the Moon, in 45° steps of its distance from the Sun.</summary>
public enum MoonPhase { NewMoon, WaxingCrescent, FirstQuarter, WaxingGibbous, FullMoon, WaningGibbous, LastQuarter, WaningCrescent }

/// <summary>The areas of life a daily forecast scores.</summary>
public enum LifeArea { General, Love, Career, Health }

/// <summary>How a chart is divided into twelve houses.</summary>
public enum HouseSystem { Placidus, WholeSign, Equal, Porphyry }

/// <summary>
/// The zodiac as an ordered, circular arrangement of signs.
/// </summary>
public static class Zodiac
{
    /// <summary>
    /// Both glyph arrays are indexed by enum value, so their order must follow the Sign and Body
    /// declarations.
    /// </summary>
    private static readonly string[] SignGlyphs =
        ["♈", "♉", "♊", "♋", "♌", "♍", "♎", "♏", "♐", "♑", "♒", "♓"];

    private static readonly string[] BodyGlyphs =
        ["☉", "☽", "☿", "♀", "♂", "♃", "♄", "♅", "♆", "♇", "☊", "AC", "MC"];

    /// <summary>
    /// The node and the angles are left out. Lazy builds the list once, even under concurrent first
    /// access.
    /// </summary>
    private static readonly Lazy<IReadOnlyList<Body>> LazyPlanets =
        new(() => new List<Body>
        {
            Body.Sun, Body.Moon,
            Body.Mercury, Body.Venus, Body.Mars,
            Body.Jupiter, Body.Saturn,
            Body.Uranus, Body.Neptune, Body.Pluto
        }.AsReadOnly());

    /// <summary>The seven classical planets plus the three slow outer planets.</summary>
    public static IReadOnlyList<Body> Planets => LazyPlanets.Value;

    /// <summary>The sign a longitude falls within.</summary>
    public static Sign SignOf(double longitude) =>
        (Sign)((int)Math.Floor(Normalize(longitude) / 30.0) % 12);

    /// <summary>The degree within its sign (0-30).</summary>
    public static double DegreeInSign(double longitude) => Normalize(longitude) % 30.0;

    /// <summary>The element of a sign.</summary>
    public static Element ElementOf(Sign sign) => (Element)((int)sign % 4);

    /// <summary>The modality of a sign.</summary>
    public static Modality ModalityOf(Sign sign) => (Modality)((int)sign % 3);

    /// <summary>The planetary ruler of a sign.</summary>
    public static Body RulerOf(Sign sign) => sign switch
    {
        Sign.Aries => Body.Mars,
        Sign.Taurus => Body.Venus,
        Sign.Gemini or Sign.Virgo => Body.Mercury,
        Sign.Cancer => Body.Moon,
        Sign.Leo => Body.Sun,
        Sign.Libra => Body.Venus,
        Sign.Scorpio => Body.Pluto,
        Sign.Sagittarius => Body.Jupiter,
        Sign.Capricorn => Body.Saturn,
        Sign.Aquarius => Body.Uranus,
        _ => Body.Neptune
    };

    /// <summary>The glyph of a sign.</summary>
    public static string Glyph(Sign sign) => SignGlyphs[(int)sign];

    /// <summary>The glyph of a body.</summary>
    public static string Glyph(Body body) => BodyGlyphs[(int)body];

    /// <summary>The display name of a body.</summary>
    public static string NameOf(Body body) => body switch
    {
        Body.NorthNode => "North Node",
        _ => body.ToString()
    };

    /// <summary>Formats a longitude as a sign position, e.g. <c>3°59' ♈</c>.</summary>
    public static string Format(double longitude, bool glyph = false)
    {
        // The 1e-7 arc-minute nudge lets a value a hair under a whole minute floor to that minute.
        // 3.99° is 239.4′, which prints as 3°59'.
        var arcMinutes = (int)Math.Floor(DegreeInSign(longitude) * 60.0 + 1e-7);
        // The nudge can reach 1800′; the clamp prints 29°59' instead of 30°00'.
        if (arcMinutes >= 1800) arcMinutes = 1799;
        var sign = SignOf(longitude);
        return string.Format(
            CultureInfo.InvariantCulture,
            "{0}°{1:00}' {2}",
            arcMinutes / 60,
            arcMinutes % 60,
            glyph ? Glyph(sign) : sign.ToString());
    }

    /// <summary>The tropical sun sign on a given month and day.</summary>
    public static Sign SunSignOn(int month, int day)
    {
        // Each cusp is month·100 + day, the first day of a sign: 120 is 20 January, Aquarius.
        // Index i maps to sign (i + 10) % 12. The dates are fixed for every year, and month and
        // day are not checked.
        var cusps = new[] { 120, 219, 321, 420, 521, 621, 723, 823, 923, 1023, 1122, 1222 };
        int date = month * 100 + day;
        for (int i = cusps.Length - 1; i >= 0; i--)
            if (date >= cusps[i]) return (Sign)((i + 10) % 12);
        return Sign.Capricorn;
    }

    internal static double Normalize(double deg)
    {
        // C#'s % keeps the dividend's sign: −30 % 360 is −30, which becomes 330.
        double r = deg % 360.0;
        return r < 0 ? r + 360.0 : r;
    }
}
