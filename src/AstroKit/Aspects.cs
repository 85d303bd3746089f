namespace AstroKit;

public static class Aspects
{
    public static double AngleOf(AspectType type) => type switch
    {
        AspectType.Sextile => 60,
        AspectType.Square => 90,
        AspectType.Trine => 120,
        AspectType.Opposition => 180,
        _ => 0
    };

    /// <summary>Largest orb, in degrees, for an aspect on a natal chart. The luminaries
    /// hold a little wider; the node and the angles a little tighter.</summary>
    public static double NatalOrb(AspectType type, Body a, Body b)
    {
        // Opposition takes the fallback arm, so it gets 8. Both adjustments can apply at once, so
        // Sun square Ascendant stays at 7 + 2 - 2 = 7.
        double orb = type switch { AspectType.Conjunction => 8, AspectType.Sextile => 5,
                                   AspectType.Square => 7, AspectType.Trine => 7, _ => 8 };
        static bool wide(Body x) => x is Body.Sun or Body.Moon;
        static bool tight(Body x) => x is Body.NorthNode or Body.Ascendant or Body.Midheaven;
        // Each adjustment is added at most once, so Sun–Moon gets +2, not +4.
        if (wide(a) || wide(b)) orb += 2;
        if (tight(a) || tight(b)) orb -= 2;
        return orb;
    }

    /// <summary>The aspect a pair of longitudes makes, or null. Exposed for forecasts.</summary>
    internal static (AspectType Type, double Orb)? Find(double lonA, double lonB,
                                                        Func<AspectType, double> maxOrb)
    {
        double d = Math.Abs(Internal.Astro.Diff(lonA, lonB));
        (AspectType, double)? best = null;
        // The order decides ties: a later type must be strictly closer to replace an earlier one.
        foreach (var type in new[] { AspectType.Conjunction, AspectType.Sextile, AspectType.Square,
                                     AspectType.Trine, AspectType.Opposition })
        {
            double orb = Math.Abs(d - AngleOf(type));
            // Each type has its own limit, so a pair can fall outside one type's orb but inside
            // another's.
            if (orb > maxOrb(type)) continue;
            if (best is null || orb < best.Value.Item2) best = (type, orb);
        }
        return best;
    }

    /// <summary>True when, moving at the given rates, the two points close the gap.</summary>
    internal static bool Applying(double lonA, double speedA, double lonB, double speedB, AspectType type)
    {
        // A fixed step of 0.01 day. Equal orbs now and after the step count as not applying, which
        // covers two stationary points.
        const double step = 0.01; // a hundredth of a day ahead
        double now = Math.Abs(Math.Abs(Internal.Astro.Diff(lonA, lonB)) - AngleOf(type));
        double next = Math.Abs(Math.Abs(Internal.Astro.Diff(lonA + speedA * step, lonB + speedB * step)) - AngleOf(type));
        return next < now;
    }
}
