namespace AstroKit;

/// <summary>One plain-language item of a reading. <see cref="Body"/> is the chart
/// point the item speaks of, so a caller that renders symbols can use it.</summary>
public sealed class ReadingItem
{
    /// <summary>
    /// body stays null when the item speaks of no single chart point.
    /// </summary>
    internal ReadingItem(string heading, string text, Body? body = null)
    {
        Heading = heading;
        Text = text;
        Body = body;
    }

    public string Heading { get; }
    public string Text { get; }
    public Body? Body { get; }
}
