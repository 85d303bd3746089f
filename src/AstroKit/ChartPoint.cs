namespace AstroKit;

/// <summary>
/// One body or angle in a chart: longitude, latitude, speed and house.
/// </summary>
public sealed class ChartPoint
{
    internal ChartPoint(Body body, double longitude, double latitude, double speed, int house)
    {
        Body = body;
        Longitude = longitude;
        Latitude = latitude;
        Speed = speed;
        House = house;
    }

    public Body Body { get; }
    public double Longitude { get; }
    public double Latitude { get; }

    /// <summary>Degrees per day. Negative means the body is turning back.</summary>
    public double Speed { get; }

    /// <summary>True when the body appears to move backwards (apparent retrograde).</summary>
    public bool IsRetrograde => Speed < 0 && Body != Body.NorthNode
                                && Body != Body.Ascendant && Body != Body.Midheaven;

    /// <summary>House 1-12 per the chart's cusps; 0 when the chart has no houses.</summary>
    public int House { get; }

    /// <summary>
    /// Sign and degree are derived from Longitude on every read, never stored.
    /// </summary>
    public Sign Sign => Zodiac.SignOf(Longitude);
    public double DegreeInSign => Zodiac.DegreeInSign(Longitude);

    /// <summary>
    /// The retrograde mark appears only for bodies that can be retrograde. The house part is left
    /// out when House is 0.
    /// </summary>
    public override string ToString() =>
        Zodiac.NameOf(Body) + " " + Zodiac.Format(Longitude, false)
        + (IsRetrograde ? " ℞" : "")
        + (House > 0 ? ", house " + House : "");
}
