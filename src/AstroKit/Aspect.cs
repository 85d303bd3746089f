namespace AstroKit;

/// <summary>
/// One aspect between two natal points, fixed at construction; the pair order is the order the
/// chart compared them in.
/// </summary>
public sealed class Aspect
{
    internal Aspect(Body first, Body second, AspectType type, double orb, bool applying)
    {
        First = first;
        Second = second;
        Type = type;
        Orb = orb;
        IsApplying = applying;
    }

    public Body First { get; }
    public Body Second { get; }
    public AspectType Type { get; }

    /// <summary>Absolute difference from the exact angle, in degrees. Zero is exact.</summary>
    public double Orb { get; }

    /// <summary>Whether the two points are drawing closer to exact. Only meaningful for
    /// bodies that really move; angles and Moon node are shown as given.</summary>
    public bool IsApplying { get; }

    /// <summary>
    /// A conjunction reads 0 here through the fallback arm of AngleOf.
    /// </summary>
    public double Angle => Aspects.AngleOf(Type);
    /// <summary>
    /// Conjunction is neither harmonious nor challenging, so both flags are false for it.
    /// </summary>
    public bool IsHarmonious => Type is AspectType.Trine or AspectType.Sextile;
    public bool IsChallenging => Type is AspectType.Square or AspectType.Opposition;

    public override string ToString() =>
        FormattableString.Invariant($"{Zodiac.NameOf(First)} {Type.ToString().ToLowerInvariant()} {Zodiac.NameOf(Second)} ({Orb:0.0}°)");
}
