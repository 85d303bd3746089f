/*
 * Maps text keys to translated strings for eleven languages and remembers the chosen language in a
 * small file between runs. When the type initializes, the settings path is resolved first and
 * Detect then reads that file to set Current, so the order of the static fields matters. The
 * translation table itself is parsed from the Rows string only when T first needs it. T finds a
 * key's row, picks the column whose position matches Current in Languages, and falls back to the
 * English column for an empty cell or to the key itself for an unknown key. The name helpers build
 * keys as a prefix plus the value's text, and the formatting overload fills placeholders using the
 * culture of the current language.
 */
using System.Globalization;

namespace AstroKit.Desktop;

/// <summary>
/// The text the people see: every label of every screen, in the languages AstroKit speaks.
///
/// English is the fallback and the reference column: a language missing a key still reads, just in
/// English.
/// </summary>
internal static class Localization
{
    /// <summary>The languages the window offers, with their own name for each one.</summary>
    /// <remarks>
    /// Order is the order of the columns of each row of the table: the first column is always English.
    /// </remarks>
    public static readonly (string Code, string Label)[] Languages =
    {
        ("en", "English"),
        ("es", "Español"),
        ("fr", "Français"),
        ("pt", "Português"),
        ("ru", "Русский"),
        ("de", "Deutsch"),
        ("it", "Italiano"),
        ("pl", "Polski"),
        ("uk", "Українська"),
        ("nl", "Nederlands"),
        ("he", "עברית"),
    };

    /// <summary>Where the chosen language is remembered between runs. Resolved once; see ResolveSettingsFile.</summary>
    private static readonly string SettingsFile = ResolveSettingsFile();

    /// <summary>The choice is kept next to the program when that folder can be written, or in the profile otherwise.</summary>
    /// <remarks>
    /// The probe below is what settles it: a test file is written and deleted in the program's folder.
    /// </remarks>
    private static string ResolveSettingsFile()
    {
        // Any exception from reading the process path or probing the folder lands in the catch and
        // sends the choice to the profile location, so resolving the path never makes type
        // initialization fail.
        try
        {
            // The null-forgiving operators check nothing at run time; the empty check below and
            // the catch handle a process path that yields no usable folder.
            string dir = Path.GetDirectoryName(Environment.ProcessPath!)!;
            // The probe runs only for a non-empty folder. A folder where a file cannot be both
            // created and removed, such as a read-only install location, falls through to the
            // profile path.
            if (!string.IsNullOrEmpty(dir) && IsWritable(dir))
                return Path.Combine(dir, "AstroKit.lang");
        }
        catch
        {
            // no usable program folder: use the profile below
        }
        // Profile fallback: an AstroKit subfolder of the local application data folder, with a
        // different file name from the program-folder file. Only the one path resolved here is
        // read and written for the whole run, so a choice saved at the other location is not seen.
        return Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "AstroKit", "language.txt");
    }

    /// <summary>
    /// Settles writability by trying it rather than by reading permissions: the result is true only
    /// when a small empty file can be both created and deleted in dir.
    /// </summary>
    private static bool IsWritable(string dir)
    {
        // The write and the delete share one try, so a failure at either step yields false.
        try
        {
            // A fixed name, so a probe left over from an interrupted run is simply overwritten by
            // the next probe.
            string probe = Path.Combine(dir, ".ak_write_probe");
            File.WriteAllText(probe, string.Empty);
            // Deleting is part of the test: a folder that allows creating a file but not deleting
            // it counts as not writable.
            File.Delete(probe);
            // Reached only when both file operations succeeded.
            return true;
        }
        catch
        {
            // Access denied, a missing folder, a path that is too long or any other I/O error all
            // read as not writable; nothing is rethrown to ResolveSettingsFile.
            return false;
        }
    }

    /// <summary>The language on screen. Changed by Save.</summary>
    public static string Current { get; private set; } = Detect();

    /// <summary>Whether this language is written from right to left (Hebrew).</summary>
    public static bool IsRightToLeft => Current == "he";

    /// <summary>The language the readings are written in: Hebrew for Hebrew, English for every other language.</summary>
    public static string ReadingLanguage => Current == "he" ? "he" : "en";

    /// <summary>
    /// The culture behind the current language.
    ///
    /// en-GB for English; every other language uses its own culture, or the invariant culture when the
    /// system does not know it.
    /// </summary>
    public static CultureInfo Culture => CultureFor(Current);

    /// <summary>
    /// Backs the Culture property, which calls it on every read, so the culture follows Current
    /// right after Save without any cache to reset.
    /// </summary>
    private static CultureInfo CultureFor(string code)
    {
        // Only CultureNotFoundException is caught. In practice the code comes from Current, which
        // only ever holds a code listed in Languages.
        try
        {
            // English maps to en-GB rather than the neutral en culture, so dates and numbers
            // follow British conventions. Other codes go straight to the system: "de" gives German
            // formatting, with a comma as the decimal separator.
            return CultureInfo.GetCultureInfo(code == "en" ? "en-GB" : code);
        }
        catch (CultureNotFoundException)
        {
            // A code the system cannot resolve formats with the invariant culture instead of
            // throwing, so T with arguments keeps working in that language.
            return CultureInfo.InvariantCulture;
        }
    }

    // The saved choice, or English when there is none.
    private static string Detect()
    {
        // Runs once, from the initializer of Current. It relies on SettingsFile and Languages
        // already being set, which holds because both are declared above Current and static
        // initializers run in textual order.
        try
        {
            // On a first run there is no file yet, so English is returned without entering the
            // catch.
            if (File.Exists(SettingsFile))
            {
                // Trim drops surrounding spaces and line breaks, so a file edited by hand that
                // ends with a newline still matches a code.
                string saved = File.ReadAllText(SettingsFile).Trim();
                // Content that is not exactly one of the codes, such as "EN" or "english", is
                // ignored and English is used; the file is not rewritten here.
                if (IsSupported(saved))
                    return saved;
            }
        }
        catch
        {
            // no preference yet, or it cannot be read: fall through to English
        }
        // English is also the first column of each row, the same column T falls back to for empty
        // cells.
        return "en";
    }

    /// <summary>
    /// Exact, case-sensitive comparison against the codes in Languages. Detect and Save both check
    /// with it, so Current only ever holds a listed code.
    /// </summary>
    private static bool IsSupported(string code) => Array.Exists(Languages, l => l.Code == code);

    /// <summary>Remembers the choice for the next run. A code that is not one of Languages is ignored.</summary>
    public static void Save(string code)
    {
        // An unlisted code leaves both Current and the file untouched and raises no error.
        if (!IsSupported(code)) return;
        // Set before the write. After this, T, Culture, IsRightToLeft and ReadingLanguage all
        // reflect the new code on their next read, since each one reads Current every time.
        Current = code;
        // A failure to create the folder or to write the file is swallowed by the catch below.
        try
        {
            // Needed for the profile path, whose AstroKit folder may not exist yet. For the
            // program folder the directory already exists, and creating it again does nothing.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile)!);
            // Replaces the whole file with just the code, which is the format Detect reads back
            // after trimming.
            File.WriteAllText(SettingsFile, code);
        }
        catch
        {
            // the window still changed language; only the memory of it was lost
        }
    }

    /// <summary>The text of a key in the current language, or in English when the language lacks it.</summary>
    public static string T(string key)
    {
        // The first call here builds the table. An unknown key returns the key itself, so
        // T("NoSuchKey") shows "NoSuchKey" on screen rather than throwing; with arguments, that
        // key then serves as the format string.
        if (!Table.Value.TryGetValue(key, out string[]? row)) return key;

        // The column is the position of Current in Languages, which matches the order of the cells
        // after the key. "de" is at index 5, so T("Save") gives "Speichern".
        int column = Array.FindIndex(Languages, l => l.Code == Current);
        // An empty cell falls back to English. ReadingNote has an empty last cell, so in Hebrew it
        // returns "The readings are in English for now." The column >= 0 test sends a code missing
        // from Languages to English too.
        return (column >= 0 && row[column].Length > 0) ? row[column] : row[0];
    }

    /// <summary>
    /// The text of a key with {0}, {1}, ... filled in, formatted with the culture of the current language.
    /// </summary>
    public static string T(string key, params object[] args)
        => string.Format(Culture, T(key), args);

    /// <summary>A zodiac sign's name, in the current language.</summary>
    public static string SignName(Sign sign) => T("Sign." + sign);

    /// <summary>A body's name, in the current language.</summary>
    public static string BodyName(Body body) => T("Body." + body);

    /// <summary>An aspect's name, in the current language.</summary>
    public static string AspectName(AspectType type) => T("Aspect." + type);

    /// <summary>A Moon phase's name, in the current language.</summary>
    public static string PhaseName(MoonPhase phase) => T("Phase." + phase);

    /// <summary>A life area's name, in the current language.</summary>
    public static string AreaName(LifeArea area) => T("Area." + area);

    /// <summary>A house system's name, in the current language.</summary>
    public static string HouseSystemName(HouseSystem hs) => T("HouseSystem." + hs);

    // One row per key: the key, then one column per language in the order of Languages.
    private const string Rows =
        "WindowTitle|AstroKit — your birth chart and daily horoscope|AstroKit — tu carta natal y tu horóscopo diario|AstroKit — votre thème natal et votre horoscope du jour|AstroKit — seu mapa astral e seu horóscopo diário|AstroKit — ваша натальная карта и гороскоп на день|AstroKit — dein Geburtshoroskop und Tageshoroskop|AstroKit — il tuo tema natale e l'oroscopo del giorno|AstroKit — twój horoskop urodzeniowy i horoskop dzienny|AstroKit — ваша натальна карта і гороскоп на день|AstroKit — je geboortehoroscoop en dagelijkse horoscoop|AstroKit — מפת הלידה וההורוסקופ היומי שלך\r\n" +
        "Tagline|Your birth chart, a personal reading and your daily horoscope|Tu carta natal, una lectura personal y tu horóscopo diario|Votre thème natal, une lecture personnelle et votre horoscope du jour|Seu mapa astral, uma leitura pessoal e seu horóscopo diário|Натальная карта, личное толкование и гороскоп на каждый день|Dein Geburtshoroskop, eine persönliche Deutung und dein Tageshoroskop|Il tuo tema natale, una lettura personale e l'oroscopo del giorno|Twój horoskop urodzeniowy, osobista interpretacja i horoskop na każdy dzień|Натальна карта, особисте тлумачення і гороскоп на кожен день|Je geboortehoroscoop, een persoonlijke duiding en je dagelijkse horoscoop|מפת הלידה, ניתוח אישי וההורוסקופ היומי שלך\r\n" +
        "Language|Language|Idioma|Langue|Idioma|Язык|Sprache|Lingua|Język|Мова|Taal|שפה\r\n" +
        "Person|Person|Persona|Personne|Pessoa|Человек|Person|Persona|Osoba|Людина|Persoon|אדם\r\n" +
        "NavToday|Today|Hoy|Aujourd'hui|Hoje|Сегодня|Heute|Oggi|Dziś|Сьогодні|Vandaag|היום\r\n" +
        "NavChart|Birth chart|Carta natal|Thème natal|Mapa astral|Натальная карта|Geburtshoroskop|Tema natale|Horoskop urodzeniowy|Натальна карта|Geboortehoroscoop|מפת לידה\r\n" +
        "NavReading|Reading|Lectura|Lecture|Leitura|Толкование|Deutung|Lettura|Interpretacja|Тлумачення|Duiding|ניתוח\r\n" +
        "NavPerson|Birth details|Datos de nacimiento|Données de naissance|Dados de nascimento|Данные рождения|Geburtsdaten|Dati di nascita|Dane urodzenia|Дані народження|Geboortegegevens|פרטי לידה\r\n" +
        "NewPerson|New person|Nueva persona|Nouvelle personne|Nova pessoa|Новый человек|Neue Person|Nuova persona|Nowa osoba|Нова людина|Nieuwe persoon|אדם חדש\r\n" +
        "Disclaimer|For reflection and entertainment. Not medical, legal or financial advice.|Para reflexionar y entretenerse. No es consejo médico, legal ni financiero.|Pour réfléchir et se divertir. Ce n'est pas un avis médical, juridique ou financier.|Para reflexão e entretenimento. Não é aconselhamento médico, jurídico ou financeiro.|Для размышлений и развлечения. Не медицинская, юридическая или финансовая консультация.|Zum Nachdenken und zur Unterhaltung. Keine medizinische, rechtliche oder finanzielle Beratung.|Per riflettere e divertirsi. Non è un consiglio medico, legale o finanziario.|Do refleksji i rozrywki. To nie jest porada medyczna, prawna ani finansowa.|Для роздумів і розваги. Не медична, юридична чи фінансова консультація.|Om over na te denken en voor je plezier. Geen medisch, juridisch of financieel advies.|לשם מחשבה והנאה. לא ייעוץ רפואי, משפטי או פיננסי.\r\n" +
        "ChartError|Couldn't calculate the chart: {0}|No se pudo calcular la carta: {0}|Impossible de calculer le thème : {0}|Não foi possível calcular o mapa: {0}|Не удалось рассчитать карту: {0}|Das Horoskop konnte nicht berechnet werden: {0}|Impossibile calcolare il tema: {0}|Nie udało się obliczyć horoskopu: {0}|Не вдалося обчислити карту: {0}|De horoscoop kon niet worden berekend: {0}|לא ניתן לחשב את המפה: {0}\r\n" +
        "TodayButton|Today|Hoy|Aujourd'hui|Hoje|Сегодня|Heute|Oggi|Dziś|Сьогодні|Vandaag|היום\r\n" +
        "PrevDay|Previous day|Día anterior|Jour précédent|Dia anterior|Предыдущий день|Vorheriger Tag|Giorno precedente|Poprzedni dzień|Попередній день|Vorige dag|היום הקודם\r\n" +
        "NextDay|Next day|Día siguiente|Jour suivant|Próximo dia|Следующий день|Nächster Tag|Giorno successivo|Następny dzień|Наступний день|Volgende dag|היום הבא\r\n" +
        "MoonToday|Moon in {0} · {1} · {2}% lit|Luna en {0} · {1} · {2}% iluminada|Lune en {0} · {1} · {2} % éclairée|Lua em {0} · {1} · {2}% iluminada|Луна в знаке {0} · {1} · освещена на {2}%|Mond in {0} · {1} · {2} % beleuchtet|Luna in {0} · {1} · illuminata al {2}%|Księżyc w znaku {0} · {1} · oświetlony w {2}%|Місяць у знаку {0} · {1} · освітлений на {2}%|Maan in {0} · {1} · {2}% verlicht|הירח ב{0} · {1} · מואר {2}%\r\n" +
        "UnknownTimeNote|Without a birth time there are no houses or rising sign: the chart is cast for noon.|Sin hora de nacimiento no hay casas ni ascendente: la carta se calcula para el mediodía.|Sans heure de naissance, pas de maisons ni d'ascendant : le thème est calculé pour midi.|Sem a hora de nascimento não há casas nem ascendente: o mapa é calculado para o meio-dia.|Без времени рождения нет домов и асцендента: карта рассчитана на полдень.|Ohne Geburtszeit gibt es keine Häuser und keinen Aszendenten: das Horoskop wird für 12 Uhr berechnet.|Senza l'ora di nascita non ci sono case né ascendente: il tema è calcolato per mezzogiorno.|Bez godziny urodzenia nie ma domów ani ascendentu: horoskop jest liczony na południe.|Без часу народження немає домів і асцендента: карту обчислено на полудень.|Zonder geboortetijd zijn er geen huizen of ascendant: de horoscoop wordt voor 12 uur 's middags berekend.|בלי שעת לידה אין בתים ואין מזל אופק: המפה מחושבת לשעה 12 בצהריים.\r\n" +
        "Positions|Positions|Posiciones|Positions|Posições|Положения|Positionen|Posizioni|Pozycje|Положення|Posities|מיקומים\r\n" +
        "HouseN|house {0}|casa {0}|maison {0}|casa {0}|дом {0}|Haus {0}|casa {0}|dom {0}|дім {0}|huis {0}|בית {0}\r\n" +
        "Houses|Houses|Casas|Maisons|Casas|Дома|Häuser|Case|Domy|Доми|Huizen|בתים\r\n" +
        "Aspects|Aspects|Aspectos|Aspects|Aspectos|Аспекты|Aspekte|Aspetti|Aspekty|Аспекти|Aspecten|היבטים\r\n" +
        "ReadingNote|The readings are in English for now.|Por ahora las lecturas están en inglés.|Pour l'instant, les lectures sont en anglais.|Por enquanto as leituras estão em inglês.|Пока толкования только на английском.|Die Deutungen sind vorerst auf Englisch.|Per ora le letture sono in inglese.|Na razie interpretacje są po angielsku.|Поки що тлумачення лише англійською.|De duidingen zijn voorlopig in het Engels.|\r\n" +
        "Name|Name|Nombre|Nom|Nome|Имя|Name|Nome|Imię|Ім'я|Naam|שם\r\n" +
        "BirthDate|Date of birth|Fecha de nacimiento|Date de naissance|Data de nascimento|Дата рождения|Geburtsdatum|Data di nascita|Data urodzenia|Дата народження|Geboortedatum|תאריך לידה\r\n" +
        "BirthTime|Time of birth|Hora de nacimiento|Heure de naissance|Hora de nascimento|Время рождения|Geburtszeit|Ora di nascita|Godzina urodzenia|Час народження|Geboortetijd|שעת לידה\r\n" +
        "UnknownTime|I don't know the time|No sé la hora|Je ne connais pas l'heure|Não sei a hora|Не знаю время|Uhrzeit unbekannt|Non conosco l'ora|Nie znam godziny|Не знаю часу|Ik weet de tijd niet|השעה לא ידועה\r\n" +
        "Place|Place of birth|Lugar de nacimiento|Lieu de naissance|Local de nascimento|Место рождения|Geburtsort|Luogo di nascita|Miejsce urodzenia|Місце народження|Geboorteplaats|מקום לידה\r\n" +
        "PlaceHint|Type a town or city…|Escribe una ciudad o pueblo…|Tapez une ville…|Digite uma cidade…|Введите город…|Stadt oder Ort eingeben…|Scrivi una città…|Wpisz miasto…|Введіть місто…|Typ een stad of dorp…|הקלדת עיר או יישוב…\r\n" +
        "PlaceTip|69,000 towns and cities, searched in English. Add a country after a comma: “Springfield, United States”.|69 000 ciudades y pueblos, con sus nombres en inglés. Añade el país tras una coma: “Springfield, United States”.|69 000 villes, avec leur nom en anglais. Ajoutez le pays après une virgule : « Springfield, United States ».|69.000 cidades, com o nome em inglês. Adicione o país depois de uma vírgula: “Springfield, United States”.|69 000 городов, поиск по английским названиям. Страну можно добавить через запятую: «Springfield, United States».|69.000 Städte und Orte, Suche mit englischen Namen. Land nach einem Komma: „Springfield, United States“.|69.000 città, con il nome in inglese. Aggiungi il paese dopo una virgola: “Springfield, United States”.|69 000 miast, nazwy po angielsku. Kraj można dodać po przecinku: „Springfield, United States”.|69 000 міст, пошук за англійськими назвами. Країну можна додати після коми: «Springfield, United States».|69.000 steden en dorpen, met Engelse namen. Zet het land achter een komma: “Springfield, United States”.|69,000 ערים ויישובים, בשמות באנגלית. אפשר להוסיף מדינה אחרי פסיק: “Springfield, United States”.\r\n" +
        "SetOffset|Set the UTC offset by hand|Fijar el desfase UTC a mano|Régler le décalage UTC à la main|Definir o fuso UTC manualmente|Указать смещение UTC вручную|UTC-Abweichung selbst festlegen|Imposta a mano lo scarto UTC|Ustaw przesunięcie UTC ręcznie|Вказати зміщення UTC вручну|UTC-verschil zelf instellen|הגדרה ידנית של הפרש UTC\r\n" +
        "Save|Save|Guardar|Enregistrer|Salvar|Сохранить|Speichern|Salva|Zapisz|Зберегти|Opslaan|שמירה\r\n" +
        "Delete|Delete|Eliminar|Supprimer|Excluir|Удалить|Löschen|Elimina|Usuń|Видалити|Verwijderen|מחיקה\r\n" +
        "Welcome|Welcome! Add your birth details to see your birth chart, a personal reading and your horoscope for every day.|¡Bienvenido! Añade tus datos de nacimiento para ver tu carta natal, una lectura personal y tu horóscopo de cada día.|Bienvenue ! Ajoutez vos données de naissance pour voir votre thème natal, une lecture personnelle et votre horoscope de chaque jour.|Boas-vindas! Adicione seus dados de nascimento para ver seu mapa astral, uma leitura pessoal e seu horóscopo de cada dia.|Добро пожаловать! Введите данные рождения, чтобы увидеть натальную карту, личное толкование и гороскоп на каждый день.|Willkommen! Gib deine Geburtsdaten ein, um dein Geburtshoroskop, eine persönliche Deutung und dein Tageshoroskop zu sehen.|Benvenuto! Inserisci i tuoi dati di nascita per vedere il tuo tema natale, una lettura personale e l'oroscopo di ogni giorno.|Witaj! Wpisz swoje dane urodzenia, aby zobaczyć horoskop urodzeniowy, osobistą interpretację i horoskop na każdy dzień.|Ласкаво просимо! Введіть дані народження, щоб побачити натальну карту, особисте тлумачення і гороскоп на кожен день.|Welkom! Vul je geboortegegevens in voor je geboortehoroscoop, een persoonlijke duiding en je horoscoop voor elke dag.|ברוכים הבאים! הזנת פרטי הלידה תציג את מפת הלידה, ניתוח אישי והורוסקופ לכל יום.\r\n" +
        "NewPersonIntro|Add someone else: a partner, a friend or a child. Their chart is saved next to yours.|Añade a otra persona: tu pareja, un amigo o un hijo. Su carta se guarda junto a la tuya.|Ajoutez quelqu'un d'autre : un partenaire, un ami ou un enfant. Son thème est enregistré à côté du vôtre.|Adicione outra pessoa: parceiro, amigo ou filho. O mapa dela fica salvo junto com o seu.|Добавьте другого человека: партнёра, друга или ребёнка. Его карта сохранится рядом с вашей.|Füge jemand anderen hinzu: Partner, Freund oder Kind. Das Horoskop wird neben deinem gespeichert.|Aggiungi un'altra persona: partner, amico o figlio. Il suo tema viene salvato accanto al tuo.|Dodaj kogoś innego: partnera, przyjaciela lub dziecko. Jego horoskop zapisze się obok twojego.|Додайте іншу людину: партнера, друга чи дитину. Її карта збережеться поруч із вашою.|Voeg iemand anders toe: een partner, vriend of kind. De horoscoop wordt naast die van jou bewaard.|הוספת אדם נוסף: בן או בת זוג, חבר או ילד. המפה שלו נשמרת לצד שלך.\r\n" +
        "EditIntro|Check the birth details. The time and place matter: the rising sign changes every few minutes.|Revisa los datos de nacimiento. La hora y el lugar importan: el ascendente cambia cada pocos minutos.|Vérifiez les données de naissance. L'heure et le lieu comptent : l'ascendant change toutes les quelques minutes.|Confira os dados de nascimento. A hora e o local importam: o ascendente muda a cada poucos minutos.|Проверьте данные рождения. Время и место важны: асцендент меняется каждые несколько минут.|Prüfe die Geburtsdaten. Zeit und Ort sind wichtig: der Aszendent wechselt alle paar Minuten.|Controlla i dati di nascita. Ora e luogo contano: l'ascendente cambia ogni pochi minuti.|Sprawdź dane urodzenia. Godzina i miejsce mają znaczenie: ascendent zmienia się co kilka minut.|Перевірте дані народження. Час і місце важливі: асцендент змінюється кожні кілька хвилин.|Controleer de geboortegegevens. Tijd en plaats tellen: de ascendant verandert om de paar minuten.|כדאי לבדוק את פרטי הלידה. השעה והמקום חשובים: מזל האופק משתנה כל כמה דקות.\r\n" +
        "PlaceNotChosen|Pick the place of birth from the list.|Elige el lugar de nacimiento de la lista.|Choisissez le lieu de naissance dans la liste.|Escolha o local de nascimento na lista.|Выберите место рождения из списка.|Wähle den Geburtsort aus der Liste.|Scegli il luogo di nascita dall'elenco.|Wybierz miejsce urodzenia z listy.|Виберіть місце народження зі списку.|Kies de geboorteplaats uit de lijst.|יש לבחור את מקום הלידה מהרשימה.\r\n" +
        "TimeZone|time zone {0}|zona horaria {0}|fuseau horaire {0}|fuso horário {0}|часовой пояс {0}|Zeitzone {0}|fuso orario {0}|strefa czasowa {0}|часовий пояс {0}|tijdzone {0}|אזור זמן {0}\r\n" +
        "UtcOffset|At the time of birth: {0}|En el momento del nacimiento: {0}|Au moment de la naissance : {0}|No momento do nascimento: {0}|В момент рождения: {0}|Zum Zeitpunkt der Geburt: {0}|Al momento della nascita: {0}|W chwili urodzenia: {0}|У момент народження: {0}|Op het moment van geboorte: {0}|בזמן הלידה: {0}\r\n" +
        "ZoneUnknown|time zone unknown: set the offset by hand|zona horaria desconocida: fija el desfase a mano|fuseau inconnu : réglez le décalage à la main|fuso desconhecido: defina o fuso manualmente|часовой пояс неизвестен: укажите смещение вручную|Zeitzone unbekannt: Abweichung selbst festlegen|fuso sconosciuto: imposta lo scarto a mano|nieznana strefa: ustaw przesunięcie ręcznie|часовий пояс невідомий: вкажіть зміщення вручну|tijdzone onbekend: stel het verschil zelf in|אזור הזמן לא ידוע: יש להגדיר את ההפרש ידנית\r\n" +
        "NameMissing|Type a name.|Escribe un nombre.|Tapez un nom.|Digite um nome.|Введите имя.|Gib einen Namen ein.|Scrivi un nome.|Wpisz imię.|Введіть ім'я.|Typ een naam.|יש להקליד שם.\r\n" +
        "NameTaken|There's already someone with this name.|Ya hay alguien con este nombre.|Quelqu'un porte déjà ce nom.|Já existe alguém com este nome.|Человек с таким именем уже есть.|Es gibt schon jemanden mit diesem Namen.|Esiste già qualcuno con questo nome.|Ktoś o tym imieniu już istnieje.|Людина з таким ім'ям уже є.|Er is al iemand met deze naam.|כבר יש אדם בשם הזה.\r\n" +
        "DeleteConfirm|Delete {0}?|¿Eliminar a {0}?|Supprimer {0} ?|Excluir {0}?|Удалить {0}?|{0} löschen?|Eliminare {0}?|Usunąć {0}?|Видалити {0}?|{0} verwijderen?|למחוק את {0}?\r\n" +
        "HouseSystem|House system|Sistema de casas|Système de maisons|Sistema de casas|Система домов|Häusersystem|Sistema di case|System domów|Система домів|Huizensysteem|שיטת בתים\r\n" +
        "OffsetHint|Leave this off: AstroKit finds the time difference from the place and the date, including summer time. Turn it on only if you know the time shown above is wrong.|Déjalo desactivado: AstroKit calcula la diferencia horaria a partir del lugar y la fecha, incluido el horario de verano. Actívalo solo si sabes que la hora indicada arriba es incorrecta.|Laissez décoché : AstroKit trouve le décalage horaire à partir du lieu et de la date, heure d'été comprise. Cochez seulement si vous savez que le décalage affiché est faux.|Deixe desmarcado: o AstroKit calcula a diferença de fuso pelo local e pela data, incluindo o horário de verão. Marque só se souber que o fuso mostrado acima está errado.|Не включайте: AstroKit сам определяет разницу во времени по месту и дате, с учётом летнего времени. Включайте, только если знаете, что смещение выше неверно.|Nicht ankreuzen: AstroKit ermittelt die Zeitverschiebung aus Ort und Datum, Sommerzeit eingeschlossen. Nur ankreuzen, wenn du weißt, dass die Angabe oben falsch ist.|Lascia disattivato: AstroKit ricava il fuso dal luogo e dalla data, ora legale compresa. Attivalo solo se sai che lo scarto indicato sopra è sbagliato.|Zostaw wyłączone: AstroKit sam ustala różnicę czasu z miejsca i daty, łącznie z czasem letnim. Włącz tylko, jeśli wiesz, że podane wyżej przesunięcie jest błędne.|Не вмикайте: AstroKit сам визначає різницю в часі за місцем і датою, з урахуванням літнього часу. Вмикайте, лише якщо знаєте, що зміщення вище неправильне.|Laat dit uit: AstroKit bepaalt het tijdsverschil uit de plaats en de datum, inclusief zomertijd. Zet het alleen aan als je weet dat het verschil hierboven niet klopt.|להשאיר כבוי: AstroKit מחשבת את הפרש השעות לפי המקום והתאריך, כולל שעון קיץ. להפעיל רק אם ידוע שההפרש שמוצג למעלה שגוי.\r\n" +
        "HousesHint|How the chart is divided into twelve houses. Placidus is the one most astrologers use: if you're not sure, keep it.|Cómo se divide la carta en doce casas. Placidus es el que usan la mayoría de los astrólogos: si no estás seguro, déjalo.|La façon de diviser le thème en douze maisons. Placidus est le plus utilisé par les astrologues : dans le doute, gardez-le.|Como o mapa é dividido em doze casas. Placidus é o mais usado pelos astrólogos: se não tiver certeza, mantenha.|Как карта делится на двенадцать домов. Плацидус используют большинство астрологов: если не уверены, оставьте его.|Wie das Horoskop in zwölf Häuser geteilt wird. Placidus nutzen die meisten Astrologen: im Zweifel so lassen.|Come il tema viene diviso in dodici case. Placido è il più usato dagli astrologi: se non sei sicuro, lascialo.|Sposób podziału horoskopu na dwanaście domów. Placidus jest najczęściej używany przez astrologów: jeśli nie masz pewności, zostaw go.|Як карта ділиться на дванадцять домів. Плацидус використовує більшість астрологів: якщо не впевнені, залиште його.|Hoe de horoscoop in twaalf huizen wordt verdeeld. Placidus wordt door de meeste astrologen gebruikt: twijfel je, laat het dan zo.|האופן שבו המפה מחולקת לשנים־עשר בתים. רוב האסטרולוגים משתמשים בפלסידוס: אם לא בטוחים, להשאיר אותו.\r\n" +
        "SunIn|Sun in {0}|Sol en {0}|Soleil en {0}|Sol em {0}|Солнце в знаке {0}|Sonne in {0}|Sole in {0}|Słońce w znaku {0}|Сонце в знаку {0}|Zon in {0}|שמש ב{0}\r\n" +
        "MoonIn|Moon in {0}|Luna en {0}|Lune en {0}|Lua em {0}|Луна в знаке {0}|Mond in {0}|Luna in {0}|Księżyc w znaku {0}|Місяць у знаку {0}|Maan in {0}|ירח ב{0}\r\n" +
        "RisingIs|{0} rising|Ascendente {0}|Ascendant {0}|Ascendente em {0}|Асцендент {0}|Aszendent {0}|Ascendente {0}|Ascendent {0}|Асцендент {0}|Ascendant {0}|אופק ב{0}\r\n" +
        "Sign.Aries|Aries|Aries|Bélier|Áries|Овен|Widder|Ariete|Baran|Овен|Ram|טלה\r\n" +
        "Sign.Taurus|Taurus|Tauro|Taureau|Touro|Телец|Stier|Toro|Byk|Тілець|Stier|שור\r\n" +
        "Sign.Gemini|Gemini|Géminis|Gémeaux|Gêmeos|Близнецы|Zwillinge|Gemelli|Bliźnięta|Близнюки|Tweelingen|תאומים\r\n" +
        "Sign.Cancer|Cancer|Cáncer|Cancer|Câncer|Рак|Krebs|Cancro|Rak|Рак|Kreeft|סרטן\r\n" +
        "Sign.Leo|Leo|Leo|Lion|Leão|Лев|Löwe|Leone|Lew|Лев|Leeuw|אריה\r\n" +
        "Sign.Virgo|Virgo|Virgo|Vierge|Virgem|Дева|Jungfrau|Vergine|Panna|Діва|Maagd|בתולה\r\n" +
        "Sign.Libra|Libra|Libra|Balance|Libra|Весы|Waage|Bilancia|Waga|Терези|Weegschaal|מאזניים\r\n" +
        "Sign.Scorpio|Scorpio|Escorpio|Scorpion|Escorpião|Скорпион|Skorpion|Scorpione|Skorpion|Скорпіон|Schorpioen|עקרב\r\n" +
        "Sign.Sagittarius|Sagittarius|Sagitario|Sagittaire|Sagitário|Стрелец|Schütze|Sagittario|Strzelec|Стрілець|Boogschutter|קשת\r\n" +
        "Sign.Capricorn|Capricorn|Capricornio|Capricorne|Capricórnio|Козерог|Steinbock|Capricorno|Koziorożec|Козеріг|Steenbok|גדי\r\n" +
        "Sign.Aquarius|Aquarius|Acuario|Verseau|Aquário|Водолей|Wassermann|Acquario|Wodnik|Водолій|Waterman|דלי\r\n" +
        "Sign.Pisces|Pisces|Piscis|Poissons|Peixes|Рыбы|Fische|Pesci|Ryby|Риби|Vissen|דגים\r\n" +
        "Body.Sun|Sun|Sol|Soleil|Sol|Солнце|Sonne|Sole|Słońce|Сонце|Zon|שמש\r\n" +
        "Body.Moon|Moon|Luna|Lune|Lua|Луна|Mond|Luna|Księżyc|Місяць|Maan|ירח\r\n" +
        "Body.Mercury|Mercury|Mercurio|Mercure|Mercúrio|Меркурий|Merkur|Mercurio|Merkury|Меркурій|Mercurius|מרקורי\r\n" +
        "Body.Venus|Venus|Venus|Vénus|Vênus|Венера|Venus|Venere|Wenus|Венера|Venus|ונוס\r\n" +
        "Body.Mars|Mars|Marte|Mars|Marte|Марс|Mars|Marte|Mars|Марс|Mars|מאדים\r\n" +
        "Body.Jupiter|Jupiter|Júpiter|Jupiter|Júpiter|Юпитер|Jupiter|Giove|Jowisz|Юпітер|Jupiter|צדק\r\n" +
        "Body.Saturn|Saturn|Saturno|Saturne|Saturno|Сатурн|Saturn|Saturno|Saturn|Сатурн|Saturnus|שבתאי\r\n" +
        "Body.Uranus|Uranus|Urano|Uranus|Urano|Уран|Uranus|Urano|Uran|Уран|Uranus|אורנוס\r\n" +
        "Body.Neptune|Neptune|Neptuno|Neptune|Netuno|Нептун|Neptun|Nettuno|Neptun|Нептун|Neptunus|נפטון\r\n" +
        "Body.Pluto|Pluto|Plutón|Pluton|Plutão|Плутон|Pluto|Plutone|Pluton|Плутон|Pluto|פלוטו\r\n" +
        "Body.NorthNode|North Node|Nodo norte|Nœud nord|Nodo norte|Северный узел|Mondknoten|Nodo nord|Węzeł północny|Північний вузол|Noordknoop|ראש הדרקון\r\n" +
        "Body.Ascendant|Ascendant (rising sign)|Ascendente|Ascendant|Ascendente|Асцендент|Aszendent|Ascendente|Ascendent|Асцендент|Ascendant|אופק (מזל עולה)\r\n" +
        "Body.Midheaven|Midheaven|Medio Cielo|Milieu du Ciel|Meio do Céu|Середина неба|Himmelsmitte|Medio Cielo|Medium Coeli|Середина неба|Medium Coeli|אמצע השמיים\r\n" +
        "Aspect.Conjunction|conjunction|conjunción|conjonction|conjunção|соединение|Konjunktion|congiunzione|koniunkcja|з'єднання|conjunctie|צמידות\r\n" +
        "Aspect.Sextile|sextile|sextil|sextile|sextil|секстиль|Sextil|sestile|sekstyl|секстиль|sextiel|שישית\r\n" +
        "Aspect.Square|square|cuadratura|carré|quadratura|квадрат|Quadrat|quadratura|kwadratura|квадрат|vierkant|ריבוע\r\n" +
        "Aspect.Trine|trine|trígono|trigone|trígono|трин|Trigon|trigono|trygon|тригон|driehoek|משולש\r\n" +
        "Aspect.Opposition|opposition|oposición|opposition|oposição|оппозиция|Opposition|opposizione|opozycja|опозиція|oppositie|ניגוד\r\n" +
        "Phase.NewMoon|New Moon|Luna nueva|Nouvelle lune|Lua nova|Новолуние|Neumond|Luna nuova|Nów|Молодик|Nieuwe maan|מולד\r\n" +
        "Phase.WaxingCrescent|Waxing crescent|Luna creciente|Premier croissant|Lua crescente|Растущий серп|Zunehmende Sichel|Luna crescente|Przybywający sierp|Молодий місяць|Wassende sikkel|סהר עולה\r\n" +
        "Phase.FirstQuarter|First quarter|Cuarto creciente|Premier quartier|Quarto crescente|Первая четверть|Erstes Viertel|Primo quarto|Pierwsza kwadra|Перша чверть|Eerste kwartier|רבע ראשון\r\n" +
        "Phase.WaxingGibbous|Waxing gibbous|Gibosa creciente|Gibbeuse croissante|Gibosa crescente|Растущая Луна|Zunehmender Mond|Gibbosa crescente|Przybywający garb|Зростаючий місяць|Wassende maan|ירח עולה\r\n" +
        "Phase.FullMoon|Full Moon|Luna llena|Pleine lune|Lua cheia|Полнолуние|Vollmond|Luna piena|Pełnia|Повня|Volle maan|ירח מלא\r\n" +
        "Phase.WaningGibbous|Waning gibbous|Gibosa menguante|Gibbeuse décroissante|Gibosa minguante|Убывающая Луна|Abnehmender Mond|Gibbosa calante|Ubywający garb|Спадний місяць|Afnemende maan|ירח יורד\r\n" +
        "Phase.LastQuarter|Last quarter|Cuarto menguante|Dernier quartier|Quarto minguante|Последняя четверть|Letztes Viertel|Ultimo quarto|Ostatnia kwadra|Остання чверть|Laatste kwartier|רבע אחרון\r\n" +
        "Phase.WaningCrescent|Waning crescent|Luna menguante|Dernier croissant|Lua minguante|Убывающий серп|Abnehmende Sichel|Luna calante|Ubywający sierp|Старий місяць|Afnemende sikkel|סהר יורד\r\n" +
        "Area.General|General|General|Général|Geral|Общее|Allgemein|Generale|Ogólnie|Загальне|Algemeen|כללי\r\n" +
        "Area.Love|Love|Amor|Amour|Amor|Любовь|Liebe|Amore|Miłość|Кохання|Liefde|אהבה\r\n" +
        "Area.Career|Career|Trabajo|Travail|Carreira|Карьера|Beruf|Lavoro|Kariera|Кар'єра|Werk|קריירה\r\n" +
        "Area.Health|Health|Salud|Santé|Saúde|Здоровье|Gesundheit|Salute|Zdrowie|Здоров'я|Gezondheid|בריאות\r\n" +
        "HouseSystem.Placidus|Placidus|Placidus|Placidus|Placidus|Плацидус|Placidus|Placido|Placidus|Плацидус|Placidus|פלסידוס\r\n" +
        "HouseSystem.WholeSign|Whole sign|Signos enteros|Signes entiers|Signos inteiros|Целые знаки|Ganze Zeichen|Segni interi|Całe znaki|Цілі знаки|Hele tekens|מזלות שלמים\r\n" +
        "HouseSystem.Equal|Equal|Iguales|Égales|Iguais|Равнодомная|Äqual|Uguali|Równe|Рівнодомна|Gelijk|שווים\r\n" +
        "HouseSystem.Porphyry|Porphyry|Porfirio|Porphyre|Porfírio|Порфирий|Porphyrius|Porfirio|Porfiriusz|Порфирій|Porphyrius|פורפיריוס";

    // The table is built from Rows on first use.
    private static readonly Lazy<Dictionary<string, string[]>> Table = new(() =>
    {
        // With the ordinal comparer, keys match exactly, case included, and lookups do not depend
        // on the current culture.
        var dict = new Dictionary<string, string[]>(StringComparer.Ordinal);
        // Rows separates lines with \r\n. Splitting on \n and trimming \r below handles both that
        // and a bare \n; the last row, with no line ending, is read the same way.
        foreach (string line in Rows.Split('\n'))
        {
            // Because rows are split on '|', a cell's text cannot contain that character. An empty
            // cell, such as the Hebrew ReadingNote, still counts as a cell.
            string[] cells = line.TrimEnd('\r').Split('|');
            // A row is kept only if it has the key plus exactly one cell per language: 12 cells
            // for the 11 languages. A row with a missing or an extra cell is dropped silently, and
            // T then returns its key as text. If a key repeats, the later row replaces the earlier
            // one.
            if (cells.Length == Languages.Length + 1)
                dict[cells[0]] = cells.Skip(1).ToArray();
        }
        // In its default mode, Lazy builds the dictionary once even if the first T calls come from
        // several threads at the same time. After that, the dictionary is only read.
        return dict;
    });
}
