namespace AstroKit;

/// <summary>What the sky does to a chart over one day.</summary>
public sealed class DailyForecast
{
    /// <summary>
    /// Forecasts passes MoonIngress and MoonIngressSign either both set or both null.
    /// </summary>
    internal DailyForecast(DateTime date, Sign moonSign, int moonHouse, MoonPhase phase,
                           double illumination, IReadOnlyList<Transit> transits,
                           IReadOnlyDictionary<LifeArea, int> scores, IReadOnlyList<ChartPoint> sky,
                           DateTime? moonIngress, Sign? moonIngressSign)
    {
        Date = date;
        MoonSign = moonSign;
        MoonHouse = moonHouse;
        Phase = phase;
        Illumination = illumination;
        Transits = transits;
        Scores = scores;
        Sky = sky;
        MoonIngress = moonIngress;
        MoonIngressSign = moonIngressSign;
    }

    /// <summary>
    /// The local calendar day, with the time part stripped.
    /// </summary>
    public DateTime Date { get; }
    public Sign MoonSign { get; }
    /// <summary>
    /// 0 when the natal chart has no houses.
    /// </summary>
    public int MoonHouse { get; }
    /// <summary>
    /// One of eight phases, each centred on a multiple of 45° of Moon–Sun elongation.
    /// </summary>
    public MoonPhase Phase { get; }

    /// <summary>Fraction of the disc lit at noon on the chart's day, 0 to 1.</summary>
    public double Illumination { get; }

    /// <summary>Moon transits first, then the other fast bodies, then the slow ones;
    /// closest orb first within each group.</summary>
    public IReadOnlyList<Transit> Transits { get; }

    /// <summary>Per area, 1 (a demanding day) to 5 (an easy one). A reading of the
    /// transits this model draws; it asserts nothing about the reader beyond them.</summary>
    public IReadOnlyDictionary<LifeArea, int> Scores { get; }

    /// <summary>Where the real bodies sit at noon on the chart's day.</summary>
    public IReadOnlyList<ChartPoint> Sky { get; }

    /// <summary>When, in local time, the Moon leaves the sign it is in at the start of
    /// the day, and what it enters. Null when it stays in that sign for the whole day.</summary>
    public DateTime? MoonIngress { get; }

    /// <summary>
    /// Null exactly when MoonIngress is null. Otherwise it is the sign read one minute after the
    /// crossing.
    /// </summary>
    public Sign? MoonIngressSign { get; }

    /// <summary>Sun, Moon, Mercury, Venus and Mars: the bodies that move enough to
    /// matter over a day.</summary>
    public static bool IsFast(Body moving) => moving switch
    {
        Body.Sun or Body.Moon or Body.Mercury or Body.Venus or Body.Mars => true,
        _ => false,
    };

    /// <summary>Transits that touch the given area, for a caller's own rendering.</summary>
    public IEnumerable<Transit> For(LifeArea area) => Transits.Where(t => t.Areas.Contains(area));
}
