namespace AstroKit;

/// <summary>
/// One aspect between a body in the sky and a natal point, for one forecast day.
/// </summary>
public sealed class Transit
{
    internal Transit(Body moving, Body natal, AspectType type, double orb, bool applying, IReadOnlyList<LifeArea> areas)
    {
        Moving = moving;
        Natal = natal;
        Type = type;
        Orb = orb;
        IsApplying = applying;
        Areas = areas;
    }

    /// <summary>The sky's body.</summary>
    public Body Moving { get; }

    /// <summary>The body or angle it touches in the chart.</summary>
    public Body Natal { get; }

    public AspectType Type { get; }
    /// <summary>
    /// Degrees from exact, limited by the forecast's orb for that moving body.
    /// </summary>
    public double Orb { get; }
    /// <summary>
    /// The natal point is treated as fixed, so only the moving body's speed decides this.
    /// </summary>
    public bool IsApplying { get; }

    /// <summary>Life areas this transit touches, from the bodies involved, the chart's
    /// house rulers and a fixed map. General is always present.</summary>
    public IReadOnlyList<LifeArea> Areas { get; }

    public override string ToString() =>
        FormattableString.Invariant($"{Zodiac.NameOf(Moving)} {Type.ToString().ToLowerInvariant()} natal {Zodiac.NameOf(Natal)} ({Orb:0.0}°)");
}
