namespace AstroKit;

/// <summary>A birth moment and place. The moment always carries its own timezone
/// offset, so the chart is the same no matter where the reader later is.</summary>
public sealed class BirthData
{
    public BirthData(DateTimeOffset moment, double latitude, double longitude,
                     string place = "", bool timeKnown = true)
    {
        // NaN fails both range tests in the pattern, so it needs its own check.
        if (latitude is < -90 or > 90 || double.IsNaN(latitude))
            throw new ArgumentOutOfRangeException(nameof(latitude), "Use -90 to 90.");
        if (longitude is < -180 or > 180 || double.IsNaN(longitude))
            throw new ArgumentOutOfRangeException(nameof(longitude), "Use -180 to 180.");
        // The limit is checked on the year in the moment's own offset, not in UTC.
        if (moment.Year is < 1800 or > 2100)
            throw new ArgumentOutOfRangeException(nameof(moment), "Use a date from 1800 to 2100.");
        // With an unknown time the same calendar day at 12:00 is used, keeping the given offset.
        Moment = timeKnown ? moment
                           : new DateTimeOffset(moment.Year, moment.Month, moment.Day, 12, 0, 0, moment.Offset);
        Latitude = latitude;
        Longitude = longitude;
        // Place is never null afterwards.
        Place = place ?? "";
        TimeKnown = timeKnown;
    }

    /// <summary>Build from local date and time, using the zone's offset on that day.</summary>
    public static BirthData FromLocalTime(DateTime localTime, TimeZoneInfo zone,
                                          double latitude, double longitude,
                                          string place = "", bool timeKnown = true)
    {
        if (zone is null) throw new ArgumentNullException(nameof(zone));
        // The kind is Unspecified so the zone reads the value as its own wall time. DateTimeOffset
        // also rejects a Utc or Local kind whose offset does not match.
        var wall = DateTime.SpecifyKind(timeKnown ? localTime : localTime.Date.AddHours(12), DateTimeKind.Unspecified);
        // A time skipped by a forward clock change takes the offset from two hours earlier, before
        // the jump. Ambiguous times use whatever GetUtcOffset returns.
        var offset = zone.IsInvalidTime(wall) ? zone.GetUtcOffset(wall.AddHours(-2)) : zone.GetUtcOffset(wall);
        return new BirthData(new DateTimeOffset(wall, offset), latitude, longitude, place, timeKnown);
    }

    public DateTimeOffset Moment { get; }
    public double Latitude { get; }
    public double Longitude { get; }
    public string Place { get; }

    /// <summary>False when only the date is known; the chart then uses noon and
    /// has no houses or angles.</summary>
    public bool TimeKnown { get; }
}
