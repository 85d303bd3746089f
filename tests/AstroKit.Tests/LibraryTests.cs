/*
 * Checks the place search, the range and time-zone rules of BirthData, and the zodiac helpers that
 * turn longitudes and dates into signs and text.
 */
using Xunit;

namespace AstroKit.Tests;

public class LibraryTests
{
    [Fact]
    public void PlacesSearch()
    {
        var paulo = Places.Search("paulo");
        // Names that begin with the query come before São Paulo, where the query appears later in
        // the name.
        Assert.Equal(new[] { "Paulo Afonso", "Paulo Ramos", "São Paulo" }, paulo.Take(3).Select(p => p.Name));

        var london = Places.Search("Lon")[0];
        Assert.Equal("London, United Kingdom", london.ToString());
        // Coordinates are compared to one decimal place only.
        Assert.Equal(51.5, london.Latitude, 1);
        Assert.Equal(-0.13, london.Longitude, 1);
        Assert.Equal("Europe/London", london.TimeZoneId);

        // Accents, hyphens and apostrophes are ignored, so plain typed text still finds the place.
        Assert.Equal("São Paulo", Places.Search("sao paulo")[0].Name);
        Assert.Equal("Aix-en-Provence", Places.Search("aix en provence")[0].Name);
        Assert.Contains(Places.Search("l aquila"), p => p.Name == "L'Aquila");
        // Text after a comma narrows the results to a country, given by name or by two-letter
        // code.
        Assert.All(Places.Search("Springfield, United States"), p => Assert.Equal("US", p.CountryCode));
        var paris = Places.Search("Paris, FR");
        Assert.Equal("Paris", paris[0].Name);
        Assert.All(paris, p => Assert.Equal("FR", p.CountryCode));
        // A blank query returns nothing, and a limit of 0 throws.
        Assert.Empty(Places.Search("  "));
        Assert.Throws<ArgumentOutOfRangeException>(() => Places.Search("Lon", 0));
    }

    [Fact]
    public void BirthDataChecksAndTimes()
    {
        var moment = new DateTimeOffset(1990, 7, 15, 8, 45, 0, TimeSpan.Zero);
        Assert.Throws<ArgumentOutOfRangeException>(() => new BirthData(moment, 90.5, 0));
        // Moments just before 1800 and just after 2100 are refused.
        Assert.Throws<ArgumentOutOfRangeException>(() => new BirthData(new DateTimeOffset(1799, 12, 31, 0, 0, 0, TimeSpan.Zero), 0, 0));
        Assert.Throws<ArgumentOutOfRangeException>(() => new BirthData(new DateTimeOffset(2101, 1, 1, 0, 0, 0, TimeSpan.Zero), 0, 0));

        // With an unknown time, the moment moves to noon of the same day.
        var noon = new BirthData(moment, 51.5, -0.13, timeKnown: false).Moment;
        Assert.Equal(new DateTimeOffset(1990, 7, 15, 12, 0, 0, TimeSpan.Zero), noon);

        var london = TimeZoneInfo.FindSystemTimeZoneById("Europe/London");
        // The offset comes from the zone's rule on that date: summer time in July, none in
        // January.
        Assert.Equal(TimeSpan.FromHours(1), BirthData.FromLocalTime(new DateTime(1990, 7, 15, 8, 45, 0), london, 51.5, -0.13).Moment.Offset);
        Assert.Equal(TimeSpan.Zero, BirthData.FromLocalTime(new DateTime(1990, 1, 15, 8, 45, 0), london, 51.5, -0.13).Moment.Offset);
    }

    [Fact]
    public void ZodiacHelpers()
    {
        Assert.Equal(Sign.Pisces, Zodiac.SignOf(359.9));
        Assert.Equal(Sign.Aries, Zodiac.SignOf(360));
        Assert.Equal(Sign.Pisces, Zodiac.SignOf(-0.5));
        // Longitudes wrap before the sign is taken: -100 becomes 260, inside Sagittarius
        // (240–270).
        Assert.Equal(Sign.Sagittarius, Zodiac.SignOf(-100));
        Assert.Equal(29.5, Zodiac.DegreeInSign(-0.5), 9);
        Assert.Equal(0, Zodiac.DegreeInSign(720), 9);
        // Minutes are cut, not rounded. 33.99 is 3.99° into Taurus, or 3°59.4', shown as 3°59'.
        // Likewise 359.9999 stays 29°59' of Pisces.
        Assert.Equal("3°59' Taurus", Zodiac.Format(33.99));
        Assert.Equal("29°59' ♓", Zodiac.Format(359.9999, glyph: true));
        // Sun signs follow fixed calendar cut-off days: Aries from 21 March, Aquarius from 20
        // January.
        Assert.Equal(Sign.Pisces, Zodiac.SunSignOn(3, 20));
        Assert.Equal(Sign.Aries, Zodiac.SunSignOn(3, 21));
        Assert.Equal(Sign.Capricorn, Zodiac.SunSignOn(1, 19));
        Assert.Equal(Sign.Aquarius, Zodiac.SunSignOn(1, 20));
        Assert.Equal(Sign.Capricorn, Zodiac.SunSignOn(12, 22));
    }
}
