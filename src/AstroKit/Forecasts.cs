namespace AstroKit;

public static class Forecasts
{
    /// <summary>The sky at noon on the given local day, as it acts on the chart's points.</summary>
    public static DailyForecast ForDay(NatalChart natal, DateTime date, TimeSpan utcOffset)
    {
        if (natal is null) throw new ArgumentNullException(nameof(natal));

        // Local noon shifted to UTC. With an offset of +02:00, noon becomes 10:00 UTC.
        var sky = ChartCalculator.PositionsAt(
            DateTime.SpecifyKind(date.Date.AddHours(12) - utcOffset, DateTimeKind.Utc));

        // First throws if the sky lacks the Moon or the Sun.
        var moon = sky.First(p => p.Body == Body.Moon);
        var sun = sky.First(p => p.Body == Body.Sun);
        double elongation = Internal.Astro.Norm(moon.Longitude - sun.Longitude);
        // The +22.5 centres each phase on a multiple of 45°. With elongation 350: 372.5 / 45
        // floors to 8, and % 8 wraps it back to phase 0.
        var phase = (MoonPhase)((int)Math.Floor((elongation + 22.5) / 45) % 8);
        // 0 at elongation 0°, 0.5 at 90°, 1 at 180°.
        double illumination = (1 - Math.Cos(elongation * Math.PI / 180)) / 2;

        // Every body but the node against every natal point, counting only what a day turns up.
        var transits = new List<Transit>();
        foreach (var m in sky.Where(p => p.Body != Body.NorthNode))
        {
            foreach (var point in natal.Points)
            {
                // The Moon gets 6° and the others 1.5°. Sextiles get 80% of that: 4.8° and 1.2°.
                double max = m.Body == Body.Moon ? 6 : 1.5;
                var hit = Aspects.Find(m.Longitude, point.Longitude,
                                       t => t == AspectType.Sextile ? max * 0.8 : max);
                if (hit is null) continue;
                // The natal point is held still (speed 0), so only the moving body decides
                // applying.
                transits.Add(new Transit(m.Body, point.Body, hit.Value.Type, hit.Value.Orb,
                    Aspects.Applying(m.Longitude, m.Speed, point.Longitude, 0, hit.Value.Type),
                    AreasOf(m.Body, point.Body, natal)));
            }
        }
        // OrderBy is stable, so equal groups and orbs keep insertion order.
        transits = transits
            .OrderBy(t => t.Moving == Body.Moon ? 0 : DailyForecast.IsFast(t.Moving) ? 1 : 2)
            .ThenBy(t => t.Orb)
            .ToList();

        int moonHouse = natal.HouseOf(moon.Longitude);

        var scores = new Dictionary<LifeArea, int>();
        foreach (LifeArea area in Enum.GetValues(typeof(LifeArea)))
        {
            // Start from 3. A transit adds rate × effect × closeness. Venus trine at 0.5° on Love
            // gives 0.9 × 1.4 × (1 - 0.25) = 0.945. The closeness divisors (8 and 2) exceed the
            // orb limits (6 and 1.5), so closeness never drops below 0.25.
            double score = 3;
            foreach (var t in transits.Where(t => t.Areas.Contains(area)))
            {
                score += (DailyForecast.IsFast(t.Moving) ? .9 : .45) * Effect(t)
                         * (1.0 - t.Orb / (t.Moving == Body.Moon ? 8 : 2))
                         * (area == LifeArea.General ? .7 : 1);
            }
            // General has no houses, so it never gets this bonus.
            if (moonHouse > 0 && HousesOf(area).Contains(moonHouse)) score += .3;
            // Math.Round rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4. The result is
            // then clamped to 1–5.
            scores[area] = (int)Math.Max(1, Math.Min(5, Math.Round(score)));
        }

        // The Moon's next change of sign within one day from local midnight.
        var start = DateTime.SpecifyKind(date.Date - utcOffset, DateTimeKind.Utc);
        // Searches from local midnight (in UTC) for one day.
        var ingress = NextSignChange(Body.Moon, start, TimeSpan.FromDays(1));
        // The ingress returns to local wall time. The sign is read a minute after the crossing so
        // it falls clearly inside the new sign.
        return new DailyForecast(date.Date, moon.Sign, moonHouse, phase, illumination,
                                 transits.AsReadOnly(), scores, sky,
                                 ingress is null ? null : DateTime.SpecifyKind(ingress.Value + utcOffset, DateTimeKind.Unspecified),
                                 ingress is null ? null : Zodiac.SignOf(ChartCalculator.LongitudeAt(Body.Moon, ingress.Value.AddMinutes(1))));
    }

    static double Weight(Body b) => b == Body.Moon ? 1 : DailyForecast.IsFast(b) ? 2 : 3;

    /// <summary>Whether a transit lifts a reading (positive) or weighs on it (negative),
    /// from the aspect and the moving body. An editorial mapping, not a verdict.</summary>
    static double Effect(Transit t)
    {
        // Venus and Jupiter lift. Saturn, Mars and Pluto strain.
        bool growth = t.Moving is Body.Venus or Body.Jupiter;
        bool strain = t.Moving is Body.Saturn or Body.Mars or Body.Pluto;
        // Conjunctions depend on the moving body. Then Venus conjunction is 1.4, Mars square is
        // -1.3, and Saturn trine stays at 1.0.
        double e = t.Type switch
        {
            AspectType.Trine => 1.0,
            AspectType.Sextile => 0.7,
            AspectType.Square => -1.0,
            AspectType.Opposition => -0.7,
            _ => growth ? 1.0 : strain ? -0.7 : 0.3,
        };
        if (growth) e += .4;
        if (strain && e < 0) e -= .3;
        // The Moon is scaled last, so its adjustments are reduced too.
        if (t.Moving == Body.Moon) e *= .8;
        return e;
    }

    /// <summary>
    /// General maps to no houses.
    /// </summary>
    static int[] HousesOf(LifeArea area) => area switch
    {
        LifeArea.Love => [5, 7, 8],
        LifeArea.Career => [2, 6, 10],
        LifeArea.Health => [1, 6, 12],
        _ => [],
    };

    static IReadOnlyList<LifeArea> AreasOf(Body moving, Body natal, NatalChart chart)
    {
        bool Love() => moving is Body.Venus || natal is Body.Venus
            || (natal == Body.Moon && moving is Body.Saturn or Body.Mars or Body.Jupiter or Body.Moon)
            || (moving == Body.Mars && natal == Body.Venus)
            || Rules(chart, natal, 5, 7);

        // The `is … or …` pattern covers the whole list of moving bodies before && applies.
        bool Career() => moving is Body.Saturn or Body.Jupiter or Body.Sun or Body.Mercury or Body.Mars or Body.Pluto
            && (natal is Body.Sun or Body.Saturn or Body.Jupiter or Body.Mercury or Body.Midheaven or Body.Mars
                || Rules(chart, natal, 2, 6, 10));

        bool Health() => moving is Body.Mars or Body.Sun or Body.Saturn or Body.Moon
            && (natal is Body.Sun or Body.Mars or Body.Ascendant or Body.Moon
                || Rules(chart, natal, 1, 6));

        // General always comes first, so every transit counts toward it.
        var areas = new List<LifeArea> { LifeArea.General };
        if (Love()) areas.Add(LifeArea.Love);
        if (Career()) areas.Add(LifeArea.Career);
        if (Health()) areas.Add(LifeArea.Health);
        return areas.AsReadOnly();
    }

    /// <summary>Whether the body rules the sign on any of the given houses' cusps,
    /// using this chart's own cusps.</summary>
    static bool Rules(NatalChart chart, Body body, params int[] houses) =>
        chart.HasHouses && houses.Any(h => Zodiac.RulerOf(Zodiac.SignOf(chart.Cusps[h - 1])) == body);

    /// <summary>The instant a body next crosses a sign boundary after <paramref name="fromUtc"/>,
    /// searched across at most the given span and resolved to the nearest minute; null when
    /// no crossing happens inside the span.</summary>
    public static DateTime? NextSignChange(Body body, DateTime fromUtc, TimeSpan within)
    {
        // Hourly samples for the Moon, half-daily for the rest. A sign entered and left within one
        // step is not seen.
        double step = body == Body.Moon ? 1.0 / 24 : .5;
        var sign = Zodiac.SignOf(ChartCalculator.LongitudeAt(body, fromUtc));

        // When the span is shorter than one step, the loop never runs and null is returned.
        for (double d = step; d <= within.TotalDays; d += step)
        {
            var t = fromUtc.AddDays(d);
            // Any sign other than the starting one counts, including a retrograde return to the
            // previous sign.
            if (Zodiac.SignOf(ChartCalculator.LongitudeAt(body, t)) == sign) continue;

            // The bracket keeps lo in the old sign and hi in a new one throughout.
            var lo = fromUtc.AddDays(d - step);
            var hi = t;
            // Thirty halvings of one hour leave about 3.4 µs.
            for (int i = 0; i < 30; i++) // enough bisection to the minute and beyond
            {
                var mid = lo.AddTicks((hi - lo).Ticks / 2);
                if (Zodiac.SignOf(ChartCalculator.LongitudeAt(body, mid)) == sign) lo = mid; else hi = mid;
            }
            // hi is the first bracketed instant not in the old sign. It keeps fromUtc's Kind.
            return hi;
        }
        return null;
    }
}
