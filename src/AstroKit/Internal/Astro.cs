namespace AstroKit.Internal;

/// <summary>
/// The bundled planetary model. Every longitude is geocentric and tropical: ecliptic of date,
/// true equinox of date (nutation included), as astrology reads it.
/// <list type="bullet">
/// <item>Time: Julian Day from UTC; ΔT from the Espenak and Meeus polynomials (1800–2150, a
/// parabola outside).</item>
/// <item>Sun: Meeus, Astronomical Algorithms, ch. 25 (low accuracy), with aberration.</item>
/// <item>Moon: the main terms of Meeus ch. 47 (ELP-2000/82 truncated); the true node is the
/// mean node with its five largest periodic terms.</item>
/// <item>Planets: Standish's Keplerian elements for approximate positions of the major
/// planets (JPL, table for 1800–2050), light-time corrected, precessed from J2000 to the date.</item>
/// <item>Angles and houses: sidereal time from IAU 1982, Placidus by iteration on the
/// semi-arcs, Porphyry by trisection.</item>
/// </list>
/// Limits, against a precise ephemeris from 1900 to 2100: the Sun within about 0.01°, the Moon
/// within 0.3° (usually under 0.05°), planets within 0.25° from 1900 to 2050 (Saturn up to 0.4°
/// by 2100; Jupiter and Saturn are the worst, and the error grows outside 1800–2050), the node
/// within 0.3°. Placidus has no answer where the ecliptic does not rise and set everywhere
/// (|latitude| ≥ 90° − ε).
/// </summary>
internal static class Astro
{
    /// <summary>
    /// Every trig helper below takes degrees; Math.Sin and Math.Cos take radians, so each call
    /// converts through this factor.
    /// </summary>
    const double Rad = Math.PI / 180;
    const double J2000 = 2451545.0;

    static double Sin(double deg) => Math.Sin(deg * Rad);
    static double Cos(double deg) => Math.Cos(deg * Rad);
    /// <summary>
    /// Julian centuries of 36525 days from J2000.0, the time argument of every polynomial in this
    /// class.
    /// </summary>
    static double Centuries(double jd) => (jd - J2000) / 36525;

    /// <summary>
    /// Subtracting DateTimes ignores their Kind, so a Local value is read as if its clock time were
    /// UTC. Midnight UTC on 2000-01-01 gives 2451544.5.
    /// </summary>
    public static double JulianDay(DateTime utc) =>
        J2000 + (utc - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).Ticks / (double)TimeSpan.TicksPerDay;

    /// <summary>Terrestrial Time from Universal Time: adds ΔT (Espenak and Meeus, 2006).</summary>
    public static double ToTT(double jdUT)
    {
        // The decimal year assumes 365.25-day years. It is close enough to pick a ΔT segment and
        // evaluate it.
        double y = 2000 + (jdUT - J2000) / 365.25, t, dt;
        // Before 1800 and from 2150 on, ΔT is a parabola in centuries from 1820. At y = 1700, u =
        // −1.2, so ΔT = −20 + 46.08 = 26.08 s.
        if (y < 1800 || y >= 2150)
        {
            double u = (y - 1820) / 100;
            dt = -20 + 32 * u * u;
        }
        else if (y < 1860)
        {
            t = y - 1800;
            dt = 13.72 - 0.332447 * t + 0.0068612 * t * t + 0.0041116 * Math.Pow(t, 3) - 0.00037436 * Math.Pow(t, 4)
                 + 0.0000121272 * Math.Pow(t, 5) - 0.0000001699 * Math.Pow(t, 6) + 0.000000000875 * Math.Pow(t, 7);
        }
        else if (y < 1900)
        {
            t = y - 1860;
            dt = 7.62 + 0.5737 * t - 0.251754 * t * t + 0.01680668 * Math.Pow(t, 3)
                 - 0.0004473624 * Math.Pow(t, 4) + Math.Pow(t, 5) / 233174;
        }
        else if (y < 1920)
        {
            t = y - 1900;
            dt = -2.79 + 1.494119 * t - 0.0598939 * t * t + 0.0061966 * Math.Pow(t, 3) - 0.000197 * Math.Pow(t, 4);
        }
        else if (y < 1941)
        {
            t = y - 1920;
            dt = 21.20 + 0.84493 * t - 0.076100 * t * t + 0.0020936 * Math.Pow(t, 3);
        }
        else if (y < 1961)
        {
            // This segment covers 1941–1960 but is centred on 1950, so t runs from −9 to 10.
            t = y - 1950;
            dt = 29.07 + 0.407 * t - t * t / 233 + Math.Pow(t, 3) / 2547;
        }
        else if (y < 1986)
        {
            t = y - 1975;
            dt = 45.45 + 1.067 * t - t * t / 260 - Math.Pow(t, 3) / 718;
        }
        else if (y < 2005)
        {
            t = y - 2000;
            dt = 63.86 + 0.3345 * t - 0.060374 * t * t + 0.0017275 * Math.Pow(t, 3)
                 + 0.000651814 * Math.Pow(t, 4) + 0.00002373599 * Math.Pow(t, 5);
        }
        else if (y < 2050)
        {
            t = y - 2000;
            dt = 62.92 + 0.32217 * t + 0.005589 * t * t;
        }
        else
        {
            double u = (y - 1820) / 100;
            // The last term shrinks to zero at 2150, so this segment meets the outer parabola
            // without a jump. At y = 2100, ΔT = 230.88 − 28.14 = 202.74 s.
            dt = -20 + 32 * u * u - 0.5628 * (2150 - y);
        }
        // ΔT is in seconds; dividing by 86400 turns it into days.
        return jdUT + dt / 86400;
    }

    /// <summary>Nutation in longitude and in obliquity, degrees: the four largest terms.</summary>
    static (double Longitude, double Obliquity) Nutation(double jdTT)
    {
        double t = Centuries(jdTT);
        double node = 125.04452 - 1934.136261 * t, sun = 280.4665 + 36000.7698 * t, moon = 218.3165 + 481267.8813 * t;
        // The coefficients are arcseconds; dividing by 3600 gives degrees.
        return ((-17.20 * Sin(node) - 1.32 * Sin(2 * sun) - 0.23 * Sin(2 * moon) + 0.21 * Sin(2 * node)) / 3600,
                (9.20 * Cos(node) + 0.57 * Cos(2 * sun) + 0.10 * Cos(2 * moon) - 0.09 * Cos(2 * node)) / 3600);
    }

    /// <summary>True obliquity of the ecliptic, degrees (Meeus 22.2 plus nutation).</summary>
    public static double Obliquity(double jdTT)
    {
        double t = Centuries(jdTT);
        // The constant is the mean obliquity at J2000. Adding nutation in obliquity makes it the
        // true obliquity of date.
        return 23.4392911 - (46.8150 * t + 0.00059 * t * t - 0.001813 * t * t * t) / 3600 + Nutation(jdTT).Obliquity;
    }

    /// <summary>Right ascension of the MC: Greenwich mean sidereal time plus east longitude.</summary>
    public static double Ramc(double jdUT, double longitude)
    {
        double t = Centuries(jdUT);
        // Sidereal time is driven by UT, not TT. East longitude is positive and is added straight
        // onto Greenwich sidereal time.
        return Norm(280.46061837 + 360.98564736629 * (jdUT - J2000) + 0.000387933 * t * t - t * t * t / 38710000 + longitude);
    }

    /// <summary>
    /// Gives the ecliptic longitude whose right ascension is ramc. Atan2 keeps the result in the
    /// same quadrant as the input, so Placidus reuses it for any right ascension.
    /// </summary>
    public static double Midheaven(double ramc, double eps) =>
        Norm(Math.Atan2(Sin(ramc), Cos(ramc) * Cos(eps)) / Rad);

    /// <summary>
    /// Latitude is north-positive. Math.Tan grows without limit towards ±90°, and Placidus refuses
    /// those latitudes before calling this.
    /// </summary>
    public static double Ascendant(double ramc, double eps, double latitude) =>
        Norm(Math.Atan2(Cos(ramc), -(Sin(ramc) * Cos(eps) + Math.Tan(latitude * Rad) * Sin(eps))) / Rad);

    /// <summary>Placidus: each intermediate cusp is the ecliptic point whose hour angle is a third
    /// or two thirds of its own semi-arc. False where the semi-arcs do not exist.</summary>
    public static bool PlacidusCusps(double ramc, double eps, double latitude, double[] cusps)
    {
        // Beyond this latitude some ecliptic points never rise or set, so they have no semi-arc.
        // With ε ≈ 23.44° the limit is about 66.56°.
        if (Math.Abs(latitude) >= 90 - eps) return false;
        double tanPhi = Math.Tan(latitude * Rad);
        // house, fraction of the semi-arc, whether it is measured above the horizon, first guess
        foreach (var (house, fraction, above, start) in new[] { (11, 1 / 3.0, true, 30), (12, 2 / 3.0, true, 60), (2, 2 / 3.0, false, 120), (3, 1 / 3.0, false, 150) })
        {
            // The first guess places each cusp at an even 30° step of right ascension from the
            // RAMC.
            double ra = ramc + start;
            for (int i = 0; i < 100; i++)
            {
                // Midheaven(ra, eps): the ecliptic point at this right ascension
                double x = tanPhi * Math.Tan(Math.Asin(Sin(eps) * Sin(Midheaven(ra, eps))));
                // Returning here can leave some of 11, 12, 2 and 3 already written into cusps.
                if (Math.Abs(x) >= 1) return false;
                double ad = Math.Asin(x) / Rad; // ascensional difference
                // Upper cusps lie a fraction of the diurnal semi-arc (90° + AD) past the RAMC.
                // Lower cusps lie a fraction of the nocturnal semi-arc (90° − AD) short of the IC
                // at RAMC + 180°.
                double next = above ? ramc + fraction * (90 + ad) : ramc + 180 - fraction * (90 - ad);
                // Iteration stops once successive right ascensions agree within 1e-9°. After 100
                // rounds the last value stands.
                if (Math.Abs(Diff(next, ra)) < 1e-9) { ra = next; break; }
                ra = next;
            }
            // Cusps are indexed 1 to 12, so the array needs at least 13 slots; slot 0 is never
            // written.
            cusps[house] = Midheaven(ra, eps);
        }
        cusps[1] = Ascendant(ramc, eps, latitude);
        cusps[10] = Midheaven(ramc, eps);
        // Fills 4 to 9 from 1 to 3 and 10 to 12, which must all be set by now.
        Opposites(cusps);
        return true;
    }

    /// <summary>Porphyry: each quadrant between the angles cut in three equal parts. Where the MC
    /// lies more than 180° behind the Ascendant (inside the polar circles), the IC stands in for it.</summary>
    public static void PorphyryCusps(double asc, double mc, double[] cusps)
    {
        // Example: asc 10°, mc 100° gives Norm(−90) = 270 > 180, so the IC at 280° is used. The
        // upper quadrant is then 90°. The value written to house 10 is that IC.
        if (Norm(asc - mc) > 180) mc += 180;
        // Once upper is at most 180°, lower is 180° − upper, so the two quadrants always sum to
        // 180°.
        double upper = Norm(asc - mc), lower = Norm(mc + 180 - asc);
        cusps[10] = Norm(mc);
        cusps[11] = Norm(mc + upper / 3);
        cusps[12] = Norm(mc + upper * 2 / 3);
        cusps[1] = Norm(asc);
        cusps[2] = Norm(asc + lower / 3);
        cusps[3] = Norm(asc + lower * 2 / 3);
        Opposites(cusps);
    }

    // Houses 7 to 9 face houses 1 to 3; houses 4 to 6 face 10 to 12.
    static void Opposites(double[] cusps)
    {
        for (int h = 1; h <= 3; h++)
        {
            // Each pass reads only from houses 1–3 and 10–12, so the order of the writes does not
            // matter.
            cusps[h + 6] = Norm(cusps[h] + 180);
            cusps[h + 3] = Norm(cusps[h + 9] + 180);
        }
    }

    public static double Norm(double deg) => Zodiac.Normalize(deg);

    /// <summary>a − b, brought into (−180, 180].</summary>
    public static double Diff(double a, double b)
    {
        // Diff(10, 350) = 20, Diff(350, 10) = −20 and Diff(190, 10) = 180.
        double d = Norm(a - b);
        return d > 180 ? d - 360 : d;
    }

    /// <summary>The Sun's apparent longitude (Meeus ch. 25); distance in AU.</summary>
    public static double Sun(double tt, out double distance)
    {
        double t = Centuries(tt);
        double l0 = 280.46646 + 36000.76983 * t + 0.0003032 * t * t;
        double m = 357.52911 + 35999.05029 * t - 0.0001537 * t * t;
        double e = 0.016708634 - 0.000042037 * t - 0.0000001267 * t * t;
        double c = (1.914602 - 0.004817 * t - 0.000014 * t * t) * Sin(m) + (0.019993 - 0.000101 * t) * Sin(2 * m) + 0.000289 * Sin(3 * m);
        // Kepler's ellipse a(1 − e²)/(1 + e cos v), with true anomaly v = M + C and a ≈ 1 AU.
        distance = 1.000001018 * (1 - e * e) / (1 + e * Cos(m + c));
        // The 0.00569° is annual aberration. Nutation is added separately to reach the true
        // equinox of date.
        return Norm(l0 + c - 0.00569 + Nutation(tt).Longitude);
    }

    // Meeus table 47.A and 47.B: multiples of D, M, M', F and the coefficient in 1e-6 degrees.
    static readonly int[,] MoonLongitude =
    {
        { 0, 0, 1, 0, 6288774 }, { 2, 0, -1, 0, 1274027 }, { 2, 0, 0, 0, 658314 }, { 0, 0, 2, 0, 213618 },
        { 0, 1, 0, 0, -185116 }, { 0, 0, 0, 2, -114332 }, { 2, 0, -2, 0, 58793 }, { 2, -1, -1, 0, 57066 },
        { 2, 0, 1, 0, 53322 }, { 2, -1, 0, 0, 45758 }, { 0, 1, -1, 0, -40923 }, { 1, 0, 0, 0, -34720 },
        { 0, 1, 1, 0, -30383 }, { 2, 0, 0, -2, 15327 }, { 0, 0, 1, 2, -12528 }, { 0, 0, 1, -2, 10980 },
        { 4, 0, -1, 0, 10675 }, { 0, 0, 3, 0, 10034 }, { 4, 0, -2, 0, 8548 }, { 2, 1, -1, 0, -7888 },
        { 2, 1, 0, 0, -6766 }, { 1, 0, -1, 0, -5163 }, { 1, 1, 0, 0, 4987 }, { 2, -1, 1, 0, 4036 },
        { 2, 0, 2, 0, 3994 }, { 4, 0, 0, 0, 3861 }, { 2, 0, -3, 0, 3665 }, { 0, 1, -2, 0, -2689 },
        { 2, 0, -1, 2, -2602 }, { 2, -1, -2, 0, 2390 }, { 1, 0, 1, 0, -2348 }, { 2, -2, 0, 0, 2236 },
        { 0, 1, 2, 0, -2120 }, { 0, 2, 0, 0, -2069 }, { 2, -2, -1, 0, 2048 }, { 2, 0, 1, -2, -1773 },
        { 2, 0, 0, 2, -1595 }, { 4, -1, -1, 0, 1215 }, { 0, 0, 2, 2, -1110 },
    };

    /// <summary>
    /// Same columns as the longitude table; the coefficients are again in 1e-6 degrees.
    /// </summary>
    static readonly int[,] MoonLatitude =
    {
        { 0, 0, 0, 1, 5128122 }, { 0, 0, 1, 1, 280602 }, { 0, 0, 1, -1, 277693 }, { 2, 0, 0, -1, 173237 },
        { 2, 0, -1, 1, 55413 }, { 2, 0, -1, -1, 46271 }, { 2, 0, 0, 1, 32573 }, { 0, 0, 2, 1, 17198 },
        { 2, 0, 1, -1, 9266 }, { 0, 0, 2, -1, 8822 }, { 2, -1, 0, -1, 8216 }, { 2, 0, -2, -1, 4324 },
        { 2, 0, 1, 1, 4200 }, { 2, 1, 0, -1, -3359 }, { 2, -1, -1, 1, 2463 }, { 2, -1, 0, 1, 2211 },
        { 2, -1, -1, -1, 2065 }, { 0, 1, -1, -1, -1870 }, { 4, 0, -1, -1, 1828 }, { 0, 1, 0, 1, -1794 },
        { 0, 0, 0, 3, -1749 }, { 0, 1, -1, 1, -1565 }, { 1, 0, 0, 1, -1491 }, { 0, 1, 1, 1, -1475 },
        { 0, 1, 1, -1, -1410 }, { 0, 1, 0, -1, -1344 }, { 1, 0, 0, -1, -1335 },
    };

    /// <summary>
    /// L is the mean longitude, D the elongation, M and Mp the solar and lunar anomalies, F the
    /// argument of latitude, all in degrees and left unnormalised. E scales the terms that contain
    /// M.
    /// </summary>
    static (double L, double D, double M, double Mp, double F, double E) MoonArguments(double t) => (
        218.3164477 + 481267.88123421 * t - 0.0015786 * t * t + t * t * t / 538841,
        297.8501921 + 445267.1114034 * t - 0.0018819 * t * t + t * t * t / 545868,
        357.5291092 + 35999.0502909 * t - 0.0001536 * t * t,
        134.9633964 + 477198.8675055 * t + 0.0087414 * t * t + t * t * t / 69699,
        93.2720950 + 483202.0175233 * t - 0.0036539 * t * t - t * t * t / 3526000,
        1 - 0.002516 * t - 0.0000074 * t * t);

    /// <summary>
    /// A term whose M multiple is ±1 is scaled by E, and ±2 by E². The sum keeps the table's unit
    /// of 1e-6 degrees.
    /// </summary>
    static double MoonSum(int[,] terms, double d, double m, double mp, double f, double e, bool sine = true)
    {
        double sum = 0;
        for (int i = 0; i < terms.GetLength(0); i++)
        {
            double arg = terms[i, 0] * d + terms[i, 1] * m + terms[i, 2] * mp + terms[i, 3] * f;
            sum += terms[i, 4] * Math.Pow(e, Math.Abs(terms[i, 1])) * (sine ? Sin(arg) : Cos(arg));
        }
        return sum;
    }

    /// <summary>The Moon's apparent longitude and its latitude (Meeus ch. 47, main terms).</summary>
    public static double Moon(double tt, out double latitude)
    {
        double t = Centuries(tt);
        var (l, d, m, mp, f, e) = MoonArguments(t);
        // Meeus's additional arguments A1, A2 and A3, in degrees.
        double a1 = 119.75 + 131.849 * t, a2 = 53.09 + 479264.290 * t, a3 = 313.45 + 481266.484 * t;
        double sl = MoonSum(MoonLongitude, d, m, mp, f, e) + 3958 * Sin(a1) + 1962 * Sin(l - f) + 318 * Sin(a2);
        double sb = MoonSum(MoonLatitude, d, m, mp, f, e) - 2235 * Sin(l) + 382 * Sin(a3) + 175 * Sin(a1 - f)
                    + 175 * Sin(a1 + f) + 127 * Sin(l - mp) - 115 * Sin(l + mp);
        // The table sums are in 1e-6 degrees. The latitude gets no nutation, since nutation here
        // acts only in longitude.
        latitude = sb / 1e6;
        return Norm(l + sl / 1e6 + Nutation(tt).Longitude);
    }

    /// <summary>The true lunar node: the mean node with its main periodic terms (Meeus ch. 47).</summary>
    public static double TrueNode(double tt)
    {
        double t = Centuries(tt);
        var (_, d, m, mp, f, _) = MoonArguments(t);
        // The mean node regresses about 19.34° per year (1934.136° per century).
        double mean = 125.0445479 - 1934.1362891 * t + 0.0020754 * t * t + t * t * t / 467441;
        return Norm(mean - 1.4979 * Sin(2 * (d - f)) - 0.1500 * Sin(m) - 0.1226 * Sin(2 * d)
                    + 0.1176 * Sin(2 * f) - 0.0801 * Sin(2 * (mp - f)) + Nutation(tt).Longitude);
    }

    // Standish, "Keplerian elements for approximate positions of the major planets", table 1:
    // a (AU), e, I, L, long. of perihelion, long. of node (degrees), each with its rate per century.
    static readonly double[,] Elements =
    {
        { 0.38709927, 0.20563593, 7.00497902, 252.25032350, 77.45779628, 48.33076593,
          0.00000037, 0.00001906, -0.00594749, 149472.67411175, 0.16047689, -0.12534081 },
        { 0.72333566, 0.00677672, 3.39467605, 181.97909950, 131.60246718, 76.67984255,
          0.00000390, -0.00004107, -0.00078890, 58517.81538729, 0.00268329, -0.27769418 },
        { 1.00000261, 0.01671123, -0.00001531, 100.46457166, 102.93768193, 0.0,
          0.00000562, -0.00004392, -0.01294668, 35999.37244981, 0.32327364, 0.0 },
        { 1.52371034, 0.09339410, 1.84969142, -4.55343205, -23.94362959, 49.55953891,
          0.00001847, 0.00007882, -0.00813131, 19140.30268499, 0.44441088, -0.29257343 },
        { 5.20288700, 0.04838624, 1.30439695, 34.39644051, 14.72847983, 100.47390909,
          -0.00011607, -0.00013253, -0.00183714, 3034.74612775, 0.21252668, 0.20469106 },
        { 9.53667594, 0.05386179, 2.48599187, 49.95424423, 92.59887831, 113.66242448,
          -0.00125060, -0.00050991, 0.00193609, 1222.49362201, -0.41897216, -0.28867794 },
        { 19.18916464, 0.04725744, 0.77263783, 313.23810451, 170.95427630, 74.01692503,
          -0.00196176, -0.00004397, -0.00242939, 428.48202785, 0.40805281, 0.04240589 },
        { 30.06992276, 0.00859048, 1.77004347, -55.12002969, 44.96476227, 131.78422574,
          0.00026291, 0.00005105, 0.00035372, 218.45945325, -0.32241464, -0.00508664 },
        { 39.48211675, 0.24882730, 17.14001206, 238.92903833, 224.06891629, 110.30393684,
          -0.00031596, 0.00005170, 0.00004818, 145.20780515, -0.04062942, -0.01183482 },
    };

    /// <summary>Heliocentric position on the J2000 ecliptic, AU.</summary>
    static (double X, double Y, double Z) Heliocentric(int index, double tt)
    {
        double t = Centuries(tt);
        // Columns 0 to 5 hold the J2000 values and columns 6 to 11 their rates per century, in the
        // same order.
        double El(int k) => Elements[index, k] + Elements[index, k + 6] * t;
        double a = El(0), e = El(1), i = El(2), l = El(3), peri = El(4), node = El(5);
        // Bringing L − ϖ into (−180°, 180°] keeps Newton's start near the root. w is the argument
        // of perihelion, ϖ − Ω.
        double m = Diff(l - peri, 0) * Rad, w = peri - node;
        // Solves Kepler's equation E − e sin E = M by Newton's method from E ≈ M + e sin M. It
        // stops at a step under 1e-12 rad or after 20 rounds.
        double ecc = m + e * Math.Sin(m);
        for (int k = 0; k < 20; k++)
        {
            double step = (ecc - e * Math.Sin(ecc) - m) / (1 - e * Math.Cos(ecc));
            ecc -= step;
            if (Math.Abs(step) < 1e-12) break;
        }
        // Coordinates in the orbital plane, with x towards perihelion.
        double xp = a * (Math.Cos(ecc) - e), yp = a * Math.Sqrt(1 - e * e) * Math.Sin(ecc);
        return ((Cos(w) * Cos(node) - Sin(w) * Sin(node) * Cos(i)) * xp + (-Sin(w) * Cos(node) - Cos(w) * Sin(node) * Cos(i)) * yp,
                (Cos(w) * Sin(node) + Sin(w) * Cos(node) * Cos(i)) * xp + (-Sin(w) * Sin(node) + Cos(w) * Cos(node) * Cos(i)) * yp,
                Sin(w) * Sin(i) * xp + Cos(w) * Sin(i) * yp);
    }

    /// <summary>A planet's apparent geocentric longitude and latitude, light-time corrected and
    /// precessed to the date. Index: the row of Standish's table (2 is the Earth–Moon barycentre).</summary>
    public static double Planet(int index, double tt, out double latitude, out double distance)
    {
        // The Earth is taken at tt without delay. Row 2 is the Earth–Moon barycentre, not the
        // Earth's centre. For index 2 the difference is zero, so distance is 0 and latitude comes
        // out NaN.
        var earth = Heliocentric(2, tt);
        double x = 0, y = 0, z = 0, lightTime = 0;
        // Three rounds of light time: each recomputes the planet at tt − τ with τ from the
        // previous distance.
        for (int k = 0; k < 3; k++)
        {
            var p = Heliocentric(index, tt - lightTime);
            (x, y, z) = (p.X - earth.X, p.Y - earth.Y, p.Z - earth.Z);
            distance = Math.Sqrt(x * x + y * y + z * z);
            // 173.1446327 AU per day is the speed of light.
            lightTime = distance / 173.1446327; // AU per day
        }
        distance = Math.Sqrt(x * x + y * y + z * z);
        // The latitude stays referred to the J2000 ecliptic; only the longitude is precessed.
        latitude = Math.Asin(z / distance) / Rad;
        double t = Centuries(tt);
        // General precession in longitude from J2000, in arcseconds. At t = 0.25 it is about
        // 0.349°.
        double precession = (5029.0966 * t + 1.11113 * t * t) / 3600;
        return Norm(Math.Atan2(y, x) / Rad + precession + Nutation(tt).Longitude);
    }
}
