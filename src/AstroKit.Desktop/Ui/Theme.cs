/*
 * Holds the dark palette, the fonts and small factories that give WinForms controls matching
 * colours and fonts. Every colour and font is a static field built once. The fonts use whichever
 * preferred family is installed, and each Make method reads these fields. LoadIcon reads an icon
 * from the assembly's embedded resources.
 */
namespace AstroKit.Desktop;

/// <summary>The window's look: a dark night sky with gold accents, and the controls made in it.</summary>
internal static class Theme
{
    /// <summary>
    /// Background also serves as the text colour of primary buttons, dark on the gold fill.
    /// </summary>
    public static readonly Color Background = Color.FromArgb(16, 18, 32);
    public static readonly Color Surface = Color.FromArgb(24, 27, 46);
    public static readonly Color SurfaceHigh = Color.FromArgb(34, 38, 62);
    public static readonly Color Border = Color.FromArgb(58, 62, 94);
    public static readonly Color Text = Color.FromArgb(232, 230, 240);
    public static readonly Color TextMuted = Color.FromArgb(150, 150, 175);
    public static readonly Color Gold = Color.FromArgb(226, 184, 92);
    public static readonly Color GoldLight = Color.FromArgb(244, 214, 150);
    public static readonly Color Violet = Color.FromArgb(178, 156, 240);
    public static readonly Color Good = Color.FromArgb(110, 200, 140);
    public static readonly Color Danger = Color.FromArgb(230, 100, 100);
    public static readonly Color Water = Color.FromArgb(96, 156, 230);
    /// <summary>
    /// Fire, Earth and Air stay private and are reached only through ElementColor; Water is public
    /// and is also its fallback.
    /// </summary>
    static readonly Color Fire = Color.FromArgb(236, 120, 80);
    static readonly Color Earth = Color.FromArgb(150, 190, 100);
    static readonly Color Air = Color.FromArgb(230, 210, 120);

    /// <summary>
    /// Any value other than Fire, Earth or Air, an undefined one included, gets Water.
    /// </summary>
    public static Color ElementColor(Element element) => element switch
    {
        Element.Fire => Fire,
        Element.Earth => Earth,
        Element.Air => Air,
        _ => Water,
    };

    // Segoe UI on Windows; DejaVu Sans, which has the zodiac and planet symbols, on Linux.
    static readonly string Family = Installed("Segoe UI", "DejaVu Sans");
    static readonly string SymbolFamily = Installed("Segoe UI Symbol", "DejaVu Sans");

    /// <summary>
    /// The fonts must stay below Family and SymbolFamily: static initializers run in textual order,
    /// so placed above them they would read a null family name.
    /// </summary>
    public static readonly Font Body = new(Family, 10f);
    public static readonly Font BodyBold = new(Family, 10f, FontStyle.Bold);
    public static readonly Font Small = new(Family, 8.5f);
    public static readonly Font Section = new(Family, 10.5f, FontStyle.Bold);
    public static readonly Font Heading = new(Family, 15f, FontStyle.Bold);
    public static readonly Font Subtitle = new(Family, 9.5f, FontStyle.Italic);
    public static readonly Font Brand = new(Family, 19f, FontStyle.Bold);
    public static readonly Font Glyph = new(SymbolFamily, 14f);

    /// <summary>
    /// Returns the first name, in the order given, that exactly matches an installed family; if
    /// none does, returns the generic sans serif family's name.
    /// </summary>
    static string Installed(params string[] names) =>
        names.FirstOrDefault(n => FontFamily.Families.Any(f => f.Name == n)) ?? FontFamily.GenericSansSerif.Name;

    /// <summary>
    /// UseMnemonic is off so an ampersand in the text shows as written; with no colour given, the
    /// text is drawn in Text.
    /// </summary>
    public static Label MakeLabel(string text, Font font, Color? color = null) => new()
    {
        Text = text,
        Font = font,
        ForeColor = color ?? Text,
        BackColor = Color.Transparent,
        AutoSize = true,
        UseMnemonic = false,
    };

    public static Button MakeButton(string text, bool primary)
    {
        var button = new Button
        {
            Text = text,
            Font = primary ? BodyBold : Body,
            FlatStyle = FlatStyle.Flat,
            BackColor = primary ? Gold : SurfaceHigh,
            ForeColor = primary ? Background : Text,
            Height = 34,
            Cursor = Cursors.Hand,
            UseMnemonic = false,
        };
        // On primary buttons the border takes the fill colour, so no outline shows around the
        // gold.
        button.FlatAppearance.BorderColor = primary ? Gold : Border;
        // A minimum of zero sizes the button to its text alone: text measuring 60 pixels gives 88.
        // A caller can call FitWidth again with a larger minimum.
        FitWidth(button, 0);
        return button;
    }

    /// <summary>Widens a button to its text, and never below the given width.</summary>
    public static void FitWidth(Button button, int minWidth) =>
        button.Width = Math.Max(minWidth, TextRenderer.MeasureText(button.Text, button.Font).Width + 28);

    /// <summary>
    /// DropDownList lets the user pick only listed items, not type.
    /// </summary>
    public static ComboBox MakeCombo(int width) => new()
    {
        DropDownStyle = ComboBoxStyle.DropDownList,
        FlatStyle = FlatStyle.Flat,
        Width = width,
        Font = Body,
        BackColor = SurfaceHigh,
        ForeColor = Text,
    };

    public static TextBox MakeTextBox(int width) => new()
    {
        Width = width,
        Font = Body,
        BackColor = SurfaceHigh,
        ForeColor = Text,
        BorderStyle = BorderStyle.FixedSingle,
    };

    /// <summary>An icon embedded in the program under that name.</summary>
    public static Icon LoadIcon(string name)
    {
        // The name must be the full manifest resource name; a missing resource throws here instead
        // of handing null to Icon.
        using var stream = typeof(Theme).Assembly.GetManifestResourceStream(name)
                           ?? throw new InvalidOperationException("The icon " + name + " is missing.");
        return new Icon(stream);
    }
}
