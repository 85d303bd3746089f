/*
 * Paints a natal chart as a zodiac wheel, from the outside in: a ring of element-tinted sign
 * wedges with glyphs, degree ticks, house cusps, aspect lines and planet glyphs. All positions
 * come from Angle, which rotates the wheel so the Ascendant sits at the left, and from At, which
 * turns a radius and angle into a screen point. Planet glyphs are spread apart by Spread so close
 * bodies do not overlap, while their ticks stay at the true longitude. Assigning Chart repaints
 * the control.
 */
using System.Drawing.Drawing2D;

namespace AstroKit.Desktop;

/// <summary>Professional zodiac wheel: elements, cusps, planets with collision-spreading and retrograde marks.</summary>
sealed class ChartWheel : Control
{
    NatalChart? _chart;

    public ChartWheel()
    {
        // Double buffering plus ResizeRedraw keeps the wheel flicker-free and redrawn at every
        // size.
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        BackColor = Theme.Background;
    }

    public NatalChart? Chart
    {
        get => _chart;
        set
        {
            _chart = value;
            Invalidate();
        }
    }

    /// <summary>
    /// With the Ascendant's longitude as the offset, that longitude maps to π, the left edge, and
    /// larger longitudes run counterclockwise; with no chart or no Ascendant the offset is 0.
    /// </summary>
    double Angle(double longitude) => (180.0 + longitude - (_chart?[Body.Ascendant]?.Longitude ?? 0)) * Math.PI / 180.0;

    /// <summary>
    /// Y is subtracted because screen coordinates grow downward, so positive angles turn
    /// counterclockwise.
    /// </summary>
    static PointF At(PointF c, float r, double angle) => new(c.X + r * (float)Math.Cos(angle), c.Y - r * (float)Math.Sin(angle));

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        g.Clear(BackColor);
        if (_chart is null) return;

        float size = Math.Min(ClientSize.Width, ClientSize.Height) - 16;
        // Below 120 pixels nothing past the background is drawn.
        if (size < 120) return;
        var c = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
        float outer = size / 2, sign = outer * 0.86f, aspectR = outer * 0.72f, planet = outer * 0.62f, aspectEnd = outer * 0.46f;
        float dpi = g.DpiX / 96f; // Mono has no Control.DeviceDpi

        using var border = new Pen(Theme.Border, 1.2f * dpi);
        using var subtle = new Pen(Color.FromArgb(70, Theme.Border), 1.0f * dpi);

        // Element wedges + sign boundaries + glyphs.
        for (int i = 0; i < 12; i++)
        {
            var zodiacSign = (Sign)i;
            var elementColor = Theme.ElementColor(Zodiac.ElementOf(zodiacSign));
            double a0 = Angle(i * 30), a1 = Angle(i * 30 + 30);

            using (var wedge = new GraphicsPath())
            using (var brush = new SolidBrush(Color.FromArgb(38, elementColor)))
            {
                // GDI+ arcs take degrees measured clockwise, so the radian angles are converted
                // and negated; the outer arc runs a0 to a1 and the inner arc runs back, closing a
                // ring segment.
                wedge.AddArc(c.X - outer, c.Y - outer, outer * 2, outer * 2, (float)(-a0 * 180 / Math.PI), (float)(-(a1 - a0) * 180 / Math.PI));
                wedge.AddArc(c.X - sign, c.Y - sign, sign * 2, sign * 2, (float)(-a1 * 180 / Math.PI), (float)((a1 - a0) * 180 / Math.PI));
                wedge.CloseFigure();
                g.FillPath(brush, wedge);
            }
            g.DrawLine(border, At(c, sign, Angle(i * 30)), At(c, outer, Angle(i * 30)));

            var center = At(c, (outer + sign) / 2, Angle(i * 30 + 15));
            using var glyphBrush = new SolidBrush(elementColor);
            DrawCentered(g, Zodiac.Glyph(zodiacSign), Theme.Glyph, glyphBrush, center);
        }

        // Degree ticks.
        for (int d = 0; d < 360; d += 10)
            g.DrawLine(subtle, At(c, sign, Angle(d)), At(c, sign - 5 * dpi, Angle(d)));

        g.DrawEllipse(border, c.X - outer, c.Y - outer, outer * 2, outer * 2);
        g.DrawEllipse(border, c.X - sign, c.Y - sign, sign * 2, sign * 2);
        g.DrawEllipse(subtle, c.X - aspectR, c.Y - aspectR, aspectR * 2, aspectR * 2);
        g.DrawEllipse(subtle, c.X - aspectEnd, c.Y - aspectEnd, aspectEnd * 2, aspectEnd * 2);

        // Houses.
        if (_chart.HasHouses)
        {
            using var cuspPen = new Pen(Theme.Gold, 1.8f * dpi);
            using var houseText = new SolidBrush(Theme.TextMuted);
            for (int h = 0; h < 12; h++)
            {
                double cusp = _chart.Cusps[h];
                // Houses 1, 4, 7 and 10 get the gold pen.
                bool angular = h % 3 == 0;
                g.DrawLine(angular ? cuspPen : subtle, At(c, aspectEnd, Angle(cusp)), At(c, sign, Angle(cusp)));
                double next = _chart.Cusps[(h + 1) % 12];
                // The modulo handles cusps that wrap past 0°: cusp 350 and next 20 give (−330 %
                // 360 + 360) % 360 = 30, so mid is 365, which Angle draws the same as 5°.
                double mid = cusp + ((next - cusp) % 360 + 360) % 360 / 2.0;
                DrawCentered(g, (h + 1).ToString(), Theme.Small, houseText, At(c, (aspectR + aspectEnd) / 2 + 2 * dpi, Angle(mid)));
            }
            using var angleBrush = new SolidBrush(Theme.Gold);
            var asc = At(c, sign - 12 * dpi, Angle(_chart.Cusps[0]));
            DrawCentered(g, "AC", Theme.Small, angleBrush, new PointF(asc.X, asc.Y - 10 * dpi));
            var mc = At(c, sign - 12 * dpi, Angle(_chart[Body.Midheaven].Longitude));
            DrawCentered(g, "MC", Theme.Small, angleBrush, new PointF(mc.X + 12 * dpi, mc.Y));
        }

        // Aspects between visible bodies.
        foreach (var a in _chart.Aspects.Where(a => a.Type != AspectType.None && a.First <= Body.Pluto && a.Second <= Body.Pluto))
        {
            var p1 = _chart[a.First];
            var p2 = _chart[a.Second];
            var color = a.IsChallenging ? Theme.Danger : a.Type == AspectType.Trine ? Theme.Good : Theme.Water;
            // Opacity fades with orb: orb 0 gives 200, orb 5 gives 90, and any orb above about 6.4
            // stays at 60.
            int alpha = (int)Math.Max(60, 200 - a.Orb * 22);
            using var pen = new Pen(Color.FromArgb(alpha, color), (a.Orb < 2 ? 1.6f : 1f) * dpi);
            if (a.Type == AspectType.Sextile) pen.DashStyle = DashStyle.Dash;
            g.DrawLine(pen, At(c, aspectEnd, Angle(p1.Longitude)), At(c, aspectEnd, Angle(p2.Longitude)));
        }

        // Planets: collision-spread along a ring with tick marks.
        var bodies = _chart.Points.Where(p => p.Body <= Body.NorthNode).OrderBy(p => p.Longitude).ToList();
        // The gap is a glyph's width, 1.5 times the font size, turned into degrees of arc on the
        // planet ring: for size 14, dpi 1 and radius 200 that is 360·21/(2π·200) ≈ 6°.
        var spread = Spread(bodies.Select(p => p.Longitude).ToList(), gapDegrees: 360.0 * (Theme.Glyph.Size * 1.5 * dpi) / (2 * Math.PI * planet));

        using var tickPen = new Pen(Theme.TextMuted, dpi);
        for (int i = 0; i < bodies.Count; i++)
        {
            var p = bodies[i];
            // The tick marks the true longitude, while the glyph below uses the spread position.
            g.DrawLine(tickPen, At(c, aspectR, Angle(p.Longitude)), At(c, aspectR - 6 * dpi, Angle(p.Longitude)));

            using var brush = new SolidBrush(p.Body is Body.Sun or Body.Moon ? Theme.Gold : Theme.Text);
            var pos = At(c, planet, Angle(spread[i]));
            DrawCentered(g, Zodiac.Glyph(p.Body) + (p.IsRetrograde ? "ᴿ" : ""), Theme.Glyph, brush, pos);
            using var degBrush = new SolidBrush(Theme.TextMuted);
            DrawCentered(g, ((int)p.DegreeInSign).ToString() + "°", Theme.Small, degBrush, At(c, planet - 18 * dpi, Angle(spread[i])));
        }
    }

    /// <summary>
    /// Runs up to 20 passes over neighbouring pairs, including last to first across 0°, pushing
    /// each too-close pair apart by half the shortfall on each side. For example, 10 and 12 with a
    /// 6° gap move to 8 and 14. Results may fall outside 0–360, which the trigonometry tolerates.
    /// The output index matches the input index.
    /// </summary>
    static List<double> Spread(List<double> lons, double gapDegrees)
    {
        var output = new List<double>(lons);
        for (int round = 0; round < 20; round++)
        {
            bool moved = false;
            for (int i = 0; i < output.Count; i++)
            {
                int j = (i + 1) % output.Count;
                // A single body has itself as neighbour, so the pass stops; an empty list never
                // enters the loop.
                if (j == i) break;
                double gap = ((output[j] - output[i]) % 360 + 360) % 360;
                if (gap < gapDegrees && output.Count > 1)
                {
                    double push = (gapDegrees - gap) / 2;
                    output[i] -= push;
                    output[j] += push;
                    moved = true;
                }
            }
            if (!moved) break;
        }
        return output;
    }

    static void DrawCentered(Graphics g, string text, Font font, Brush brush, PointF center)
    {
        // Measuring first lets the text be offset by half its size so it centres on the point.
        var s = g.MeasureString(text, font);
        g.DrawString(text, font, brush, center.X - s.Width / 2, center.Y - s.Height / 2);
    }
}
