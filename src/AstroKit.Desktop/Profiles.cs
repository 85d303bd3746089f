using System.Globalization;

namespace AstroKit.Desktop;

/// <summary>A person the app knows: the event (date, time and place) plus how to cast it.</summary>
internal sealed class Profile
{
    public string Name { get; set; } = "";

    /// <summary>Local birth date and time, as the person says it.</summary>
    public DateTime LocalBirth { get; set; } = new DateTime(1990, 1, 1, 12, 0, 0);

    /// <summary>False casts the chart for noon (the Sun is then right, everything else is
    /// approximate).</summary>
    public bool TimeKnown { get; set; } = true;

    public double Latitude { get; set; }
    public double Longitude { get; set; }

    /// <summary>Place name.</summary>
    public string Place { get; set; } = "";

    /// <summary>Time zone id or empty. Empty makes the offset the place's own solar time.</summary>
    public string TimeZoneId { get; set; } = "";

    /// <summary>An explicit UTC offset wins over the zone; stays null to let the zone or the
    /// place decide.</summary>
    public TimeSpan? OffsetOverride { get; set; }

    public HouseSystem Houses { get; set; } = HouseSystem.WholeSign;

    /// <summary>People typed but not filled in (a new blank, say) are not worth listing.</summary>
    public bool IsComplete => Name.Length > 0 && Place.Length > 0;

    /// <summary>The offset for this birth: the explicit override first, then the zone
    /// on the event date, the place's own solar time as the last honest answer.</summary>
    public TimeSpan Offset
    {
        get
        {
            // The override wins even when a zone is set.
            if (OffsetOverride is { } whole)
            {
                return whole;
            }

            TimeZoneInfo? zone = Zone();
            if (zone is not null)
            {
                // An unknown time uses noon, the same moment ToBirthData casts. The Unspecified
                // kind makes the zone read it as its own local time.
                var at = DateTime.SpecifyKind(TimeKnown ? LocalBirth : LocalBirth.Date.AddHours(12), DateTimeKind.Unspecified);
                // A clock time skipped by a spring-forward jump is invalid in the zone. The offset
                // two hours earlier is the one before the jump.
                return zone.IsInvalidTime(at) ? zone.GetUtcOffset(at.AddHours(-2)) : zone.GetUtcOffset(at);
            }

            // Solar fallback rounded to whole hours: 13.4°E gives +1 h and 74°W gives −5 h.
            // Math.Round rounds halves to even, so 7.5° gives 0.
            return TimeSpan.FromHours(Math.Round(Longitude / 15));
        }
    }

    public TimeZoneInfo? Zone()
    {
        if (TimeZoneId.Length == 0)
        {
            return null;
        }

        // An id the system does not know throws. That becomes null, so callers fall back to the
        // override or solar time.
        try
        {
            return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>The place's clock right now, for the world clock panel.</summary>
    public TimeSpan TodayOffset
    {
        get
        {
            TimeZoneInfo? zone = Zone();
            // Order differs from Offset: a known zone wins over the override here.
            return zone?.GetUtcOffset(DateTime.UtcNow) ?? OffsetOverride ?? TimeSpan.FromHours(Math.Round(Longitude / 15));
        }
    }

    public BirthData ToBirthData()
    {
        // Must match the time Offset uses, or the stored offset belongs to another moment.
        DateTime local = TimeKnown ? LocalBirth : LocalBirth.Date.AddHours(12);
        return new BirthData(new DateTimeOffset(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), Offset), Latitude, Longitude, Place, TimeKnown);
    }

    public NatalChart Chart() => ChartCalculator.Calculate(ToBirthData(), Houses);

    public override string ToString() => Name;
}

/// <summary>The people file: tab-separated lines after a header comment. Lives in
/// <see cref="Folder"/>.</summary>
internal static class Profiles
{
    /// <summary>
    /// Resolved once per process.
    /// </summary>
    public static string Folder { get; } = ResolveFolder();

    private static string File => Path.Combine(Folder, "profiles.txt");

    /// <summary>next to the program if that is writable (a real install), otherwise the
    /// user's local application data folder.</summary>
    private static string ResolveFolder()
    {
        // The folder can exist while writing is refused. The write-and-delete probe catches that,
        // and any failure falls back to local application data.
        try
        {
            string? beside = Path.GetDirectoryName(Environment.ProcessPath);
            if (!string.IsNullOrEmpty(beside))
            {
                string folder = Path.Combine(beside, "AstroKit data");
                Directory.CreateDirectory(folder);
                string probe = Path.Combine(folder, ".probe");
                System.IO.File.WriteAllText(probe, "");
                System.IO.File.Delete(probe);
                return folder;
            }
        }
        catch
        {
        }

        // Not created here; Save and LastSelected create it before writing.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AstroKit");
    }

    public static List<Profile> Load()
    {
        var profiles = new List<Profile>();
        // Any read error keeps the people parsed so far.
        try
        {
            if (!System.IO.File.Exists(File))
            {
                return profiles;
            }

            foreach (string line in System.IO.File.ReadAllLines(File))
            {
                string[] cells = line.Split('\t');
                // Skips comment lines, including the header, and lines with fewer than nine cells.
                // Cells past the ninth are ignored.
                if (cells.Length < 9 || line.StartsWith('#'))
                {
                    continue;
                }

                var profile = new Profile { Name = cells[0].Trim() };
                // Same pattern Save writes. A line with a bad date is dropped whole.
                if (!DateTime.TryParseExact(cells[1], "yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime birth))
                {
                    continue;
                }

                profile.LocalBirth = birth;
                // Only "1" means the time is known.
                profile.TimeKnown = cells[2] == "1";
                profile.Place = cells[3];
                if (!double.TryParse(cells[4], NumberStyles.Float, CultureInfo.InvariantCulture, out double latitude) ||
                    !double.TryParse(cells[5], NumberStyles.Float, CultureInfo.InvariantCulture, out double longitude))
                {
                    continue;
                }

                // Out-of-range coordinates are clamped, not rejected.
                profile.Latitude = Math.Clamp(latitude, -90, 90);
                profile.Longitude = Math.Clamp(longitude, -180, 180);
                profile.TimeZoneId = cells[6];
                // An empty or unreadable cell leaves OffsetOverride null.
                if (int.TryParse(cells[7], NumberStyles.Integer, CultureInfo.InvariantCulture, out int minutes))
                {
                    profile.OffsetOverride = TimeSpan.FromMinutes(minutes);
                }

                // An unknown name keeps the default WholeSign. Enum.TryParse also accepts numeric
                // text.
                if (Enum.TryParse(cells[8], out HouseSystem houses))
                {
                    profile.Houses = houses;
                }

                // Lines with a blank name are dropped.
                if (profile.Name.Length > 0)
                {
                    profiles.Add(profile);
                }
            }
        }
        catch
        {
        }

        return profiles;
    }

    public static void Save(IEnumerable<Profile> profiles)
    {
        try
        {
            Directory.CreateDirectory(Folder);
            // The whole file is rewritten on each save, header first. Failures are silently
            // ignored.
            System.IO.File.WriteAllLines(File, new[]
            {
                "# AstroKit people: name, birth (local), time known, place, latitude, longitude, time zone, UTC offset override (minutes), houses",
            }.Concat(profiles.Select(p => string.Join('\t',
                Clean(p.Name),
                p.LocalBirth.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture),
                p.TimeKnown ? "1" : "0",
                Clean(p.Place),
                p.Latitude.ToString("0.####", CultureInfo.InvariantCulture),
                p.Longitude.ToString("0.####", CultureInfo.InvariantCulture),
                p.TimeZoneId,
                p.OffsetOverride is { } offset ? ((int)offset.TotalMinutes).ToString(CultureInfo.InvariantCulture) : "",
                p.Houses.ToString()))));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Tab and line breaks are the cell and line separators, so they become spaces.
    /// </summary>
    private static string Clean(string s) => s.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ').Trim();

    /// <summary>The person the forms were last left on; shown first when the window opens.</summary>
    public static string LastSelected
    {
        get
        {
            try
            {
                string file = Path.Combine(Folder, "selected.txt");
                // A missing or unreadable file means no selection.
                return System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file).Trim() : "";
            }
            catch
            {
                return "";
            }
        }
        set
        {
            try
            {
                Directory.CreateDirectory(Folder);
                System.IO.File.WriteAllText(Path.Combine(Folder, "selected.txt"), value);
            }
            catch
            {
            }
        }
    }
}
