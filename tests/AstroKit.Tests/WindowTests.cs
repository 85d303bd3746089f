/*
 * Tests that open the real main window, set its private controls through reflection, click its
 * buttons by their text and then check both the window's text and the saved people file. All tests
 * share one scratch people file and one saved language, so parallel runs are turned off. The
 * constructor clears the people and selection files and sets English, Open records every window it
 * shows, and Dispose frees them.
 */
using System.Reflection;
using System.Windows.Forms;
using AstroKit.Desktop;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AstroKit.Tests;

/// <summary>Drives the real window. Each test starts with no people and in English.</summary>
public sealed class WindowTests : IDisposable
{
    static readonly string PeopleFile = Redirect();

    /// <summary>The test host has no entry assembly, so the program falls back to the local
    /// application data folder; Mono finds that through XDG_DATA_HOME, pointed here at a scratch folder.</summary>
    static string Redirect()
    {
        // The variable must be set before Profiles.Folder is read on the next line, so that the
        // people file path is built inside the scratch folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "AstroKit.Tests"));
        return Path.Combine(Profiles.Folder, "profiles.txt");
    }
    /// <summary>
    /// Every window opened by Open, kept so that Dispose can free each one after the test.
    /// </summary>
    readonly List<Form> _forms = new();

    public WindowTests()
    {
        // Removing both files makes each test see a first start with no saved people and no
        // remembered selection.
        File.Delete(PeopleFile);
        File.Delete(Path.Combine(Profiles.Folder, "selected.txt"));
        // The tests look for buttons by English text such as "Save", so the saved language has to
        // be English before any window opens.
        Localization.Save("en");
    }

    public void Dispose()
    {
        foreach (var form in _forms) form.Dispose();
        // Put English back because the Language test saves German and Hebrew.
        Localization.Save("en");
    }

    MainForm Open()
    {
        var form = new MainForm();
        _forms.Add(form);
        form.Show();
        // Runs the pending messages so that the window finishes loading before a test reads its
        // controls.
        Application.DoEvents();
        return form;
    }

    /// <summary>
    /// Reads a private instance field by name. A wrong name fails when the null result is used, and
    /// a wrong type fails at the cast.
    /// </summary>
    static T Get<T>(object owner, string field) =>
        (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(owner)!;

    static string Text(MainForm form, string field) => Get<Control>(form, field).Text;

    /// <summary>
    /// Searches depth first: first the visible buttons directly under root, then each child in
    /// turn. The match is on the end of the text, so a button with something before the word still
    /// matches.
    /// </summary>
    static Button? Seek(Control root, string text) =>
        root.Controls.OfType<Button>().FirstOrDefault(b => b.Visible && b.Text.EndsWith(text))
        ?? root.Controls.Cast<Control>().Select(c => Seek(c, text)).FirstOrDefault(b => b != null);

    /// <summary>
    /// Turns a failed search into an error that names the missing text.
    /// </summary>
    static Button Find(Control root, string text) => Seek(root, text) ?? throw new InvalidOperationException("No button " + text);

    static void Click(Control root, string text) => Find(root, text).PerformClick();

    /// <summary>The line at the top of the Birth details page.</summary>
    static string Intro(MainForm form) => Get<Control>(form, "_placeInfo").Parent.Controls["intro"].Text;

    /// <summary>
    /// The first line of the people file is a header, so it is left out.
    /// </summary>
    static string[] Lines() => File.ReadAllLines(PeopleFile).Skip(1).ToArray();

    /// <summary>Fills the Birth details page as a person would: "London" typed and the first place picked.</summary>
    static void Fill(MainForm form, string name, DateTime birth, bool pickLondon = true)
    {
        Get<TextBox>(form, "_name").Text = name;
        Get<DateTimePicker>(form, "_date").Value = birth.Date;
        // The time picker holds a full DateTime, so only its time of day matters here. It is put
        // on today's date.
        Get<DateTimePicker>(form, "_time").Value = DateTime.Today.Add(birth.TimeOfDay);
        if (!pickLondon) return;
        Get<TextBox>(form, "_placeSearch").Text = "London";
        var list = Get<ListBox>(form, "_placeList");
        // The place suggestions show up later, so this polls every 20 ms for up to 5 seconds and
        // keeps pumping messages while it waits.
        for (var waited = 0; !list.Visible && waited < 5000; waited += 20)
        {
            Thread.Sleep(20);
            Application.DoEvents();
        }
        list.SelectedIndex = 0;
        // The pick needs a click on the list, and ListBox has no public click call, so the
        // protected OnClick is invoked by reflection.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(list, new object[] { EventArgs.Empty });
    }

    static void Add(MainForm form, string name, DateTime birth, bool unknownTime = false)
    {
        Fill(form, name, birth);
        Get<CheckBox>(form, "_unknownTime").Checked = unknownTime;
        Click(form, "Save");
    }

    [Fact]
    public void FirstStartAsksForBirthDetails()
    {
        var form = Open();
        Assert.True(Get<TextBox>(form, "_name").Visible);
        Assert.Equal(Localization.T("Welcome"), Intro(form));
    }

    [Fact]
    public void AddPerson()
    {
        var form = Open();
        // With the form empty, the missing name is reported before anything else.
        Click(form, "Save");
        Assert.Equal(Localization.T("NameMissing"), Text(form, "_personMessage"));
        Fill(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0), pickLondon: false);
        Click(form, "Save");
        Assert.Equal(Localization.T("PlaceNotChosen"), Text(form, "_personMessage"));
        // A place picked and then typed over without a new pick is not kept.
        Fill(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Get<TextBox>(form, "_placeSearch").Text = "Paris";
        Click(form, "Save");
        Assert.Equal(Localization.T("PlaceNotChosen"), Text(form, "_personMessage"));

        // The saved fields are name, local date and time, a known-time flag, place, latitude,
        // longitude, time zone, an empty hand-set offset and the house system.
        Add(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Assert.Equal("Ada\t1995-06-15T12:00\t1\tLondon, United Kingdom\t51.5085\t-0.1257\tEurope/London\t\tWholeSign", Assert.Single(Lines()));
        Assert.True(Get<RichTextBox>(form, "_positions").Visible);
        Assert.StartsWith("Ada\n", Text(form, "_positions"));
        Assert.Equal("Ada", Text(form, "_people"));

        Click(form, "New person");
        // "ada" differs from "Ada" only in case, yet it is refused and the file still holds one
        // line.
        Add(form, "ada", new DateTime(1980, 1, 1, 9, 0, 0));
        Assert.Equal(Localization.T("NameTaken"), Text(form, "_personMessage"));
        Assert.Single(Lines());
    }

    [Fact]
    public void OffsetFollowsTheZoneOrTheHand()
    {
        var form = Open();
        Fill(form, "Ada", new DateTime(1990, 7, 15, 14, 30, 0));
        // London in July is UTC+01:00 and in January UTC+00:00. The label updates as soon as the
        // date changes, before any save.
        Assert.Contains("UTC+01:00", Text(form, "_offsetInfo"));
        Get<DateTimePicker>(form, "_date").Value = new DateTime(1990, 1, 15);
        Assert.Contains("UTC+00:00", Text(form, "_offsetInfo"));

        Get<CheckBox>(form, "_offsetByHand").Checked = true;
        Get<NumericUpDown>(form, "_offset").Value = 5.5m;
        Assert.Contains("UTC+05:30", Text(form, "_offsetInfo"));
        Click(form, "Save");
        // The 5.5 hours set by hand are stored as 330 minutes in the eighth field, which was empty
        // in the zone-based line.
        Assert.Equal("330", Assert.Single(Lines()).Split('\t')[7]);
        Assert.Contains("(UTC+05:30)", Text(form, "_positions"));
    }

    [Fact]
    public void UnknownBirthTime()
    {
        var form = Open();
        Add(form, "Ada", new DateTime(1995, 6, 15, 7, 0, 0), unknownTime: true);
        // The third field holds 0 when the birth time is unknown. The chart then has no houses,
        // and none are listed.
        Assert.Equal("0", Assert.Single(Lines()).Split('\t')[2]);
        Assert.Contains(Localization.T("UnknownTimeNote"), Text(form, "_positions"));
        Assert.DoesNotContain("Houses ·", Text(form, "_positions"));
        Assert.False(Get<NatalChart>(form, "_chart").HasHouses);
    }

    [Fact]
    public void ChartPage()
    {
        var form = Open();
        Fill(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        // The combo's item order follows the HouseSystem values, so the enum value can be used as
        // the index.
        Get<ComboBox>(form, "_houses").SelectedIndex = (int)HouseSystem.Placidus;
        Click(form, "Save");
        var text = Text(form, "_positions");
        Assert.Contains("Sun   23°53' Gemini", text);
        Assert.Contains("Houses · Placidus", text);
        Assert.Contains("\nAspects\n", text);
        var aspect = Get<NatalChart>(form, "_chart").Aspects[0];
        // The expected aspect text comes from the chart's first aspect, with the aspect type in
        // lower case between the two names.
        Assert.Contains($"{aspect.First} {aspect.Type.ToString().ToLowerInvariant()} {aspect.Second}", text);

        // The wheel paints the chart: its gold house cusps are on it.
        var wheel = Get<Control>(form, "_wheel");
        using var image = new System.Drawing.Bitmap(wheel.Width, wheel.Height);
        // Paints the wheel into a bitmap by invoking the protected OnPaint, so the result does not
        // depend on the window being drawn on screen.
        using (var graphics = System.Drawing.Graphics.FromImage(image))
            typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(wheel, new object[] { new PaintEventArgs(graphics, wheel.ClientRectangle) });
        var gold = Theme.Gold.ToArgb();
        // Checks each pixel against the exact gold color. For a 400-pixel-wide image, index 805 is
        // x 5, y 2.
        Assert.Contains(Enumerable.Range(0, image.Width * image.Height), i => image.GetPixel(i % image.Width, i / image.Width).ToArgb() == gold);
    }

    [Fact]
    public void ReadingPage()
    {
        var form = Open();
        Add(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Click(form, "Reading");
        var text = Text(form, "_reading");
        Assert.StartsWith("Ada\n", text);
        foreach (var section in Interpreter.NatalReading(Get<NatalChart>(form, "_chart")))
            Assert.Contains("\n" + section.Title + "\n" + section.Items[0].Heading + "\n", text);
    }

    [Fact]
    public void TodayPage()
    {
        var form = Open();
        Add(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Click(form, "Today");
        Assert.StartsWith("Moon in ", Text(form, "_moonLine"));
        Assert.StartsWith("Today · ", Text(form, "_dayTitle"));
        var areas = Get<Dictionary<LifeArea, Button>>(form, "_areas");
        Assert.Equal(4, areas.Count);
        // Each life area button reads as letters, two spaces and five stars, filled stars first,
        // such as "Love  ★★★☆☆".
        Assert.All(areas.Values, b => Assert.Matches("^[A-Za-z]+  ★{1,5}☆{0,4}$", b.Text));
        Assert.All(areas.Values, b => Assert.Equal(5, b.Text.Count(c => c is '★' or '☆')));

        areas[LifeArea.Love].PerformClick();
        // The expected forecast is worked out again here with London's current offset, so the
        // shown text has to match Interpreter's output for that day.
        var forecast = Forecasts.ForDay(Get<NatalChart>(form, "_chart"), DateTime.Today, TimeZoneInfo.FindSystemTimeZoneById("Europe/London").GetUtcOffset(DateTime.UtcNow));
        var love = Interpreter.DailyReading(forecast)[(int)LifeArea.Love];
        Assert.StartsWith(love.Items[0].Heading + "\n" + love.Items[0].Text, Text(form, "_todayText"));

        Click(form, "◀");
        Assert.Equal(DateTime.Today.AddDays(-1), Get<DateTime>(form, "_day"));
        // A day other than the current one drops "Today" from its title.
        Assert.DoesNotContain("Today", Text(form, "_dayTitle"));
        Click(form, "▶");
        Click(form, "▶");
        Assert.Equal(DateTime.Today.AddDays(1), Get<DateTime>(form, "_day"));
        Click(form, "Today");
        Assert.Equal(DateTime.Today, Get<DateTime>(form, "_day"));

        // With no zone the day is the place's, by the hand-set offset or its solar time, not this machine's.
        Assert.Equal(TimeSpan.FromMinutes(345), new Profile { Longitude = 150, OffsetOverride = TimeSpan.FromMinutes(345) }.TodayOffset);
        Assert.Equal(TimeSpan.FromHours(10), new Profile { Longitude = 150 }.TodayOffset);
    }

    [Fact]
    public void SwitchPerson()
    {
        var form = Open();
        Add(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Click(form, "New person");
        Add(form, "Bea", new DateTime(1980, 1, 1, 9, 0, 0));
        // A fresh window opens on the last saved person, so the selection is kept on disk.
        Assert.Equal("Bea", Text(Open(), "_people"));

        Get<ComboBox>(form, "_people").SelectedIndex = 0;
        Assert.Equal("Ada", Get<Profile>(form, "_current").Name);
        Assert.StartsWith("Ada\n", Text(form, "_positions"));
        Assert.Equal("Ada", Text(Open(), "_people"));
    }

    [Fact]
    public void EditPerson()
    {
        var form = Open();
        Add(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Click(form, "Birth details");
        Assert.Equal(Localization.T("EditIntro"), Intro(form));
        // Only the time changes, and the save rewrites Ada's line instead of adding a second one.
        Get<DateTimePicker>(form, "_time").Value = DateTime.Today.AddHours(18).AddMinutes(5);
        Click(form, "Save");
        Assert.StartsWith("Ada\t1995-06-15T18:05\t1\tLondon, United Kingdom", Assert.Single(Lines()));
    }

    [Fact]
    public void DeletePerson()
    {
        var form = Open();
        Add(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Click(form, "Birth details");

        void Answer(string button)
        {
            // Delete shows a modal box that blocks PerformClick until it closes. A timer started
            // beforehand ticks inside that modal loop, every 300 ms, until the box shows up.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (_, _) =>
            {
                // The box is the first open form that is not a main window. Until it appears, the
                // tick does nothing and tries again on the next one.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is not MainForm);
                if (box == null) return;
                // The timer is freed before the click so that it cannot answer a later box.
                timer.Dispose();
                Click(box, button);
            };
            timer.Start();
            Click(form, "Delete");
        }

        Answer("No");
        Assert.Single(Lines());
        // "No" leaves the line, and "Yes" removes it and takes the window back to the first-start
        // intro.
        Answer("Yes");
        Assert.Empty(Lines());
        Assert.Equal(Localization.T("Welcome"), Intro(form));
    }

    [Fact]
    public void Language()
    {
        var form = Open();
        Add(form, "Ada", new DateTime(1995, 6, 15, 12, 0, 0));
        Get<ComboBox>(form, "_language").SelectedIndex = Array.FindIndex(Localization.Languages, l => l.Code == "de");
        // Choosing German marks the window as changed and hides it. The choice is saved to the
        // private settings file, and a new window shows German buttons.
        Assert.True(form.LanguageChanged);
        Assert.False(form.Visible);
        var settings = (string)typeof(Localization).GetField("SettingsFile", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;
        Assert.Equal("de", File.ReadAllText(settings));
        Find(Open(), "Heute");

        Localization.Save("he");
        var hebrew = Open();
        // The button text is looked up in the current language, so this click works in Hebrew too.
        Click(hebrew, Localization.T("NavReading"));
        Assert.Contains("\nשלושת הגדולים\n", Text(hebrew, "_reading"));
    }

    [Fact]
    public void ProfilesLoadAndSave()
    {
        // Only Ada's line is valid. The next line has month 13, and the last line lacks the house
        // system field.
        File.WriteAllLines(PeopleFile, new[]
        {
            "# header",
            "Ada\t1995-06-15T12:00\t1\tLondon\t51.5\t-0.12\tEurope/London\t\tPlacidus",
            "Bad date\t1995-13-15T12:00\t1\tLondon\t51.5\t-0.12\tEurope/London\t\tPlacidus",
            "Short\t1995-06-15T12:00\t1\tLondon\t51.5\t-0.12\tEurope/London\t",
        });
        Assert.Equal("Ada", Assert.Single(Profiles.Load()).Name);

        // Tabs and newlines in a name are turned into spaces when saved, and a negative hand-set
        // offset of -150 minutes loads back unchanged.
        Profiles.Save(new[] { new Profile { Name = "Bea\tC\nD", Place = "Paris", OffsetOverride = TimeSpan.FromMinutes(-150), Houses = HouseSystem.Equal } });
        var back = Assert.Single(Profiles.Load());
        Assert.Equal("Bea C D", back.Name);
        Assert.Equal(TimeSpan.FromMinutes(-150), back.OffsetOverride);
        Assert.Equal(HouseSystem.Equal, back.Houses);
    }
}
