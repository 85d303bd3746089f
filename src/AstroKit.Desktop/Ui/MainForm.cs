/*
 * Builds and drives the main window: a header with language and person pickers, a left rail that
 * switches between four pages, and a status bar, all styled through Theme and worded through
 * Localization. Profiles are loaded once into _profiles. Choosing one through ShowPerson computes
 * its natal chart, which the Today, Chart and Reading pages render on demand into read-only rich
 * text boxes through RefreshPage. The Person page edits a draft that DraftProfile builds from the
 * form fields, with a debounced place search feeding CurrentPlace. SavePerson validates that
 * draft, test-charts it and persists it before showing the result. _current, _chart, _editing and
 * _page are shared state that ShowPage, ShowPerson and StartNewPerson keep in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AstroKit;

namespace AstroKit.Desktop;

/// <summary>The application window: people in the top bar, a set nav rail, four pages.</summary>
public sealed class MainForm : Form
{
    /// <summary>Set when the language toggle closes the window so the host relaunches it.</summary>
    public bool LanguageChanged { get; private set; }

    /// <summary>
    /// The single in-memory list of people; the person picker's item indexes match this list's
    /// indexes, and every save writes the whole list back.
    /// </summary>
    private readonly List<Profile> _profiles;
    /// <summary>
    /// The person whose chart is shown; null only before anyone is chosen or right after a delete.
    /// </summary>
    private Profile? _current;
    /// <summary>
    /// The computed chart for _current, or null when calculating it threw; the Today, Chart and
    /// Reading refreshes draw nothing while it is null.
    /// </summary>
    private NatalChart? _chart;
    /// <summary>
    /// The day the Today page forecasts; the arrow buttons move it one day at a time and the today
    /// button resets it.
    /// </summary>
    private DateTime _day;
    private LifeArea _area = LifeArea.General;

    /// <summary>
    /// The pages in rail order; the same values key both _nav and _pages.
    /// </summary>
    private enum Page { Today, Chart, Reading, Person }
    private Page _page = Page.Today;

    /// <summary>
    /// Raised while FillPeople rewrites the person picker, so the SelectionChanged handler ignores
    /// the selections that rewrite causes.
    /// </summary>
    private bool _filling;

    // ---- header & status ----
    private readonly ComboBox _people, _language;
    private readonly Dictionary<Page, Button> _nav = new();
    private readonly Dictionary<Page, Panel> _pages = new();
    private readonly Label _status;

    /// <summary>Where the window was when it closed, for the host to remember.</summary>
    public Rectangle LastBounds { get; private set; }
    /// <summary>
    /// Minimized is never stored here, so the next launch never opens minimized.
    /// </summary>
    public FormWindowState LastState { get; private set; }
    // ---- today ----
    private readonly ToolTip _tips;

    private readonly Label _dayTitle, _moonLine;
    private readonly Dictionary<LifeArea, Button> _areas = new();
    private readonly RichTextBox _todayText;

    // ---- chart ----
    private readonly ChartWheel _wheel;
    private readonly RichTextBox _positions;

    // ---- reading ----
    private readonly RichTextBox _reading;
    private readonly Label _readingNote;

    // ---- person ----
    private readonly TextBox _name;
    private readonly DateTimePicker _date, _time;
    private readonly CheckBox _unknownTime;
    private readonly TextBox _placeSearch;
    private readonly ListBox _placeList;
    private readonly Label _placeInfo;
    private readonly Label _offsetInfo;
    private readonly CheckBox _offsetByHand;
    private readonly NumericUpDown _offset;
    private readonly ComboBox _houses;
    private readonly Label _personMessage;
    private readonly System.Windows.Forms.Timer _searchTimer;

    /// <summary>
    /// The place chosen from the search list in this editing session; it counts only while the
    /// search box still shows its exact text.
    /// </summary>
    private Place? _pickedPlace;
    /// <summary>
    /// The profile the Person page is editing: a saved one from _profiles, or a fresh unsaved one
    /// from StartNewPerson; null means the page must be loaded from _current before use.
    /// </summary>
    private Profile? _editing;

    public MainForm()
    {
        // The profiles must be in memory before the header and pages are built, because FillPeople
        // and the start-up choice below read them.
        _profiles = Profiles.Load();
        _day = DateTime.Today;

        _people = Theme.MakeCombo(190);
        _language = Theme.MakeCombo(130);
        _status = Theme.MakeLabel("", Theme.Small, Theme.TextMuted);
        _tips = new ToolTip();
        _dayTitle = Theme.MakeLabel("", Theme.Heading, Theme.Gold);
        _moonLine = Theme.MakeLabel("", Theme.Body, Theme.TextMuted);
        _todayText = MakeReader();
        _wheel = new ChartWheel { Dock = DockStyle.Fill };
        _positions = MakeReader();
        _reading = MakeReader();
        _readingNote = Theme.MakeLabel("", Theme.Small, Theme.TextMuted);
        _name = Theme.MakeTextBox(320);
        // The date range bounds what the birth-date picker accepts; LoadPersonFields raises
        // earlier dates to MinDate.
        _date = new DateTimePicker { Format = DateTimePickerFormat.Long, Width = 320,
            MinDate = new DateTime(1800, 1, 1), MaxDate = new DateTime(2100, 12, 31) };
        _time = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Width = 140 };
        _unknownTime = new CheckBox { AutoSize = true, ForeColor = Theme.Text, UseMnemonic = false };
        _placeSearch = Theme.MakeTextBox(320);
        _placeList = new ListBox { Width = 320, Height = 150, BackColor = Theme.SurfaceHigh,
            ForeColor = Theme.Text, BorderStyle = BorderStyle.FixedSingle, Font = Theme.Body,
            Visible = false, IntegralHeight = false };
        _placeInfo = Theme.MakeLabel("", Theme.Small, Theme.TextMuted);
        _offsetInfo = Theme.MakeLabel("", Theme.Body, Theme.Text);
        _offsetByHand = new CheckBox { AutoSize = true, ForeColor = Theme.Text, UseMnemonic = false };
        // The range of -14 to 14 hours matches the clamp in LoadPersonFields and UpdateOffsetInfo,
        // since a NumericUpDown rejects values outside its bounds. The 0.25 step allows
        // quarter-hour zones.
        _offset = new NumericUpDown { Minimum = -14, Maximum = 14, DecimalPlaces = 2,
            Increment = 0.25m, Width = 80, BackColor = Theme.SurfaceHigh, ForeColor = Theme.Text,
            Enabled = false };
        _houses = Theme.MakeCombo(200);
        _personMessage = Theme.MakeLabel("", Theme.Body, Theme.GoldLight);
        // Debounce for the place search: each keystroke restarts this 180 ms timer, and only its
        // tick runs the search.
        _searchTimer = new System.Windows.Forms.Timer { Interval = 180 };

        Text = Localization.T("WindowTitle");
        Icon = Theme.LoadIcon("app.ico");
        BackColor = Theme.Background;
        ForeColor = Theme.Text;
        Font = Theme.Body;
        AutoScaleMode = AutoScaleMode.Dpi;
        AutoScaleDimensions = new SizeF(96, 96);
        MinimumSize = new Size(900, 620);
        Size = new Size(1180, 780);
        StartPosition = FormStartPosition.CenterScreen;

        // Status bar first so the page area fills what is left.
        var content = new Panel { Dock = DockStyle.Fill, BackColor = Theme.Background,
            Padding = new Padding(18, 14, 18, 10) };
        Controls.Add(content);
        Controls.Add(BuildNav());
        Controls.Add(BuildStatus());
        // Docked controls lay out from the last one added, so the header spans the full width at
        // the top, then the status bar the bottom, then the rail on the left, and content fills
        // the rest.
        Controls.Add(BuildHeader());

        _pages[Page.Today] = BuildToday();
        _pages[Page.Chart] = BuildChart();
        _pages[Page.Reading] = BuildReading();
        _pages[Page.Person] = BuildPerson();
        // All four pages are stacked in the same fill area and hidden; ShowPage makes exactly one
        // visible.
        foreach (var page in _pages.Values)
        {
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            content.Controls.Add(page);
        }

        FillPeople();
        // Reopens the person selected last time, matched by name, and otherwise takes the first
        // profile; with no profiles at all, the window starts on the new-person form.
        var first = _profiles.FirstOrDefault(p => p.Name == Profiles.LastSelected) ?? _profiles.FirstOrDefault();
        if (first != null)
            ShowPerson(first, Page.Today);
        else
            StartNewPerson();

        // Remember where the window was — the host restores it on the next launch.
        FormClosing += (_, _) =>
        {
            // When the window is maximized or minimized, Bounds is not its normal size, so
            // RestoreBounds supplies the normal-state rectangle to remember.
            LastBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            LastState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
        };
    }

    // ---------- header ----------

    private Control BuildHeader()
    {
        // The 72-pixel bar holds the brand and tagline on the left and the two labelled pickers,
        // right-aligned, on the right.
        var header = new Panel { Dock = DockStyle.Top, Height = 72, BackColor = Theme.Surface };

        var brand = Theme.MakeLabel("✦ AstroKit", Theme.Brand, Theme.Gold);
        brand.Location = new Point(18, 10);
        var tagline = Theme.MakeLabel(Localization.T("Tagline"), Theme.Subtitle, Theme.TextMuted);
        tagline.Location = new Point(22, 46);

        // Language and person pickers on the right, labelled, so neither reads as part of the
        // other — the person picker says what it picks, the language picker says who it changes.
        var langLabel = Theme.MakeLabel(Localization.T("Language"), Theme.Small, Theme.TextMuted);
        var personLabel = Theme.MakeLabel(Localization.T("Person"), Theme.Small, Theme.TextMuted);

        foreach (var (_, native) in Localization.Languages)
            _language.Items.Add(native);
        // If the current language code is not in the list, FindIndex returns -1 and Math.Max shows
        // the first language instead of leaving nothing selected.
        _language.SelectedIndex = Math.Max(0, Array.FindIndex(Localization.Languages, l => l.Code == Localization.Current));
        _language.SelectedIndexChanged += (_, _) =>
        {
            var code = Localization.Languages[_language.SelectedIndex].Code;
            // Reselecting the current language does nothing, so only a real change closes the
            // window.
            if (code == Localization.Current)
                return;
            // Strings are chosen once at startup, so switching means relaunching — the answer is
            // remembered and the host comes straight back in the new language.
            Localization.Save(code);
            LanguageChanged = true;
            Close();
        };

        _people.SelectedIndexChanged += (_, _) =>
        {
            // This guard stops re-entry when FillPeople sets SelectedIndex, which would otherwise
            // call ShowPerson again from inside ShowPerson. It also skips a cleared selection.
            if (_filling || _people.SelectedIndex < 0 || _people.SelectedIndex >= _profiles.Count)
                return;
            // Switching person keeps the current page, except that the editor gives way to Today
            // so a different person is not dropped into edit mode.
            ShowPerson(_profiles[_people.SelectedIndex], _page == Page.Person ? Page.Today : _page);
        };
        header.Controls.AddRange([brand, tagline, langLabel, _language, personLabel, _people]);

        header.Resize += (_, _) =>
        {
            // Lays the pickers out from the right edge: the language picker 18 px in, the person
            // picker 16 px to its left, and each label 20 px above its box.
            var right = header.ClientSize.Width - 18;
            _language.Location = new Point(right - _language.Width, 30);
            langLabel.Location = new Point(_language.Left, 10);
            _people.Location = new Point(_language.Left - 16 - _people.Width, 30);
            personLabel.Location = new Point(_people.Left, 10);
        };
        return header;
    }

    private Control BuildNav()
    {
        var rail = new Panel { Dock = DockStyle.Left, Width = 200, BackColor = Theme.Surface,
            Padding = new Padding(12, 16, 12, 12) };

        var pages = new (Page page, string label)[]
        {
            (Page.Today, "☀  " + Localization.T("NavToday")),
            (Page.Chart, "◎  " + Localization.T("NavChart")),
            (Page.Reading, "✎  " + Localization.T("NavReading")),
            (Page.Person, "✚  " + Localization.T("NavPerson")),
        };
        // Rail buttons are 40 px tall on a 48 px pitch starting at 16, so they sit at 16, 64, 112
        // and 160. The new-person button follows 16 px below the last one.
        var y = 16;
        foreach (var (page, label) in pages)
        {
            var b = Theme.MakeButton(label, false);
            b.TextAlign = ContentAlignment.MiddleLeft;
            b.Padding = new Padding(8, 0, 0, 0);
            b.SetBounds(12, y, 176, 40);
            // Each lambda captures its own loop variable, so every button opens its own page.
            b.Click += (_, _) => ShowPage(page);
            _nav[page] = b;
            rail.Controls.Add(b);
            y += 48;
        }

        var add = Theme.MakeButton("+ " + Localization.T("NewPerson"), false);
        add.SetBounds(12, y + 16, 176, 34);
        add.Click += (_, _) => StartNewPerson();
        rail.Controls.Add(add);

        return rail;
    }

    private Control BuildStatus()
    {
        // The bar is a panel the label is left-anchored into, rather than a label whose
        // AutoSize grows it past an unknown right edge and leaves it stranded in the middle.
        var bar = new Panel { Dock = DockStyle.Bottom, Height = 28, BackColor = Theme.Surface };
        // A fixed-width label with ellipsis keeps a long disclaimer inside the bar; the Resize
        // handler keeps 14 px clear on each side.
        _status.AutoSize = false;
        _status.AutoEllipsis = true;
        _status.TextAlign = ContentAlignment.MiddleLeft;
        _status.Text = Localization.T("Disclaimer");
        _status.SetBounds(14, 0, 800, 28);
        bar.Resize += (_, _) => _status.Width = bar.ClientSize.Width - 28;
        bar.Controls.Add(_status);
        return bar;
    }

    /// <summary>
    /// Shared factory for the read-only text panes, which follows the interface language's reading
    /// direction.
    /// </summary>
    private static RichTextBox MakeReader() => new()
    {
        RightToLeft = Localization.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No,
        ReadOnly = true,
        BorderStyle = BorderStyle.None,
        BackColor = Theme.Background,
        ForeColor = Theme.Text,
        Font = Theme.Body,
        DetectUrls = false,
        Dock = DockStyle.Fill,
        ScrollBars = RichTextBoxScrollBars.Vertical,
        TabStop = false,
    };

    private void ShowPage(Page page)
    {
        // Every page except the editor needs a person, so with no current person any request lands
        // on the Person page.
        if (page != Page.Person && _current == null)
            page = Page.Person;
        _page = page;

        foreach (var (p, panel) in _pages)
            panel.Visible = p == page;
        foreach (var (p, button) in _nav)
        {
            button.BackColor = p == page ? Theme.Border : Theme.SurfaceHigh;
            button.ForeColor = p == page ? Theme.Gold : Theme.Text;
        }
        // Entering the editor with nothing loaded fills it with the current person, while a draft
        // already in progress is kept.
        if (page == Page.Person && _editing == null && _current != null)
            EditPerson(_current);

        // Draws the newly shown page from the current chart; the Person page has no refresh step
        // because its fields are loaded when editing starts.
        RefreshPage();
    }

    // ---------- people ----------

    private void FillPeople()
    {
        _filling = true;
        _people.Items.Clear();
        foreach (var p in _profiles)
            _people.Items.Add(p.Name);
        // IndexOf gives -1 when _current is null or not in the list, which leaves the picker
        // blank.
        _people.SelectedIndex = _current == null ? -1 : _profiles.IndexOf(_current);
        // With no profiles the picker is disabled.
        _people.Enabled = _profiles.Count > 0;
        _filling = false;
    }

    private void ShowPerson(Profile profile, Page page = Page.Today)
    {
        _current = profile;
        // Clearing the draft means a later visit to the Person page reloads this person instead of
        // showing a stale form.
        _editing = null;
        // Recorded before the chart is tried, so a person whose chart fails is still the one
        // reopened next launch.
        Profiles.LastSelected = profile.Name;
        // A failing chart is reported once in a dialog. The person stays current with a null chart
        // and is sent to the editor, where the data can be corrected.
        try { _chart = profile.Chart(); }
        catch (Exception ex)
        {
            _chart = null;
            MessageBox.Show(this, Localization.T("ChartError", ex.Message), "AstroKit",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        _wheel.Chart = _chart;
        // Refilled after _current changes so the picker selects the person just shown; the
        // _filling guard keeps this from looping back here.
        FillPeople();
        ShowPage(_chart == null ? Page.Person : page);
    }

    private void RefreshPage()
    {
        switch (_page)
        {
            case Page.Today: RefreshToday(); break;
            case Page.Chart: RefreshChart(); break;
            case Page.Reading: RefreshReading(); break;
        }
    }

    // ---------- today ----------

    private Panel BuildToday()
    {
        var page = new Panel();

        // The top strip holds the day navigation and title on one row, the moon line below it, and
        // the life-area buttons at y 82.
        var top = new Panel { Dock = DockStyle.Top, Height = 132 };
        var prev = Theme.MakeButton("◀", false);
        var next = Theme.MakeButton("▶", false);
        var todayBtn = Theme.MakeButton(Localization.T("TodayButton"), false);
        prev.Width = next.Width = 44;
        _tips.SetToolTip(prev, Localization.T("PrevDay"));
        _tips.SetToolTip(next, Localization.T("NextDay"));
        prev.Click += (_, _) => { _day = _day.AddDays(-1); RefreshToday(); };
        next.Click += (_, _) => { _day = _day.AddDays(1); RefreshToday(); };
        todayBtn.Click += (_, _) => { _day = DateTime.Today; RefreshToday(); };
        prev.Location = new Point(0, 4);
        next.Location = new Point(50, 4);
        todayBtn.Location = new Point(100, 4);
        _dayTitle.AutoSize = false;
        _dayTitle.AutoEllipsis = true;
        _dayTitle.SetBounds(todayBtn.Right + 16, 4, 600, 32);
        _moonLine.AutoSize = false;
        _moonLine.AutoEllipsis = true;
        _moonLine.SetBounds(0, 44, 800, 24);
        top.Controls.AddRange([prev, next, todayBtn, _dayTitle, _moonLine]);

        // The four areas, generated from the enum so a fifth area cannot be missed.
        var x = 0;
        // Buttons are placed left to right with an 8 px gap, starting with five placeholder stars
        // so each has a width before the first refresh.
        foreach (var area in Enum.GetValues<LifeArea>())
        {
            var b = Theme.MakeButton(Localization.AreaName(area) + "  ★★★★★", false);
            b.Location = new Point(x, 82);
            // The lambda captures this iteration's area; picking an area only redraws the Today
            // page.
            b.Click += (_, _) => { _area = area; RefreshToday(); };
            _areas[area] = b;
            top.Controls.Add(b);
            x = b.Right + 8;
        }

        // The title and the phase line are labels, and a label clips at its width — so the
        // labels follow the window, where a fixed width let the text run off the edge.
        top.Resize += (_, _) =>
        {
            _dayTitle.Width = Math.Max(100, top.ClientSize.Width - _dayTitle.Left);
            _moonLine.Width = top.ClientSize.Width;
        };

        // The text box is added before the top strip, so the strip docks first and the box fills
        // the space under it.
        page.Controls.Add(_todayText);
        page.Controls.Add(top);
        return page;
    }

    private void RefreshToday()
    {
        if (_chart == null || _current == null)
            return;
        // Forecasts are made for _day using the person's TodayOffset.
        var f = Forecasts.ForDay(_chart, _day, _current.TodayOffset);

        _dayTitle.Text = (_day == DateTime.Today ? Localization.T("TodayButton") + " · " : "")
            + _day.ToString("D", Localization.Culture);
        _moonLine.Text = Localization.T("MoonToday", Localization.SignName(f.MoonSign), Localization.PhaseName(f.Phase),
            Math.Round(f.Illumination * 100).ToString(Localization.Culture));

        foreach (var (area, button) in _areas)
        {
            var s = f.Scores[area];
            // Turns a score into five star glyphs, for example 3 gives ★★★☆☆. A score outside 0 to
            // 5 would give a negative count, which makes the string constructor throw.
            button.Text = Localization.AreaName(area) + "  " + new string('★', s) + new string('☆', 5 - s);
            // Resizes the button to its new text, so the tab positions have to be recomputed
            // below.
            Theme.FitWidth(button, 80);
            button.BackColor = area == _area ? Theme.Border : Theme.SurfaceHigh;
            button.ForeColor = area == _area ? Theme.Gold : Theme.Text;
        }
        // Re-lay the tabs after the widths change.
        var left = 0;
        // Places the tabs again from x 0 with 8 px gaps, because the star text changes each
        // button's width.
        foreach (var b in _areas.Values)
        {
            b.Left = left;
            left = b.Right + 8;
        }

        // The daily reading list is indexed by the numeric value of the area, so its order has to
        // match the LifeArea enum.
        var reading = Interpreter.DailyReading(f, Localization.ReadingLanguage)[(int)_area];
        var box = _todayText;
        box.Clear();
        if (_area == LifeArea.General || reading.Items.Count > 0)
        {
            foreach (var item in reading.Items)
                AppendItem(box, item.Heading, item.Text);
        }
        // The disclaimer is always appended, even when the area has no items.
        AppendNote(box, Interpreter.DisclaimerIn(Localization.ReadingLanguage));
        // Resets the view to the top, since appending leaves it scrolled to the end.
        box.SelectionStart = 0;
        box.ScrollToCaret();
    }

    // ---------- chart ----------

    private Panel BuildChart()
    {
        var page = new Panel();
        // The 360 px positions pane docks right and is added after the wheel, so it takes its
        // strip first and the wheel fills the rest.
        var right = new Panel { Dock = DockStyle.Right, Width = 360, Padding = new Padding(14, 0, 0, 0) };
        right.Controls.Add(_positions);
        page.Controls.Add(_wheel);
        page.Controls.Add(right);
        return page;
    }

    private void RefreshChart()
    {
        if (_chart == null || _current == null)
            return;
        var c = _positions;
        c.Clear();
        AppendHeading(c, _current.Name);
        AppendLine(c, BirthSummary(_current), Theme.Small, Theme.TextMuted);
        AppendLine(c, BigThree(_chart), Theme.Section, Theme.Gold);
        // Without houses, a note explains why the rising sign and houses are absent.
        if (!_chart.HasHouses)
            AppendLine(c, Localization.T("UnknownTimeNote"), Theme.Small, Theme.GoldLight);

        AppendLine(c, "", Theme.Small, Theme.Text);
        AppendLine(c, Localization.T("Positions"), Theme.Section, Theme.Gold);
        foreach (var p in _chart.Points)
        {
            var line = $"{Zodiac.Glyph(p.Body)}  {Localization.BodyName(p.Body)}   {DegreeText(p.Longitude)} {Localization.SignName(p.Sign)}"
                + (p.IsRetrograde ? "  ℞" : "")
                + (p.House > 0 && p.Body < Body.NorthNode ? $"   · {Localization.T("HouseN", p.House)}" : "");
            AppendLine(c, line, Theme.Body, Theme.Text);
        }

        if (_chart.HasHouses)
        {
            AppendLine(c, "", Theme.Small, Theme.Text);
            AppendLine(c, Localization.T("Houses") + " · " + Localization.HouseSystemName(_chart.HouseSystem), Theme.Section, Theme.Gold);
            // Twelve cusps, shown as house 1 to 12 from indexes 0 to 11, each with its degree and
            // the sign it falls in.
            for (var h = 0; h < 12; h++)
                AppendLine(c, Localization.T("HouseN", h + 1) + "   " + DegreeText(_chart.Cusps[h])
                    + " " + Localization.SignName(Zodiac.SignOf(_chart.Cusps[h])), Theme.Small, Theme.TextMuted);
        }

        AppendLine(c, "", Theme.Small, Theme.Text);
        AppendLine(c, Localization.T("Aspects"), Theme.Section, Theme.Gold);
        // Only the first 20 aspects are listed, in the chart's order.
        foreach (var a in _chart.Aspects.Take(20))
        {
            var line = $"{Localization.BodyName(a.First)} {Localization.AspectName(a.Type)} {Localization.BodyName(a.Second)}  ({a.Orb.ToString("0.0", Localization.Culture)}°)";
            // Challenging aspects take the danger colour, harmonious ones the good colour, and any
            // others plain text.
            var color = a.IsChallenging ? Theme.Danger : a.IsHarmonious ? Theme.Good : Theme.Text;
            AppendLine(c, line, Theme.Body, color);
        }
        c.SelectionStart = 0;
        c.ScrollToCaret();
    }

    private static string BigThree(NatalChart chart) =>
        $"☉ {Localization.T("SunIn", Localization.SignName(chart.SunSign))}   ·   ☽ {Localization.T("MoonIn", Localization.SignName(chart.MoonSign))}"
        + (chart.RisingSign is { } r ? $"   ·   ↑ {Localization.T("RisingIs", Localization.SignName(r))}" : "");

    private static string DegreeText(double lon)
    {
        // Floors the degree within the sign to whole arc minutes, for example 15.508 gives 930
        // minutes, which reads 15°30'. Flooring means a value just under 30 never rounds up to
        // 30°00'.
        var totalMinutes = (int)Math.Floor(Zodiac.DegreeInSign(lon) * 60);
        // Uses the invariant culture so the digits do not change with the interface language.
        return (totalMinutes / 60).ToString(System.Globalization.CultureInfo.InvariantCulture)
            + "°" + (totalMinutes % 60).ToString("00", System.Globalization.CultureInfo.InvariantCulture) + "'";
    }

    private string BirthSummary(Profile p)
    {
        var offset = p.Offset;
        // Formats the absolute offset and puts the sign in front, with a true minus sign: minus 5
        // hours 30 gives "UTC−05:30" and zero gives "UTC+00:00".
        var tz = "UTC" + (offset < TimeSpan.Zero ? "−" : "+") + offset.Duration().ToString(@"hh\:mm");
        // A known birth time shows the full date with a short time ("f"); an unknown one shows
        // only the long date ("D").
        var when = p.TimeKnown
            ? p.LocalBirth.ToString("f", Localization.Culture)
            : p.LocalBirth.ToString("D", Localization.Culture);
        return $"{when} ({tz}) · {p.Place}";
    }

    // ---------- reading ----------

    private Panel BuildReading()
    {
        var page = new Panel();
        _readingNote.Dock = DockStyle.Top;
        _readingNote.Padding = new Padding(0, 0, 0, 8);
        page.Controls.Add(_reading);
        page.Controls.Add(_readingNote);
        return page;
    }

    private void RefreshReading()
    {
        if (_chart == null || _current == null)
            return;
        // The note appears only when the reading text is in English while the interface uses
        // another language.
        var note = Localization.ReadingLanguage == "en" && Localization.Current != "en";
        _readingNote.Text = note ? Localization.T("ReadingNote") : "";
        _readingNote.Visible = note;

        var box = _reading;
        box.Clear();
        AppendHeading(box, _current.Name);
        AppendLine(box, BirthSummary(_current), Theme.Small, Theme.TextMuted);
        AppendLine(box, BigThree(_chart), Theme.Section, Theme.Gold);
        foreach (var section in Interpreter.NatalReading(_chart, Localization.ReadingLanguage))
        {
            AppendLine(box, "", Theme.Small, Theme.Text);
            AppendLine(box, section.Title, Theme.Heading, Theme.Gold);
            foreach (var item in section.Items)
                AppendItem(box, item.Heading, item.Text);
        }
        AppendNote(box, Interpreter.DisclaimerIn(Localization.ReadingLanguage));
        box.SelectionStart = 0;
        box.ScrollToCaret();
    }

    private static void AppendLine(RichTextBox rt, string text, Font font, Color color)
    {
        // Putting an empty selection at the end makes the font and colour set next apply only to
        // the text appended after it.
        rt.SelectionStart = rt.TextLength;
        rt.SelectionLength = 0;
        rt.SelectionFont = font;
        rt.SelectionColor = color;
        rt.AppendText(text + "\n");
    }

    private static void AppendHeading(RichTextBox rt, string text)
        => AppendLine(rt, text, Theme.Heading, Theme.Text);

    /// <summary>
    /// Each item is a violet section heading, a body paragraph, and a blank spacer line.
    /// </summary>
    private static void AppendItem(RichTextBox rt, string heading, string text)
    {
        AppendLine(rt, heading, Theme.Section, Theme.Violet);
        AppendLine(rt, text, Theme.Body, Theme.Text);
        AppendLine(rt, "", Theme.Small, Theme.Text);
    }

    private static void AppendNote(RichTextBox rt, string text)
    {
        AppendLine(rt, "", Theme.Small, Theme.Text);
        AppendLine(rt, text, Theme.Small, Theme.TextMuted);
    }

    // ---------- person ----------

    private Panel BuildPerson()
    {
        // AutoScroll lets the form scroll when the window is shorter than the fields, which sit at
        // fixed y positions.
        var page = new Panel { AutoScroll = true };

        // The fields start after the widest label, so the inputs line up
        // without hard-coding a width that one language would overflow.
        var fieldX = new[] { "Name", "BirthDate", "BirthTime", "Place", "HouseSystem" }
            .Max(k => TextRenderer.MeasureText(Localization.T(k), Theme.BodyBold).Width) + 24;

        var intro = Theme.MakeLabel("", Theme.Body, Theme.TextMuted);
        intro.AutoSize = false;

        var y = 8;
        intro.SetBounds(0, y, 700, 44);
        // This name, and "delete" below, are the keys LoadPersonFields uses to find these two
        // controls in the page's Controls.
        intro.Name = "intro";
        page.Controls.Add(intro);
        y += 52;

        // Adds a bold row label nudged 4 px down to line up with its input at fieldX, and returns
        // it.
        Label Row(string key, int top)
        {
            var label = Theme.MakeLabel(Localization.T(key), Theme.BodyBold);
            label.Location = new Point(0, top + 4);
            page.Controls.Add(label);
            return label;
        }

        Row("Name", y);
        _name.Location = new Point(fieldX, y);
        page.Controls.Add(_name);
        y += 44;

        Row("BirthDate", y);
        _date.Location = new Point(fieldX, y);
        _date.Format = DateTimePickerFormat.Custom;  // follows the language's date display order
        _date.CustomFormat = Localization.Culture.DateTimeFormat.LongDatePattern;
        page.Controls.Add(_date);
        y += 44;

        Row("BirthTime", y);
        _time.Location = new Point(fieldX, y);
        _time.Format = DateTimePickerFormat.Custom;
        // Replaces the Time format set at construction with a 24-hour hour:minute display.
        _time.CustomFormat = "HH:mm";
        _unknownTime.Text = Localization.T("UnknownTime");
        _unknownTime.Location = new Point(_time.Right + 16, y + 4);
        _unknownTime.CheckedChanged += (_, _) =>
        {
            // With an unknown time the picker is disabled and DraftProfile uses noon.
            _time.Enabled = !_unknownTime.Checked;
            UpdateOffsetInfo();
        };
        page.Controls.Add(_time);
        page.Controls.Add(_unknownTime);
        y += 44;

        Row("Place", y);
        _placeSearch.Location = new Point(fieldX, y);
        _placeSearch.PlaceholderText = Localization.T("PlaceHint");
        _tips.SetToolTip(_placeSearch, Localization.T("PlaceTip"));
        // The result list and the place info line share the space below the search box;
        // SearchPlaces and PickPlace show one or the other.
        _placeList.Location = new Point(fieldX, y + 30);
        _placeInfo.Location = new Point(fieldX, y + 32);
        // Every keystroke restarts the timer, so a search runs only once typing has paused for 180
        // ms.
        _placeSearch.TextChanged += (_, _) => { _searchTimer.Stop(); _searchTimer.Start(); };
        _placeSearch.KeyDown += (_, e) =>
        {
            // The Down arrow moves focus into the results and selects the first one, so the list
            // can be browsed by keyboard.
            if (e.KeyCode == Keys.Down && _placeList.Visible && _placeList.Items.Count > 0)
            {
                _placeList.Focus();
                _placeList.SelectedIndex = 0;
                e.Handled = true;
            }
            // Enter in the search box takes the top result; suppressing the key press keeps the
            // Enter from reaching the text box.
            if (e.KeyCode == Keys.Enter && _placeList.Visible && _placeList.Items.Count > 0)
            {
                PickPlace(0);
                e.SuppressKeyPress = true;
            }
        };
        // The timer is stopped on its first tick so each pause triggers a single search.
        _searchTimer.Tick += (_, _) => { _searchTimer.Stop(); SearchPlaces(); };
        _placeList.Click += (_, _) => { if (_placeList.SelectedIndex >= 0) PickPlace(_placeList.SelectedIndex); };
        _placeList.KeyDown += (_, e) =>
        {
            if (e.KeyCode == Keys.Enter && _placeList.SelectedIndex >= 0)
            {
                PickPlace(_placeList.SelectedIndex);
                e.SuppressKeyPress = true;
            }
        };
        page.Controls.Add(_placeSearch);
        page.Controls.Add(_placeInfo);
        y += 64;

        _offsetInfo.Location = new Point(fieldX, y);
        page.Controls.Add(_offsetInfo);
        y += 28;
        _offsetByHand.Text = Localization.T("SetOffset");
        _offsetByHand.Location = new Point(fieldX, y);
        // The offset spinner sits 40 px past the checkbox's measured text width, so translated
        // labels do not overlap it.
        _offset.Location = new Point(fieldX + TextRenderer.MeasureText(_offsetByHand.Text, Theme.Body).Width + 40, y - 2);
        // The spinner can be edited only with the by-hand box ticked; otherwise UpdateOffsetInfo
        // keeps it showing the computed offset.
        _offsetByHand.CheckedChanged += (_, _) => { _offset.Enabled = _offsetByHand.Checked; UpdateOffsetInfo(); };
        _offset.ValueChanged += (_, _) => UpdateOffsetInfo();
        _date.ValueChanged += (_, _) => UpdateOffsetInfo();
        _time.ValueChanged += (_, _) => UpdateOffsetInfo();
        page.Controls.Add(_offsetByHand);
        page.Controls.Add(_offset);
        y += 28;
        page.Controls.Add(Hint(Localization.T("OffsetHint"), fieldX, y));
        y += 44;

        Row("HouseSystem", y);
        // Items are added in enum order, so the selected index and the HouseSystem value convert
        // directly into each other in LoadPersonFields and DraftProfile.
        foreach (var system in Enum.GetValues<HouseSystem>())
            _houses.Items.Add(Localization.HouseSystemName(system));
        _houses.Location = new Point(fieldX, y);
        page.Controls.Add(_houses);
        y += 32;
        page.Controls.Add(Hint(Localization.T("HousesHint"), fieldX, y));
        y += 44;

        var save = Theme.MakeButton(Localization.T("Save"), true);
        save.Location = new Point(fieldX, y);
        save.Click += (_, _) => SavePerson();
        var delete = Theme.MakeButton(Localization.T("Delete"), false);
        delete.Location = new Point(save.Right + 10, y);
        delete.Name = "delete";
        delete.Click += (_, _) => DeletePerson();
        _personMessage.Location = new Point(delete.Right + 16, y + 6);
        page.Controls.Add(save);
        page.Controls.Add(delete);
        page.Controls.Add(_personMessage);

        // Added last and brought to the front so the open result list draws over the offset rows
        // beneath it instead of behind them.
        page.Controls.Add(_placeList);
        _placeList.BringToFront();

        page.Resize += (_, _) => intro.Width = Math.Max(300, page.ClientSize.Width - 20);
        return page;
    }

    private static Label Hint(string text, int x, int y)
    {
        var label = Theme.MakeLabel(text, Theme.Small, Theme.TextMuted);
        // A MaximumSize height of 0 means no height limit, so only the width is capped, at 520 px.
        label.MaximumSize = new Size(520, 0);
        label.Location = new Point(x, y);
        return label;
    }

    private void StartNewPerson()
    {
        // A new draft starts with an empty name and a default birth at noon; it is not in
        // _profiles until SavePerson adds it.
        _editing = new Profile { Name = "", LocalBirth = new DateTime(1995, 6, 15, 12, 0, 0) };
        LoadPersonFields(_editing, isNew: true);
        _page = Page.Person;
        // Highlights the Person page like ShowPage does, but leaves _current and the chart as they
        // are and runs no refresh.
        foreach (var (p, panel) in _pages)
            panel.Visible = p == Page.Person;
        foreach (var (p, button) in _nav)
        {
            button.BackColor = p == Page.Person ? Theme.Border : Theme.SurfaceHigh;
            button.ForeColor = p == Page.Person ? Theme.Gold : Theme.Text;
        }
        _name.Focus();
    }

    private void EditPerson(Profile p)
    {
        _editing = p;
        LoadPersonFields(p, isNew: false);
    }

    private void LoadPersonFields(Profile p, bool isNew)
    {
        var page = _pages[Page.Person];
        // The intro text depends on the case: a welcome when nobody exists yet, a new-person
        // prompt otherwise, and an edit prompt for a saved person.
        page.Controls["intro"].Text = isNew
            ? Localization.T(_profiles.Count == 0 ? "Welcome" : "NewPersonIntro")
            : Localization.T("EditIntro");
        // Only saved people can be deleted, so a new draft hides the button.
        page.Controls["delete"].Visible = !isNew;

        _name.Text = p.Name;
        // Dates earlier than the picker's MinDate are raised to it, because assigning a value
        // below MinDate throws.
        _date.Value = p.LocalBirth.Date < _date.MinDate ? _date.MinDate : p.LocalBirth.Date;
        // Only the time of day matters here, so it is set on today's date.
        _time.Value = DateTime.Today.Add(p.LocalBirth.TimeOfDay);
        _unknownTime.Checked = !p.TimeKnown;
        // Clearing the fresh pick and putting back the saved place text lets CurrentPlace fall
        // back to the saved coordinates.
        _pickedPlace = null;
        _placeSearch.Text = p.Place;
        // Setting the text above restarted the search timer; stopping it here keeps a search from
        // opening the list over a freshly loaded person.
        _searchTimer.Stop();
        _placeList.Visible = false;
        _offsetByHand.Checked = p.OffsetOverride != null;
        // The spinner shows the manual override when there is one, otherwise the computed offset,
        // clamped to its ±14 h range.
        _offset.Value = (decimal)Math.Clamp((p.OffsetOverride ?? p.Offset).TotalHours, -14, 14);
        _houses.SelectedIndex = (int)p.Houses;
        _personMessage.Text = "";
        UpdatePlaceInfo(p.Place.Length > 0 ? p : null);
        UpdateOffsetInfo();
    }

    private void SearchPlaces()
    {
        // While editing a person whose place has not been changed, leave the list shut rather
        // than searching the name they came with.
        var text = _placeSearch.Text.Trim();
        // The fresh pick must be null for this early exit, so after a pick the search runs
        // normally.
        if (_editing != null && text == _editing.Place && _pickedPlace == null)
        {
            _placeList.Visible = false;
            return;
        }

        // Fewer than two characters gives an empty result and a closed list; otherwise up to 12
        // matches are listed.
        var results = text.Length < 2 ? new List<Place>() : Places.Search(text, 12).ToList();
        _placeList.Items.Clear();
        foreach (var place in results)
            _placeList.Items.Add(place);
        // The result list is kept in Tag so PickPlace can map a list index back to its Place.
        _placeList.Tag = results;
        _placeList.Visible = results.Count > 0;
        _placeInfo.Visible = !_placeList.Visible;
        // Any new search clears the draft place, so the info line shows the not-chosen message
        // until a result is picked.
        UpdatePlaceInfo(null);
        UpdateOffsetInfo();
    }

    private void PickPlace(int index)
    {
        // Ignores the pick when no results are stored or the index is beyond them.
        if (_placeList.Tag is not List<Place> results || index >= results.Count)
            return;
        _pickedPlace = results[index];
        _searchTimer.Stop();
        // Setting the text raises TextChanged, which restarts the debounce timer.
        _placeSearch.Text = _pickedPlace.ToString();
        // Stopped again after the text change, so the picked name is not searched for and the list
        // stays shut.
        _searchTimer.Stop();
        _placeList.Visible = false;
        _placeInfo.Visible = true;
        UpdatePlaceInfo(null);
        UpdateOffsetInfo();
        // Focus moves on to the house system, the next field on the form.
        _houses.Focus();
    }

    /// <summary>The place the draft names — a fresh pick, or what the person was saved with.</summary>
    private (double Lat, double Lon, string Zone, string Name)? CurrentPlace()
    {
        // A fresh pick counts only while the box shows exactly its text; any later edit
        // invalidates it.
        if (_pickedPlace != null && _placeSearch.Text.Trim() == _pickedPlace.ToString())
            return (_pickedPlace.Latitude, _pickedPlace.Longitude, _pickedPlace.TimeZoneId, _pickedPlace.ToString());

        // Otherwise a saved person's original place still counts if its name is left unchanged in
        // the box.
        if (_editing != null && _editing.Place.Length > 0
            && _placeSearch.Text.Trim() == _editing.Place)
            return (_editing.Latitude, _editing.Longitude, _editing.TimeZoneId, _editing.Place);

        return null;
    }

    private void UpdatePlaceInfo(Profile? saved)
    {
        var draft = CurrentPlace();
        if (draft == null)
        {
            _placeInfo.Text = Localization.T("PlaceNotChosen");
            return;
        }

        var (lat, lon, zone, name) = draft.Value;
        // Hemisphere letters come from the sign, for example a latitude of -33.87 shows as
        // "33.87°S".
        var coords = Math.Abs(lat).ToString("0.00", Localization.Culture) + "°" + (lat >= 0 ? "N" : "S")
            + "  " + Math.Abs(lon).ToString("0.00", Localization.Culture) + "°" + (lon >= 0 ? "E" : "W");
        // The time-zone part is added only when the place has a zone id.
        _placeInfo.Text = coords + (zone.Length > 0 ? "  ·  " + Localization.T("TimeZone", zone) : "");
    }

    private void UpdateOffsetInfo()
    {
        // Recomputed from the whole form, so any date, time, place or offset change updates the
        // shown offset.
        var draft = DraftProfile();
        if (draft == null)
        {
            _offsetInfo.Text = "";
            return;
        }
        var offset = draft.Offset;
        var tz = "UTC" + (offset < TimeSpan.Zero ? "−" : "+") + offset.Duration().ToString(@"hh\:mm");
        // Without a resolvable zone and without a manual override, the line adds a zone-unknown
        // note and turns the highlight colour.
        var hasZone = draft.Zone() != null;
        _offsetInfo.Text = Localization.T("UtcOffset", tz)
            + (hasZone || draft.OffsetOverride != null ? "" : "  ·  " + Localization.T("ZoneUnknown"));
        _offsetInfo.ForeColor = hasZone || draft.OffsetOverride != null ? Theme.Text : Theme.GoldLight;
        // In automatic mode the spinner follows the computed offset, so ticking the by-hand box
        // starts from that value.
        if (!_offsetByHand.Checked)
            _offset.Value = (decimal)Math.Clamp(offset.TotalHours, -14, 14);
    }

    private Profile? DraftProfile()
    {
        var draft = CurrentPlace();
        if (draft == null)
            return null;

        var (lat, lon, zone, name) = draft.Value;
        var profile = new Profile { Name = _name.Text.Trim() };
        // An unknown birth time is stored as noon; a known one keeps hours and minutes and drops
        // seconds.
        profile.LocalBirth = _date.Value.Date.Add(_unknownTime.Checked ? TimeSpan.FromHours(12) : new TimeSpan(_time.Value.Hour, _time.Value.Minute, 0));
        profile.TimeKnown = !_unknownTime.Checked;
        profile.Place = name;
        profile.Latitude = lat;
        profile.Longitude = lon;
        profile.TimeZoneId = zone;
        // The spinner holds hours, which are turned into minutes, for example 5.75 gives 345
        // minutes, that is 5 h 45 m.
        profile.OffsetOverride = _offsetByHand.Checked ? TimeSpan.FromMinutes((double)_offset.Value * 60) : null;
        // With no selection (-1), the first house system in the enum is used.
        profile.Houses = (HouseSystem)Math.Max(0, _houses.SelectedIndex);
        return profile;
    }

    private void SavePerson()
    {
        var draft = DraftProfile();
        var name = _name.Text.Trim();
        // Checks run in a fixed order, name, then place, then duplicate name, and each stops at
        // the first problem and focuses its field.
        if (name.Length == 0)
        {
            _personMessage.Text = Localization.T("NameMissing");
            _name.Focus();
            return;
        }
        if (draft == null)
        {
            _personMessage.Text = Localization.T("PlaceNotChosen");
            _placeSearch.Focus();
            return;
        }
        // Names are unique regardless of case in the current culture; the person being edited is
        // excluded so it can keep its own name.
        if (_profiles.Any(p => p != _editing && string.Equals(p.Name, name, StringComparison.CurrentCultureIgnoreCase)))
        {
            _personMessage.Text = Localization.T("NameTaken");
            _name.Focus();
            return;
        }

        // Calculate before keeping: a date the places do not exist in stops the save, rather
        // than leaving a person behind with no chart.
        try { draft.Chart(); }
        catch (Exception ex)
        {
            _personMessage.Text = Localization.T("ChartError", ex.Message);
            return;
        }

        // A saved person is updated in place, so the same object stays in _profiles and in
        // _current. A new draft, not yet in the list, is added as itself.
        var target = _editing != null && _profiles.Contains(_editing) ? _editing : null;
        if (target == null)
        {
            target = draft;
            _profiles.Add(target);
        }
        else
        {
            target.Name = draft.Name;
            target.LocalBirth = draft.LocalBirth;
            target.TimeKnown = draft.TimeKnown;
            target.Place = draft.Place;
            target.Latitude = draft.Latitude;
            target.Longitude = draft.Longitude;
            target.TimeZoneId = draft.TimeZoneId;
            target.OffsetOverride = draft.OffsetOverride;
            target.Houses = draft.Houses;
        }
        // The whole list is written before showing the result, and the saved person opens on the
        // Chart page.
        Profiles.Save(_profiles);
        ShowPerson(target, Page.Chart);
    }

    private void DeletePerson()
    {
        // Only saved people can be deleted; an unsaved draft is ignored.
        if (_editing == null || !_profiles.Contains(_editing))
            return;
        if (MessageBox.Show(this, Localization.T("DeleteConfirm", _editing.Name), "AstroKit",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            return;

        _profiles.Remove(_editing);
        Profiles.Save(_profiles);
        // Current state is cleared before FillPeople so the picker shows no selection for the
        // removed person.
        _current = null;
        _chart = null;
        _wheel.Chart = null;
        FillPeople();
        // Afterwards the first remaining person is shown, or the new-person form when the list is
        // empty.
        if (_profiles.Count > 0)
            ShowPerson(_profiles[0]);
        else
            StartNewPerson();
    }

    // ---------- cleanup ----------

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The timer and tooltip are not in the Controls collection, so disposing the form's
            // controls does not dispose them.
            _searchTimer.Dispose();
            _tips.Dispose();
        }
        base.Dispose(disposing);
    }
}
