/*
 * Checks charts against reference positions for two births, then house systems, charts without a
 * birth time, daily forecasts and readings. Every chart comes from ChartCalculator.Calculate on
 * fixed BirthData. Near compares angles around the circle, so a value just past 0° still counts as
 * close to one just below 360°. Cusps are read zero-based: index 0 holds the Ascendant and index 9
 * the Midheaven.
 */
using Xunit;

namespace AstroKit.Tests;

/// <summary>Expected figures are from the astronomy-engine ephemeris, run once by hand.</summary>
public class ChartTests
{
    static readonly BirthData London1990 = new(new DateTimeOffset(1990, 7, 15, 13, 30, 0, TimeSpan.Zero), 51.5074, -0.1278);
    static readonly BirthData NewYork1962 = new(new DateTimeOffset(1962, 11, 3, 11, 45, 0, TimeSpan.Zero), 40.7128, -74.006);

    /// <summary>
    /// Wraps the difference into [-180, 180) before comparing: expected 359.9 and actual 0.1 give
    /// (-359.8 % 360 + 540) % 360 - 180 = 0.2. C#'s % keeps the dividend's sign, and the +540 keeps
    /// the sum positive.
    /// </summary>
    static void Near(double expected, double actual, double tolerance) =>
        Assert.True(Math.Abs(((actual - expected) % 360 + 540) % 360 - 180) <= tolerance, $"expected {expected}, got {actual}");

    [Fact]
    public void ChartsMatchTheReference()
    {
        var a = ChartCalculator.Calculate(London1990);
        // Tolerances follow the model's stated limits: the Sun to hundredths of a degree, the Moon
        // and planets to tenths, the angles to 0.05°.
        Near(112.8059, a[Body.Sun].Longitude, 0.02);
        Near(24.1352, a[Body.Moon].Longitude, 0.3);
        Near(126.8909, a[Body.Mercury].Longitude, 0.25);
        Near(291.9589, a[Body.Saturn].Longitude, 0.25);
        Near(307.3582, a[Body.NorthNode].Longitude, 0.2);
        Near(211.9682, a[Body.Ascendant].Longitude, 0.05);
        Near(133.0488, a[Body.Midheaven].Longitude, 0.05);
        Assert.True(a[Body.Saturn].IsRetrograde);
        Assert.False(a[Body.Sun].IsRetrograde);

        var b = ChartCalculator.Calculate(NewYork1962);
        Near(220.578, b[Body.Sun].Longitude, 0.02);
        Near(288.3772, b[Body.Moon].Longitude, 0.3);
        Near(207.4061, b[Body.Mercury].Longitude, 0.25);
        Near(305.2749, b[Body.Saturn].Longitude, 0.25);
        Near(123.361, b[Body.NorthNode].Longitude, 0.2);
        Near(222.9309, b[Body.Ascendant].Longitude, 0.05);
        Near(142.1348, b[Body.Midheaven].Longitude, 0.05);
        Assert.True(b[Body.Venus].IsRetrograde);
    }

    [Fact]
    public void Houses()
    {
        var placidus = ChartCalculator.Calculate(London1990, HouseSystem.Placidus);
        Assert.Equal(HouseSystem.Placidus, placidus.HouseSystem);
        // Index 1 is the 2nd house cusp, and indexes 10 and 11 are the 11th and 12th.
        Near(239.5071, placidus.Cusps[1], 0.05);
        Near(274.1664, placidus.Cusps[2], 0.05);
        Near(166.667, placidus.Cusps[10], 0.05);
        Near(192.3874, placidus.Cusps[11], 0.05);
        Assert.All(placidus.Points, p => Assert.Equal(placidus.HouseOf(p.Longitude), p.House));
        // The Sun at 112.8° lies just before the Midheaven at 133.0°, the 10th cusp, so it falls
        // in the 9th house.
        Assert.Equal(9, placidus[Body.Sun].House);

        // 70°N is past 90° minus the obliquity (about 66.6°), where Astro.PlacidusCusps returns
        // false. The chart is expected to report Porphyry instead of the system asked for.
        var north = new BirthData(London1990.Moment, 70, 25);
        var polar = ChartCalculator.Calculate(north, HouseSystem.Placidus);
        Assert.Equal(HouseSystem.Porphyry, polar.HouseSystem);
        Assert.Equal(polar[Body.Ascendant].Longitude, polar.Cusps[0], 9);
        Assert.Equal(polar[Body.Midheaven].Longitude, polar.Cusps[9], 9);

        // At 70°S the Ascendant lies more than 180° past the MC: the houses still go once round, in order.
        var south = new BirthData(new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero), -70, 0);
        foreach (var system in new[] { HouseSystem.Placidus, HouseSystem.Porphyry })
        {
            var chart = ChartCalculator.Calculate(south, system);
            Assert.Equal(HouseSystem.Porphyry, chart.HouseSystem);
            Assert.Equal(chart[Body.Ascendant].Longitude, chart.Cusps[0], 9);
            // Each arc runs from a cusp to the next, wrapping past 0°: cusps at 350 and 20 give
            // (20 - 350 + 360) % 360 = 30.
            var arcs = Enumerable.Range(0, 12).Select(i => (chart.Cusps[(i + 1) % 12] - chart.Cusps[i] + 360) % 360).ToList();
            // Every arc being positive and at most 180°, with all twelve summing to 360°, means no
            // cusp repeats or doubles back.
            Assert.All(arcs, arc => Assert.InRange(arc, 1e-6, 180));
            Assert.Equal(360, arcs.Sum(), 6);
        }

        var whole = ChartCalculator.Calculate(London1990, HouseSystem.WholeSign);
        // The Ascendant at 211.97° lies in the sign starting at 210°, so whole-sign houses begin
        // there and the 12th house starts at 180°.
        Assert.Equal(210, whole.Cusps[0], 9);
        Assert.Equal(180, whole.Cusps[11], 9);

        var equal = ChartCalculator.Calculate(London1990, HouseSystem.Equal);
        for (int i = 0; i < 12; i++)
            Assert.Equal((equal[Body.Ascendant].Longitude + 30 * i) % 360, equal.Cusps[i], 9);
    }

    [Fact]
    public void UnknownBirthTime()
    {
        var birth = new BirthData(London1990.Moment, 51.5074, -0.1278, timeKnown: false);
        var chart = ChartCalculator.Calculate(birth, HouseSystem.Placidus);
        // Without a birth time there are no cusps or angles, and every point's house is 0.
        Assert.Empty(chart.Cusps);
        Assert.False(chart.HasHouses);
        Assert.Null(chart[Body.Ascendant]);
        Assert.Null(chart[Body.Midheaven]);
        Assert.Null(chart.RisingSign);
        Assert.All(chart.Points, p => Assert.Equal(0, p.House));

        // The rising sign is the third item of the first section, and its text must mention the
        // birth time.
        var rising = Interpreter.NatalReading(chart)[0].Items[2];
        Assert.Equal("Rising sign", rising.Heading);
        Assert.Contains("birth time", rising.Text);
    }

    [Fact]
    public void DailyForecasts()
    {
        var chart = ChartCalculator.Calculate(London1990);

        var full = Forecasts.ForDay(chart, new DateTime(2024, 1, 25), TimeSpan.Zero);
        Assert.Equal(MoonPhase.FullMoon, full.Phase);
        Assert.InRange(full.Illumination, 0.99, 1);
        var dark = Forecasts.ForDay(chart, new DateTime(2024, 1, 11), TimeSpan.Zero);
        Assert.Equal(MoonPhase.NewMoon, dark.Phase);
        Assert.InRange(dark.Illumination, 0, 0.01);

        // The reference has the Moon entering Capricorn at 21:14:59 UTC.
        var day = Forecasts.ForDay(chart, new DateTime(2024, 3, 4), TimeSpan.FromHours(1));
        // At UTC+1 the reference ingress at 21:14:59 UTC is 22:14:59 local, so the window allows
        // about three minutes either side.
        Assert.Equal(Sign.Sagittarius, day.MoonSign);
        Assert.Equal(Sign.Capricorn, day.MoonIngressSign);
        Assert.InRange(day.MoonIngress!.Value, new DateTime(2024, 3, 4, 22, 12, 0), new DateTime(2024, 3, 4, 22, 18, 0));
        // No ingress falls on 3 March, so MoonIngress is null.
        Assert.Null(Forecasts.ForDay(chart, new DateTime(2024, 3, 3), TimeSpan.Zero).MoonIngress);

        foreach (var forecast in new[] { full, dark, day })
            Assert.All(Enum.GetValues(typeof(LifeArea)).Cast<LifeArea>(), area => Assert.InRange(forecast.Scores[area], 1, 5));

        // Saturn stays in Pisces all through 2024.
        Assert.Null(Forecasts.NextSignChange(Body.Saturn, new DateTime(2024, 6, 1, 0, 0, 0, DateTimeKind.Utc), TimeSpan.FromDays(60)));
    }

    [Fact]
    public void Readings()
    {
        var chart = ChartCalculator.Calculate(London1990, HouseSystem.Placidus);
        var natal = Interpreter.NatalReading(chart);
        var houses = Assert.Single(natal, s => s.Title == "The planets in your houses");
        Assert.Equal("Sun in the 9th house", houses.Items[0].Heading);
        // A chart without a birth time must leave the houses section out.
        Assert.DoesNotContain(Interpreter.NatalReading(ChartCalculator.Calculate(new BirthData(London1990.Moment, 51.5, 0, timeKnown: false))),
                              s => s.Title == "The planets in your houses");
        var hebrew = Interpreter.NatalReading(chart, "he");
        Assert.Equal("שלושת הגדולים", hebrew[0].Title);
        Assert.Contains(hebrew, s => s.Title == "הכוכבים בבתים שלך");

        // A day with no transit touching Health shows the quiet item there.
        var quiet = Enumerable.Range(0, 60)
            .Select(d => Forecasts.ForDay(chart, new DateTime(2024, 1, 1).AddDays(d), TimeSpan.Zero))
            .First(f => !f.For(LifeArea.Health).Any());
        // The quiet day is the first of 60 days from 1 January 2024 with no Health entry; First
        // throws if there is none.
        var daily = Interpreter.DailyReading(quiet);
        // There are four sections in LifeArea order, so a section can be indexed by casting the
        // area to int.
        Assert.Equal(new[] { "General", "Love", "Career", "Health" }, daily.Select(s => s.Title.Split(' ')[0]));
        Assert.Equal("A quiet day", Assert.Single(daily[(int)LifeArea.Health].Items).Heading);
        Assert.StartsWith("The Moon in ", daily[0].Items[0].Heading);

        // Houses run from 1 to 12, so 0 and 13 both throw.
        Assert.StartsWith("partnerships", Interpreter.HouseMeaning(7));
        Assert.Throws<ArgumentOutOfRangeException>(() => Interpreter.HouseMeaning(0));
        Assert.Throws<ArgumentOutOfRangeException>(() => Interpreter.HouseName(13));
    }
}
