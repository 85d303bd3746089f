namespace AstroKit;

/// <summary>
/// A computed chart holding the birth data, points, cusps and aspects together.
/// </summary>
public sealed class NatalChart
{
    internal NatalChart(BirthData birth, HouseSystem houses, IReadOnlyList<ChartPoint> points,
                        IReadOnlyList<double> cusps, IReadOnlyList<Aspect> aspects)
    {
        Birth = birth;
        HouseSystem = houses;
        Points = points;
        Cusps = cusps;
        Aspects = aspects;
    }

    public BirthData Birth { get; }
    public HouseSystem HouseSystem { get; }
    public IReadOnlyList<ChartPoint> Points { get; }

    /// <summary>House cusps as ecliptic longitudes, house 1 first. Empty when the
    /// birth time is unknown.</summary>
    public IReadOnlyList<double> Cusps { get; }

    public IReadOnlyList<Aspect> Aspects { get; }

    /// <summary>
    /// Houses count only with exactly twelve cusps.
    /// </summary>
    public bool HasHouses => Cusps.Count == 12;
    /// <summary>
    /// The lookup yields null when the body is absent from Points.
    /// </summary>
    public ChartPoint this[Body body] => Points.FirstOrDefault(p => p.Body == body)!;

    public Sign SunSign => this[Body.Sun].Sign;
    public Sign MoonSign => this[Body.Moon].Sign;
    /// <summary>
    /// Null when the chart has no Ascendant point.
    /// </summary>
    public Sign? RisingSign => this[Body.Ascendant]?.Sign;

    /// <summary>House containing the longitude, per this chart's cusps. 0 without houses.</summary>
    public int HouseOf(double longitude) => ChartCalculator.HouseOf(longitude, Cusps);

    /// <summary>How the chart's points split between the four elements. The node and
    /// the Midheaven are left out; Sun, Moon and Ascendant count twice. It measures
    /// where the points sit, not how strongly they act.</summary>
    public IReadOnlyDictionary<Element, int> ElementBalance =>
        Balance(s => (int)Zodiac.ElementOf(s), 4).ToDictionary(kv => (Element)kv.Key, kv => kv.Value);

    /// <summary>
    /// Same exclusions and double weights as ElementBalance.
    /// </summary>
    public IReadOnlyDictionary<Modality, int> ModalityBalance =>
        Balance(s => (int)Zodiac.ModalityOf(s), 3).ToDictionary(kv => (Modality)kv.Key, kv => kv.Value);

    /// <summary>
    /// Every group from 0 to count-1 starts at 0, so an empty chart still lists them all. group
    /// must return a value in that range. Sun and Moon in fire with an Ascendant in water give fire
    /// 4 and water 2.
    /// </summary>
    private Dictionary<int, int> Balance(Func<Sign, int> group, int count)
    {
        var c = Enumerable.Range(0, count).ToDictionary(i => i, _ => 0);
        foreach (var p in Points)
        {
            if (p.Body == Body.NorthNode || p.Body == Body.Midheaven) continue;
            int weight = p.Body is Body.Sun or Body.Moon or Body.Ascendant ? 2 : 1;
            c[group(p.Sign)] += weight;
        }
        return c;
    }
}
