/*
 * Loads a bundled list of places once, on first use, and answers name searches against it. The
 * loader reads two embedded resources: a country-code-to-name table and a gzipped, tab-separated
 * place list. It also stores a folded form of every name next to the places, in the same order.
 * Search folds the query with the same Fold, splits off an optional country filter after the first
 * comma, and scans the list in order. It collects prefix matches and substring matches separately.
 */
namespace AstroKit;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

/// <summary>One place on Earth, with everything a chart needs from it.</summary>
public sealed class Place
{
    internal Place(string name, string countryCode, string country, double latitude, double longitude, string timeZoneId, int population)
    {
        Name = name;
        CountryCode = countryCode;
        Country = country;
        Latitude = latitude;
        Longitude = longitude;
        TimeZoneId = timeZoneId;
        Population = population;
    }

    public string Name { get; }
    public string CountryCode { get; }
    public string Country { get; }
    public double Latitude { get; }
    public double Longitude { get; }
    public string TimeZoneId { get; }
    public int Population { get; }

    /// <summary>
    /// Shows "Name, Country", or only the name when the country code had no entry in the country
    /// table.
    /// </summary>
    public override string ToString() => Country.Length > 0 ? Name + ", " + Country : Name;
}

/// <summary>
/// The bundled list of places, with coordinates, time zone name and country. Find one with
/// <see cref="Search"/>.
/// </summary>
public static class Places
{
    /// <summary>
    /// The two arrays are parallel: Folded[i] is Fold(Places[i].Name). The default Lazy mode runs
    /// Load at most once, even when threads race on first use.
    /// </summary>
    private static readonly Lazy<(Place[] Places, string[] Folded)> Data = new(Load);

    /// <summary>How many places are there.</summary>
    public static int Count => Data.Value.Places.Length;

    /// <summary>
    /// Places whose name starts with the query, in list order, followed by places whose name
    /// contains it. Matching ignores case and accents, and treats hyphens and apostrophes as
    /// spaces. A query with a comma is a city then a country: the part after the comma must
    /// start the country's name or equal its country code.
    /// </summary>
    public static IReadOnlyList<Place> Search(string query, int limit = 10)
    {
        if (limit < 1) throw new ArgumentOutOfRangeException(nameof(limit), "Use 1 or more.");
        // A null query is treated like an empty one and gives an empty result.
        var text = (query ?? "").Trim();
        if (text.Length == 0) return Array.Empty<Place>();

        string? country = null;
        // Only the first comma splits the query, so "Springfield, Illinois, US" filters on the
        // folded country text "illinois, us".
        var comma = text.IndexOf(',');
        if (comma >= 0)
        {
            // The country part is folded so it can be compared with folded country names. An empty
            // country part, as in "Paris,", gives "" and applies no filter.
            country = Fold(text[(comma + 1)..].Trim());
            text = text[..comma];
        }

        var name = Fold(text.Trim());
        // A query such as ", FR" has no name part and returns nothing.
        if (name.Length == 0) return Array.Empty<Place>();

        var (all, folded) = Data.Value;
        var starting = new List<Place>();
        var inside = new List<Place>();
        // Scanning stops once limit prefix matches are found, because prefix matches fill the
        // result before any substring match. Substring matches stop being collected at limit, but
        // the scan continues for prefix matches.
        for (var i = 0; i < all.Length && starting.Count < limit; i++)
        {
            if (country is { Length: > 0 } wanted && !MatchesCountry(all[i], wanted)) continue;

            var key = folded[i];
            // Ordinal comparison is enough here because both key and query are already folded.
            if (key.StartsWith(name, StringComparison.Ordinal))
            {
                starting.Add(all[i]);
            }
            else if (inside.Count < limit && key.IndexOf(name, StringComparison.Ordinal) >= 0)
            {
                inside.Add(all[i]);
            }
        }

        // Example with limit 3: two prefix matches and five substring matches give the two prefix
        // places followed by the first substring place.
        return starting.Concat(inside).Take(limit).ToList().AsReadOnly();
    }

    /// <summary>
    /// A filter of "fr" passes a place whose country code is "FR" in any case, and also any place
    /// whose folded country name starts with "fr".
    /// </summary>
    private static bool MatchesCountry(Place p, string country) =>
        Fold(p.Country).StartsWith(country, StringComparison.Ordinal) || string.Equals(p.CountryCode, country, StringComparison.OrdinalIgnoreCase);

    // Lowercase, no accents, and hyphens and apostrophes become spaces.
    internal static string Fold(string s)
    {
        // FormD splits accented letters into a base letter plus combining marks, and the loop
        // drops those marks, so "São" folds to "sao".
        var normalized = s.ToLowerInvariant().Normalize(NormalizationForm.FormD);
        var builder = new StringBuilder(normalized.Length);
        foreach (var c in normalized)
        {
            if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
            {
                // The ASCII apostrophe and U+2019 both become spaces, so "Val-d'Or" folds to "val
                // d or".
                builder.Append(c is '-' or '\'' or '\u2019' ? ' ' : c);
            }
        }

        return builder.ToString();
    }

    private static (Place[], string[]) Load()
    {
        var assembly = typeof(Places).GetTypeInfo().Assembly;

        // Each country line is code, tab, name. Lines without exactly two fields are skipped, and
        // a repeated code keeps the last name read.
        var countries = new Dictionary<string, string>(StringComparer.Ordinal);
        using (var stream = assembly.GetManifestResourceStream("AstroKit.Data.countries.tsv") ?? throw new InvalidOperationException("The country list is missing."))
        using (var reader = new StreamReader(stream, Encoding.UTF8))
        {
            string? line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split('\t');
                if (parts.Length == 2) countries[parts[0]] = parts[1];
            }
        }

        var places = new List<Place>(70_000);
        using (var stream = assembly.GetManifestResourceStream("AstroKit.Data.places.tsv.gz") ?? throw new InvalidOperationException("The place list is missing."))
        using (var gzip = new GZipStream(stream, CompressionMode.Decompress))
        using (var reader = new StreamReader(gzip, Encoding.UTF8))
        {
            string? line;
            while ((line = reader.ReadLine()) != null)
            {
                // Blank lines and lines starting with '#' are skipped.
                if (line.Length == 0 || line[0] == '#') continue;
                // Fields are name, country code, latitude, longitude, time zone and population.
                // Lines with fewer than six fields, or with coordinates that do not parse, are
                // dropped. Extra fields are ignored.
                var f = line.Split('\t');
                if (f.Length < 6 || !double.TryParse(f[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) || !double.TryParse(f[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                {
                    continue;
                }

                // A population that does not parse leaves pop at 0, and the place is still kept.
                _ = int.TryParse(f[5], NumberStyles.Integer, CultureInfo.InvariantCulture, out var pop);
                countries.TryGetValue(f[1], out var country);
                places.Add(new Place(f[0], f[1], country ?? "", lat, lon, f[4], pop));
            }
        }

        var arr = places.ToArray();
        // The folded keys are computed once here, in the same order as the array, so Search never
        // folds place names itself.
        return (arr, arr.Select(p => Fold(p.Name)).ToArray());
    }
}
