/*
 * Casts a natal chart and answers sky-position queries from the bundled model. Calculate converts
 * the birth moment to a Julian day and, only when the time is known, derives the angles and twelve
 * cusps. It then places each real body into a house and pairs every two points into aspects with
 * natal orbs. Positions is the shared source of longitude, latitude and speed for Calculate and
 * PositionsAt. Longitude maps each body to its model routine. HouseOf turns a longitude and the
 * cusp list into a house number.
 */
using AstroKit.Internal;

namespace AstroKit;

/// <summary>Computes charts from the bundled planetary model. See Internal.Astro for
/// the mathematics and its stated limits.</summary>
public static class ChartCalculator
{
    public static NatalChart Calculate(BirthData birth, HouseSystem houses = HouseSystem.Placidus)
    {
        if (birth is null) throw new ArgumentNullException(nameof(birth));

        double jd = Astro.JulianDay(birth.Moment.UtcDateTime);
        var cusps = new List<double>();
        var system = houses;
        double asc = 0, mc = 0;

        if (birth.TimeKnown)
        {
            // Obliquity takes the TT day, while the sidereal angle below takes the UT day.
            double eps = Astro.Obliquity(Astro.ToTT(jd));
            double ramc = Astro.Ramc(jd, birth.Longitude);
            asc = Astro.Ascendant(ramc, eps, birth.Latitude);
            mc = Astro.Midheaven(ramc, eps);

            // Index 0 is unused so that h[i] is the cusp of house i.
            var h = new double[13];
            switch (houses)
            {
                case HouseSystem.Placidus:
                    // When Placidus cannot produce cusps, Porphyry is used instead, and the
                    // returned chart reports Porphyry, not the requested system.
                    if (!Astro.PlacidusCusps(ramc, eps, birth.Latitude, h))
                    {
                        system = HouseSystem.Porphyry;
                        Astro.PorphyryCusps(asc, mc, h);
                    }
                    break;
                case HouseSystem.Porphyry:
                    Astro.PorphyryCusps(asc, mc, h);
                    break;
                case HouseSystem.Equal:
                    for (int i = 1; i <= 12; i++) h[i] = Astro.Norm(asc + 30 * (i - 1));
                    break;
                default: // Whole sign
                    // Each house is a whole sign starting from the Ascendant's sign; for example,
                    // an Ascendant at 95.3° gives cusps 90°, 120°, 150°, and so on.
                    for (int i = 1; i <= 12; i++) h[i] = Astro.Norm(Math.Floor(asc / 30) * 30 + 30 * (i - 1));
                    break;
            }
            for (int i = 1; i <= 12; i++) cusps.Add(h[i]);
        }

        var points = new List<ChartPoint>();
        foreach (var (body, lon, lat, speed) in Positions(jd))
        {
            points.Add(new ChartPoint(body, lon, lat, speed, HouseOf(lon, cusps)));
        }

        if (birth.TimeKnown)
        {
            // Under every system here, cusp 1 is either the Ascendant itself or the start of its
            // sign, so it is placed in house 1 directly.
            points.Add(new ChartPoint(Body.Ascendant, asc, 0, 0, 1));
            points.Add(new ChartPoint(Body.Midheaven, mc, 0, 0, HouseOf(mc, cusps)));
        }

        var aspects = new List<Aspect>();
        for (int i = 0; i < points.Count; i++)
        {
            for (int j = i + 1; j < points.Count; j++)
            {
                var a = points[i]; var b = points[j];
                // Two angles are never paired with each other.
                if ((a.Body is Body.Ascendant or Body.Midheaven) && (b.Body is Body.Ascendant or Body.Midheaven)) continue;
                // The node is added before the angles, so this ordering is the only one that needs
                // checking.
                if (a.Body == Body.NorthNode && b.Body is Body.Ascendant or Body.Midheaven) continue;
                var hit = Aspects.Find(a.Longitude, b.Longitude, t => Aspects.NatalOrb(t, a.Body, b.Body));
                if (hit is null) continue;
                aspects.Add(new Aspect(a.Body, b.Body, hit.Value.Type, hit.Value.Orb,
                                       Aspects.Applying(a.Longitude, a.Speed, b.Longitude, b.Speed, hit.Value.Type)));
            }
        }

        // Aspects are sorted by orb, tightest first.
        return new NatalChart(birth, system, points.AsReadOnly(), cusps.AsReadOnly(),
                              aspects.OrderBy(x => x.Orb).ToList().AsReadOnly());
    }

    /// <summary>The sky at one instant: every body's ecliptic longitude, latitude and
    /// speed in degrees per day, in chart order.</summary>
    public static IReadOnlyList<ChartPoint> PositionsAt(DateTime utc)
    {
        // Unspecified times are taken as UTC unchanged.
        if (utc.Kind == DateTimeKind.Local) utc = utc.ToUniversalTime();
        return Positions(Astro.JulianDay(utc))
            .Select(p => new ChartPoint(p.Body, p.Longitude, p.Latitude, p.Speed, 0))
            .ToList()
            .AsReadOnly();
    }

    /// <summary>Ecliptic longitude of a single body at an instant, in degrees, with the
    /// same bundled model as the positions.</summary>
    public static double LongitudeAt(Body body, DateTime utc)
    {
        double jd = Astro.JulianDay(utc);
        double tt = Astro.ToTT(jd);
        return Longitude(body, tt, out _);
    }

    /// <summary>Each real body's position and speed, the latter by central difference.</summary>
    internal static IEnumerable<(Body Body, double Longitude, double Latitude, double Speed)> Positions(double jdUT)
    {
        double tt = Astro.ToTT(jdUT);
        foreach (var body in new[] { Body.Sun, Body.Moon, Body.Mercury, Body.Venus, Body.Mars, Body.Jupiter,
                                     Body.Saturn, Body.Uranus, Body.Neptune, Body.Pluto, Body.NorthNode })
        {
            double lon = Longitude(body, tt, out double lat);
            // central difference: half a day either side (a twentieth for the Moon), in degrees per day
            double half = body == Body.Moon ? 0.05 : 0.5;
            double a = Longitude(body, tt + half, out _);
            double b = Longitude(body, tt - half, out _);
            // The difference goes through Astro.Diff, not plain subtraction.
            yield return (body, lon, lat, Astro.Diff(a, b) / (2 * half));
        }
    }

    private static double Longitude(Body body, double tt, out double latitude)
    {
        latitude = 0;
        switch (body)
        {
            // Only the Moon and the planets report a latitude; the Sun and the node leave it at
            // zero.
            case Body.Sun: return Astro.Sun(tt, out _);
            case Body.Moon: return Astro.Moon(tt, out latitude);
            case Body.NorthNode: return Astro.TrueNode(tt);
            case Body.Mercury: return Astro.Planet(0, tt, out latitude, out _);
            case Body.Venus: return Astro.Planet(1, tt, out latitude, out _);
            case Body.Mars: return Astro.Planet(3, tt, out latitude, out _);
            case Body.Jupiter: return Astro.Planet(4, tt, out latitude, out _);
            case Body.Saturn: return Astro.Planet(5, tt, out latitude, out _);
            case Body.Uranus: return Astro.Planet(6, tt, out latitude, out _);
            case Body.Neptune: return Astro.Planet(7, tt, out latitude, out _);
            case Body.Pluto: return Astro.Planet(8, tt, out latitude, out _);
            // The angles and any other body reach this branch.
            default: throw new ArgumentOutOfRangeException(nameof(body), "Angles depend on a place; cast a chart for them.");
        }
    }

    /// <summary>House number 1-12 for a longitude, given cusps starting at house 1.
    /// Returns 0 when there are no cusps.</summary>
    internal static int HouseOf(double longitude, IReadOnlyList<double> cusps)
    {
        // Any count other than twelve, including the empty list of a chart without a birth time,
        // gives house 0.
        if (cusps.Count != 12) return 0;
        for (int i = 0; i < 12; i++)
        {
            // The span is measured forward around the circle, so a house that crosses 0° works.
            // For example, with cusps at 350° and 20°, a longitude of 5° gives Norm(5−350)=15,
            // which is less than 30, so it falls in house 1.
            double start = cusps[i], end = Astro.Norm(cusps[(i + 1) % 12] - start);
            if (Astro.Norm(longitude - start) < end) return i + 1;
        }
        // Reached only if no span contains the longitude; house 1 is returned.
        return 1;
    }
}
