/*
 * Holds the wording of a chart reading and a daily forecast in two languages, one Texts object per
 * language. English is built only from the field initializers. Hebrew starts from those same
 * initializers, and its object initializer then replaces the fields with Hebrew text. For picks
 * between them: "he" in any letter case gives Hebrew, and any other value, null included, gives
 * English. Many fields are composite format strings with numbered slots, and many arrays line up
 * by position with other arrays, so both languages must keep the same counts, order and slot
 * numbers.
 */
using System;
using System.Collections.Generic;

namespace AstroKit;

/// <summary>
/// Words and sentences for each language.
/// </summary>
internal sealed class Texts
{
    /// <summary>
    /// Has no initializer, so it stays null on English; only Hebrew fills it, with all thirteen
    /// bodies. Reading it through English yields null, and indexing that null throws
    /// NullReferenceException.
    /// </summary>
    public Dictionary<Body, string> ThemeShort;

    /// <summary>
    /// Twelve names in zodiac order, Aries at index 0 through Pisces at 11. SignStyle, SunInSign,
    /// MoonInSign, RisingSign, MercuryInSign, VenusInSign, MarsInSign and MoonTodayInSign also hold
    /// twelve entries in this same order. For example, index 4 is "Leo": SunInSign[4] begins "You
    /// are a creator" and MoonTodayInSign[4] names Leo. Reordering one array without the others
    /// mismatches sign and text.
    /// </summary>
    public string[] SignNames = new[]
    {
        "Aries", "Taurus", "Gemini", "Cancer", "Leo", "Virgo",
        "Libra", "Scorpio", "Sagittarius", "Capricorn", "Aquarius", "Pisces",
    };
    /// <summary>
    /// Has thirteen keys, including the North Node and the two chart angles. Dictionary's indexer
    /// throws KeyNotFoundException for a missing key, so a new Body value needs an entry here in
    /// both languages.
    /// </summary>
    public Dictionary<Body, string> BodyNames = new()
    {
        [Body.Sun] = "Sun", [Body.Moon] = "Moon", [Body.Mercury] = "Mercury",
        [Body.Venus] = "Venus", [Body.Mars] = "Mars", [Body.Jupiter] = "Jupiter",
        [Body.Saturn] = "Saturn", [Body.Uranus] = "Uranus", [Body.Neptune] = "Neptune",
        [Body.Pluto] = "Pluto", [Body.NorthNode] = "North Node",
        [Body.Ascendant] = "Ascendant", [Body.Midheaven] = "Midheaven",
    };
    /// <summary>
    /// Five aspect types. AspectMeaning and TransitAdvice use the same five keys, so adding an
    /// aspect type means adding it to all three dictionaries in both languages.
    /// </summary>
    public Dictionary<AspectType, string> AspectNames = new()
    {
        [AspectType.Conjunction] = "conjunction", [AspectType.Sextile] = "sextile",
        [AspectType.Square] = "square", [AspectType.Trine] = "trine",
        [AspectType.Opposition] = "opposition",
    };
    /// <summary>
    /// Fire, Earth, Air, Water matches the signs' repeating element cycle, so a sign index modulo 4
    /// lands on its element. For example, Leo 4 % 4 = 0 gives Fire, and Scorpio 7 % 4 = 3 gives
    /// Water. ElementDominant and ElementLacking follow the same four-entry order.
    /// </summary>
    public string[] ElementNames = new[] { "Fire", "Earth", "Air", "Water" };
    /// <summary>
    /// Eight phase names in cycle order, starting from the New Moon at index 0, with the Full Moon
    /// at index 4 and the waning phases after it.
    /// </summary>
    public string[] PhaseNames = new[]
    {
        "New Moon", "Waxing crescent", "First quarter", "Waxing gibbous", "Full Moon",
        "Waning gibbous", "Last quarter", "Waning crescent",
    };
    /// <summary>
    /// Four areas. The three sentences in QuietText sit at indexes 1 to 3 so that they line up with
    /// Love, Career and Health here.
    /// </summary>
    public string[] AreaNames = new[] { "General", "Love", "Career", "Health" };
    /// <summary>
    /// Plain text with no format slots. Hebrew replaces it with a sentence of the same meaning.
    /// </summary>
    public string Disclaimer = "Astrology is for reflection and entertainment. It is not medical, legal or financial advice.";
    /// <summary>
    /// This and the next five fields are section titles with no format slots.
    /// </summary>
    public string BigThreeTitle = "Your big three";
    public string MindTitle = "Mind, love and drive";
    public string GrowthTitle = "Growth and lessons";
    public string HousesTitle = "The planets in your houses";
    public string AspectsTitle = "Your strongest aspects";
    public string BalanceTitle = "Your balance";
    /// <summary>
    /// Two slots. string.Format("{0} in {1}", "Sun", "Leo") gives "Sun in Leo". The Hebrew form
    /// attaches its preposition letter straight onto {1}, so the value passed there must be a bare
    /// word with nothing before it.
    /// </summary>
    public string PlanetInSign = "{0} in {1}";
    /// <summary>
    /// Starts with a space so it can be joined directly after a sentence that ends in a period. The
    /// same holds for BuildsHours, BuildsDays and SlowNote.
    /// </summary>
    public string Retrograde = " Retrograde at your birth, its energy turns inward: you reflect before you act.";
    /// <summary>
    /// One slot. NoRisingHeading and NoRisingText give a heading and text without slots for the
    /// case where there is no rising sign to name.
    /// </summary>
    public string RisingHeading = "{0} rising";
    public string NoRisingHeading = "Rising sign";
    /// <summary>
    /// Explains that a birth time is needed to show the rising sign and the houses.
    /// </summary>
    public string NoRisingText = "Add your birth time to see your rising sign and the houses: they change every few minutes.";
    /// <summary>
    /// Three slots. The verb "take" is plural, so {0} reads as a plural subject. The SignStyle
    /// entries are lowercase adjective lists, which fit {2} just before the closing period.
    /// </summary>
    public string StyleOf = "{0} take on the style of {1}: {2}.";
    public string GenerationHeading = "Your generation";
    /// <summary>
    /// The sentence itself names Uranus, Neptune and Pluto in that order, so its three slots
    /// receive only the sign for each, in the same order. The Hebrew form again glues a preposition
    /// letter to each slot.
    /// </summary>
    public string GenerationText = "Uranus in {0}, Neptune in {1} and Pluto in {2} are slow planets you share with everyone born around the same years. Where they fall in your houses shows how those times touch you personally.";
    /// <summary>
    /// Two slots. The Hebrew form has no article before {1}, so whatever fills that slot has to
    /// read correctly there on its own.
    /// </summary>
    public string PlanetInHouse = "{0} in the {1} house";
    /// <summary>
    /// Three slots. In English only spaces separate them. The Hebrew form puts a preposition letter
    /// before {1} and {2}, which lets both languages take the same bare names as arguments.
    /// </summary>
    public string AspectHeading = "{0} {1} {2}";
    /// <summary>
    /// Five slots. {4} comes last with no period after it. AspectMeaning entries begin in lowercase
    /// with a plural verb and end with their own period, so they complete the sentence in that
    /// position.
    /// </summary>
    public string AspectText = "Your {0} ({1}) and your {2} ({3}) {4}";
    /// <summary>
    /// ElementsHeading and ModalitiesHeading head the balance counts. LittleHeading wraps one name
    /// for a weak element.
    /// </summary>
    public string ElementsHeading = "Elements";
    public string LittleHeading = "Little {0}";
    public string ModalitiesHeading = "Modalities";
    /// <summary>
    /// Two slots separated by a middle dot (U+00B7). The Hebrew form keeps the same separator and
    /// glues a preposition letter to {0}.
    /// </summary>
    public string MoonTodayHeading = "The Moon in {0} · {1}";
    public string FocusHeading = "Your focus today";
    /// <summary>
    /// QuietHeading titles the day-level placeholder whose sentences come from QuietText.
    /// </summary>
    public string QuietHeading = "A quiet day";
    /// <summary>
    /// Four entries, matching AreaNames by index. Entries 1, 2 and 3 cover love, work and energy.
    /// The array is kept at four so that an AreaNames index can be used here directly.
    /// </summary>
    public string[] QuietText = new[]
    {
        "",
        "No strong influences on love today: a good day simply to enjoy the people close to you.",
        "No strong influences on work today: steady effort and routine tasks go well.",
        "No strong influences on your energy today: keep to good habits, sleep and movement.",
    };
    /// <summary>
    /// Three slots. Hebrew attaches prefixes to {1} and {2} and puts the possessive word after {2},
    /// so the arguments have to be bare words in both languages.
    /// </summary>
    public string TransitHeading = "{0} {1} your {2}";
    /// <summary>
    /// The English form uses {0}, {1} and {2}. The English TransitTone phrases end in "to" or
    /// "about", so whatever follows them in the sentence is their object. The Hebrew form omits {0}
    /// and uses only {1} and {2}. string.Format throws FormatException when a slot number is at or
    /// above the argument count, so callers must still pass at least three arguments for either
    /// language.
    /// </summary>
    public string TransitText = "{0} {1} {2}.";
    /// <summary>
    /// Leading space for appending. BuildsHours and BuildsDays differ only in the time scale they
    /// name.
    /// </summary>
    public string BuildsHours = " It builds over the next few hours.";
    public string BuildsDays = " It grows stronger in the coming days.";
    /// <summary>
    /// Leading space for appending. The sentence describes an influence that lasts for weeks.
    /// </summary>
    public string SlowNote = " A slow influence: it colors these weeks, not just today.";
    /// <summary>
    /// Two slots, a sign in {0} and a time in {1}. The Hebrew form glues a prefix to {0}.
    /// </summary>
    public string MoonEntersHeading = "The Moon moves into {0} at {1}";
    /// <summary>
    /// Twelve lowercase adjective triples in zodiac order, sized to fill StyleOf's last slot. Index
    /// 0 is Aries, "bold, quick and pioneering".
    /// </summary>
    public string[] SignStyle = new[]
    {
        "bold, quick and pioneering", "patient, practical and steady", "curious, versatile and talkative",
        "caring, protective and emotional", "generous, proud and creative", "careful, helpful and precise",
        "fair, social and diplomatic", "intense, deep and determined", "adventurous, honest and hopeful",
        "ambitious, disciplined and realistic", "independent, inventive and humane", "imaginative, gentle and intuitive",
    };
    /// <summary>
    /// True on English and false on Hebrew. The Hebrew alphabet has no upper or lower case.
    /// </summary>
    public bool Capitalize = true;
    /// <summary>
    /// Twelve sun-sign paragraphs in SignNames order, with each opening sentence naming the type,
    /// such as index 9, Capricorn, "You are an achiever". The Hebrew array keeps the same order and
    /// count.
    /// </summary>
    public string[] SunInSign = new[]
    {
        "You are a starter. You come alive when there is something new to begin, a challenge to meet or a first step nobody else dares to take. Your courage and directness are your gifts; patience is your lesson. You lead best by example, and you feel most yourself when you act on your own initiative.",
        "You are a builder. You value what is real, lasting and beautiful, and you move at your own steady pace. Once you commit, you are loyal and hard to shake. Comfort, good food, nature and money well earned matter to you. Your lesson is to stay open to change instead of holding on too long.",
        "You are a connector. Your mind is quick, curious and playful, and you learn by talking, reading and trying many things. You can see every side of a question and you bring people and ideas together. Variety keeps you fresh; your lesson is to finish what you start and go deep as well as wide.",
        "You are a protector. Home, family and the people you love are at the centre of your life, and you care for them with a deep, intuitive feeling. You remember everything and you sense moods before words are spoken. Your shell guards a soft heart; your lesson is to care for yourself as well as you care for others.",
        "You are a creator. You have warmth, presence and a big heart, and you shine when you can express yourself and be appreciated for it. You are generous and loyal, and you bring light and play to any room. Your lesson is to trust your own worth without needing the applause.",
        "You are a craftsperson. You notice details others miss and you love to make things work better, for yourself and for others. You are practical, modest and helpful, with a sharp, analytical mind. Your lesson is to be as gentle with yourself as you are useful to the world, and to let good be good enough.",
        "You are a peacemaker. You seek harmony, fairness and beauty, and you are at your best in partnership, where you can weigh both sides and find the balance. You have natural charm and taste. Your lesson is to make decisions from your own centre rather than from what will please everyone.",
        "You are a transformer. You feel intensely, see beneath the surface and never do anything halfway. Trust and loyalty mean everything to you, and you have a remarkable power to heal and to rise again after a fall. Your lesson is to let go of control and share your depths with the people you trust.",
        "You are an explorer. You need freedom, meaning and a horizon to head for, whether through travel, study, faith or big ideas. Your optimism and honesty are contagious. You learn by experience. Your lesson is to bring your vision down to earth and follow through on your promises.",
        "You are an achiever. You think long-term, take responsibility seriously and build your success step by step. Under your reserve is a dry sense of humour and a deep loyalty. You get better with age. Your lesson is to make room for joy and rest along the way, not only at the top.",
        "You are an original. You think for yourself, care about the future and about people as a whole, and you are not afraid to be different. Friends and causes matter to you. You value independence highly. Your lesson is to stay warm and close to people while you follow your own path.",
        "You are a dreamer. You are sensitive, imaginative and compassionate, and you feel what others feel. Art, music, spirituality and helping others feed your soul. You can flow around obstacles like water. Your lesson is to protect your energy, set gentle boundaries and turn your dreams into something real.",
    };
    /// <summary>
    /// Twelve moon-sign paragraphs in SignNames order. Every English entry opens with
    /// "Emotionally", and index 3, Cancer, describes home and family.
    /// </summary>
    public string[] MoonInSign = new[]
    {
        "Emotionally you react fast and honestly. Feelings flare and then pass; you need to act on them rather than sit with them. Movement and a little independence calm you.",
        "Emotionally you need stability, comfort and calm. Familiar routines, good food, touch and a peaceful home restore you. You are slow to upset and loyal in love.",
        "Emotionally you process by talking and thinking. A good conversation, a book or a change of scene lifts your mood. You need mental stimulation to feel at ease.",
        "Emotionally you are deep, caring and protective. Home and family are your safe harbour, and you need to feel needed. Your moods follow the tides; give them room.",
        "Emotionally you need warmth, attention and a chance to shine. You feel good when you are appreciated and when you can be generous and playful with the people you love.",
        "Emotionally you feel calmer when things are in order. Being useful, solving a problem or tidying up soothes you. Be careful not to turn worry into self-criticism.",
        "Emotionally you need harmony and company. Conflict unsettles you, and beauty, kindness and a loving partner bring you back to balance.",
        "Emotionally you feel everything intensely, even when you show little. You need deep trust before you open up, and you need time alone to process.",
        "Emotionally you need freedom, humour and something to look forward to. Travel, learning and open spaces lift you; feeling trapped brings you down.",
        "Emotionally you are reserved and self-reliant. You feel secure when you are in control and making progress. Allow yourself to lean on others sometimes.",
        "Emotionally you need space and friendship. You prefer to understand your feelings before you share them, and you feel best among like-minded people.",
        "Emotionally you are tender and very receptive. Music, art, nature and quiet time help you wash off the moods you absorb from others.",
    };
    /// <summary>
    /// Twelve rising-sign sentences in SignNames order, each beginning "People first see you as".
    /// Index 7, Scorpio, reads "intense, private and magnetic".
    /// </summary>
    public string[] RisingSign = new[]
    {
        "People first see you as direct, energetic and ready for action. You meet life head-on.",
        "People first see you as calm, grounded and pleasant to be around. You make a steady, reassuring impression.",
        "People first see you as lively, talkative and curious. You come across as young at heart.",
        "People first see you as gentle, caring and a little reserved until they get to know you.",
        "People first see you as warm, confident and noticeable. You have natural presence.",
        "People first see you as modest, neat and capable. You come across as someone who gets things right.",
        "People first see you as charming, polite and easy to get along with. You have a sense of style.",
        "People first see you as intense, private and magnetic. They sense there is more beneath the surface.",
        "People first see you as open, friendly and adventurous. You bring optimism with you.",
        "People first see you as serious, reliable and composed. You earn respect quickly.",
        "People first see you as friendly but a little unusual and independent. You stand out without trying.",
        "People first see you as soft, dreamy and empathetic. You seem to understand without words.",
    };
    /// <summary>
    /// Twelve Mercury sentences in SignNames order. Index 2, Gemini, describes a fast, versatile
    /// and witty mind.
    /// </summary>
    public string[] MercuryInSign = new[]
    {
        "You think fast and speak your mind directly. Quick decisions suit you; slow debates don't.",
        "You think things through carefully and practically. Once you've made up your mind, you stick to it.",
        "Your mind is fast, versatile and witty. You love information, conversation and learning new things.",
        "You think with your feelings and remember through them. You understand people intuitively.",
        "You speak with confidence and warmth, and you can be a natural storyteller or teacher.",
        "Your mind is precise and analytical. You are good with details, systems and clear explanations.",
        "You think in terms of balance and fairness, and you are a diplomatic, persuasive speaker.",
        "Your mind is probing and perceptive. You look for hidden motives and get to the bottom of things.",
        "You think in big pictures and ideas, and you speak frankly. Philosophy, travel and learning attract you.",
        "You think in a structured, strategic way. You are realistic, organised and good at planning.",
        "Your mind is original and inventive. You think ahead of your time and enjoy unusual ideas.",
        "You think in images and impressions. Your imagination is rich and your intuition strong.",
    };
    /// <summary>
    /// Twelve Venus sentences in SignNames order, each beginning "In love". Index 1, Taurus,
    /// stresses loyalty and touch.
    /// </summary>
    public string[] VenusInSign = new[]
    {
        "In love you are passionate and spontaneous. You enjoy the chase and you show your feelings openly.",
        "In love you are loyal, sensual and steady. You show affection through care, touch and comfort.",
        "In love you need a friend you can talk to. Wit, variety and conversation keep your heart engaged.",
        "In love you are tender and nurturing. You want to build a home and feel emotionally safe.",
        "In love you are warm, generous and romantic. You love to celebrate and to be adored in return.",
        "In love you show care through practical help and attention to detail. You are devoted and sincere.",
        "In love you are romantic and gracious. Partnership, beauty and harmony matter deeply to you.",
        "In love you are intense and all-in. You want depth, honesty and total loyalty.",
        "In love you need freedom and adventure. You fall for people who make you laugh and help you grow.",
        "In love you are serious and committed. You take your time, and you build something that lasts.",
        "In love you value friendship and independence. You are drawn to people who are a little different.",
        "In love you are compassionate and dreamy. You love unconditionally and can be very romantic.",
    };
    /// <summary>
    /// Twelve Mars sentences in SignNames order, each beginning "You act". Index 0, Aries, reads
    /// "fast and boldly".
    /// </summary>
    public string[] MarsInSign = new[]
    {
        "You act fast and boldly. You have strong energy, competitive drive and a short fuse that cools quickly.",
        "You act slowly but surely. Your stamina is excellent, and once you start, you don't give up.",
        "You act through words and ideas, and you do many things at once. Variety keeps your energy up.",
        "You act from your feelings, and you fight hardest to protect the people you love.",
        "You act with confidence and flair. You put your whole heart into what you do.",
        "You act carefully and efficiently. You work hard and like to do things properly.",
        "You act best together with others. You prefer to win people over rather than confront them.",
        "You act with focus and determination. Your willpower is formidable when you care about something.",
        "You act with enthusiasm and a sense of adventure. You need a cause or a goal to run towards.",
        "You act with discipline and ambition. You are patient, strategic and built for long efforts.",
        "You act in your own original way, often for a cause or a group. You dislike being told what to do.",
        "You act through intuition and inspiration. You do best when your work has meaning for you.",
    };
    /// <summary>
    /// Covers all thirteen bodies that BodyNames has, angles included. Entries are lowercase noun
    /// phrases, most starting with "your", for use inside a sentence.
    /// </summary>
    public Dictionary<Body, string> Theme = new()
    {
        [Body.Sun] = "your identity and life purpose", [Body.Moon] = "your emotional needs",
        [Body.Mercury] = "your mind and communication", [Body.Venus] = "love, pleasure and what you value",
        [Body.Mars] = "your drive and courage", [Body.Jupiter] = "luck, growth and optimism",
        [Body.Saturn] = "discipline and life's lessons", [Body.Uranus] = "change and originality",
        [Body.Neptune] = "dreams, intuition and ideals",
        [Body.Pluto] = "deep transformation and power", [Body.NorthNode] = "your path of growth",
        [Body.Ascendant] = "the way you meet the world",
        [Body.Midheaven] = "your career and reputation",
    };
    /// <summary>
    /// Eleven keys: Sun through Pluto plus NorthNode. Ascendant and Midheaven have no entry, so
    /// indexing with them throws KeyNotFoundException. Each entry ends with a colon. HouseArea's
    /// lowercase noun lists read as a fitting continuation after it.
    /// </summary>
    public Dictionary<Body, string> InHouse = new()
    {
        [Body.Sun] = "This is where you most want to shine and where you find your purpose:",
        [Body.Moon] = "This is where you need to feel safe and where your moods show:",
        [Body.Mercury] = "This is where your thoughts and conversations keep returning:",
        [Body.Venus] = "This is where you find pleasure, attract good things and love easily:",
        [Body.Mars] = "This is where you put your energy and where you fight for what you want:",
        [Body.Jupiter] = "This is where luck finds you and where life tends to grow and expand:",
        [Body.Saturn] = "This is where you work hardest and, over time, build real mastery:",
        [Body.Uranus] = "This is where you need freedom and where sudden changes surprise you:",
        [Body.Neptune] = "This is where you dream, idealise and sometimes need to see more clearly:",
        [Body.Pluto] = "This is where life transforms you deeply and where you find your power:",
        [Body.NorthNode] = "This is the area your growth points to:",
    };
    /// <summary>
    /// Twelve lowercase noun lists. Index 0 is the first house and index 11 the twelfth, so index
    /// 9, the tenth house, is career and reputation.
    /// </summary>
    public string[] HouseArea = new[]
    {
        "yourself, your body, your appearance and new beginnings",
        "money, possessions, your talents and your sense of self-worth",
        "communication, learning, siblings, neighbours and short trips",
        "home, family, your roots and your private life",
        "creativity, romance, fun, children and self-expression",
        "daily work, routines, health and being of service",
        "partnerships, marriage, close relationships and contracts",
        "intimacy, shared resources, other people's money and rebirth",
        "travel, higher learning, beliefs and the big picture",
        "career, ambition, reputation and your public role",
        "friends, groups, social causes and your hopes for the future",
        "solitude, rest, the subconscious, healing and spirituality",
    };
    /// <summary>
    /// Twelve short house titles in the same order as HouseArea and MoonTodayInHouse. Index 6, the
    /// seventh house, is "Partnerships".
    /// </summary>
    public string[] HouseName = new[]
    {
        "Self", "Money and values", "Communication", "Home and family",
        "Creativity and romance", "Work and health", "Partnerships",
        "Intimacy and transformation", "Travel and beliefs", "Career", "Friends and hopes",
        "Rest and the inner world",
    };
    /// <summary>
    /// Same five keys as AspectNames. Each entry begins with a plural verb and ends with a period,
    /// to finish AspectText after its {4} slot.
    /// </summary>
    public Dictionary<AspectType, string> AspectMeaning = new()
    {
        [AspectType.Conjunction] = "are fused together: they act as one strong force in your life.",
        [AspectType.Sextile] = "support each other: an opportunity that grows when you use it.",
        [AspectType.Square] = "pull against each other: a tension that pushes you to act and grow.",
        [AspectType.Trine] = "flow together easily: a natural talent that comes without effort.",
        [AspectType.Opposition] = "face each other: you learn to balance two sides of yourself, often through other people.",
    };
    /// <summary>
    /// Four sentences in ElementNames order. Each one names its element outright, so the order must
    /// stay Fire, Earth, Air, Water.
    /// </summary>
    public string[] ElementDominant = new[]
    {
        "Fire is your strongest element: you are enthusiastic, spontaneous and driven by inspiration.",
        "Earth is your strongest element: you are practical, patient and good at making things real.",
        "Air is your strongest element: you live through ideas, words and connections with people.",
        "Water is your strongest element: you are guided by feelings, intuition and empathy.",
    };
    /// <summary>
    /// Four sentences in ElementNames order about an element in short supply. Index 3 speaks of
    /// feelings, matching Water.
    /// </summary>
    public string[] ElementLacking = new[]
    {
        "You may need to work at self-confidence and at starting things. Movement and play help.",
        "Routines, money and the body may need conscious attention. Small practical steps help.",
        "Stepping back to think and talk things over may not come naturally. Writing things down helps.",
        "You may keep feelings at a distance. Making time to feel, and to listen to your intuition, helps.",
    };
    /// <summary>
    /// Three entries in the order cardinal, fixed, mutable, which is the cycle the signs repeat
    /// from Aries. A sign index modulo 3 therefore lands here: Leo 4 % 3 = 1 gives fixed, and
    /// Capricorn 9 % 3 = 0 gives cardinal.
    /// </summary>
    public string[] ModalityDominant = new[]
    {
        "Mostly cardinal: you are an initiator who likes to start things and take the lead.",
        "Mostly fixed: you are steady and determined, and you see things through.",
        "Mostly mutable: you are flexible and adaptable, at your best when life keeps changing.",
    };
    /// <summary>
    /// Twelve sentences in SignNames order, each naming its own sign, so the order can be checked
    /// by reading them. Index 11 is Pisces.
    /// </summary>
    public string[] MoonTodayInSign = new[]
    {
        "The Moon in Aries brings energy and impatience: a good day to start something and to act rather than wait.",
        "The Moon in Taurus slows the pace: a good day for comfort, money matters, gardening and enjoying the senses.",
        "The Moon in Gemini brings chatter and curiosity: good for messages, errands, learning and meeting people.",
        "The Moon in Cancer turns attention to home and feelings: good for family, cooking and looking after yourself.",
        "The Moon in Leo asks for fun and self-expression: good for creativity, romance and being seen.",
        "The Moon in Virgo favours order: good for work, health routines, cleaning up and getting details right.",
        "The Moon in Libra favours harmony: good for partnerships, negotiations, beauty and social plans.",
        "The Moon in Scorpio deepens emotions: good for focused work, research and honest conversations.",
        "The Moon in Sagittarius lifts the mood: good for travel, study, big plans and a little adventure.",
        "The Moon in Capricorn brings focus: good for ambition, planning and taking care of responsibilities.",
        "The Moon in Aquarius favours friends and ideas: good for groups, new technology and thinking differently.",
        "The Moon in Pisces softens everything: good for rest, art, music, intuition and kindness.",
    };
    /// <summary>
    /// Twelve one-line day themes in house order, index 0 for the first house. Index 11 asks for
    /// rest, matching HouseArea's solitude and rest.
    /// </summary>
    public string[] MoonTodayInHouse = new[]
    {
        "Today the spotlight is on you: your mood, your health and how you come across.",
        "Today money, purchases and your sense of what you're worth are on your mind.",
        "Today is busy with messages, calls, short trips and conversations.",
        "Today home and family pull at you; time in your own space restores you.",
        "Today asks for pleasure, creativity, play and romance.",
        "Today is about getting work done, organising and looking after your body.",
        "Today partners and close relationships are in focus; cooperation pays off.",
        "Today brings deeper feelings, intimacy and matters of shared money.",
        "Today you want to broaden your horizons: learn, plan a trip or think big.",
        "Today your career and public image are in focus; your efforts get noticed.",
        "Today friends, groups and plans for the future are favoured.",
        "Today you need rest and quiet; slow down, reflect and recharge.",
    };
    /// <summary>
    /// Ten keys, Sun through Pluto. NorthNode, Ascendant and Midheaven are absent, so indexing with
    /// them throws. English values are verb phrases ending in a preposition. Hebrew values are noun
    /// phrases, matching its TransitText, which has no verb slot.
    /// </summary>
    public Dictionary<Body, string> TransitTone = new()
    {
        [Body.Sun] = "brings attention, vitality and clarity to", [Body.Moon] = "brings a passing mood and sensitivity to",
        [Body.Mercury] = "brings news, conversations and decisions about", [Body.Venus] = "brings sweetness, pleasure and good will to",
        [Body.Mars] = "brings energy, drive and a little friction to", [Body.Jupiter] = "brings opportunity, luck and generosity to",
        [Body.Saturn] = "brings seriousness, limits and lasting results to",
        [Body.Uranus] = "brings surprises, freedom and change to",
        [Body.Neptune] = "brings inspiration, and some confusion, to", [Body.Pluto] = "brings intensity and deep change to",
    };
    /// <summary>
    /// Same five keys as AspectNames. Each English value is one or two complete sentences ending in
    /// a period.
    /// </summary>
    public Dictionary<AspectType, string> TransitAdvice = new()
    {
        [AspectType.Conjunction] = "It's a strong, focused influence: use it consciously.",
        [AspectType.Sextile] = "An easy opening: say yes to the small opportunity that appears.",
        [AspectType.Square] = "Some tension: don't force things, and turn the pressure into effort.",
        [AspectType.Trine] = "Things flow: a good moment to move ahead.",
        [AspectType.Opposition] = "Others may see it differently: look for the middle ground.",
    };

    /// <summary>
    /// Uses only the field initializers. It is one shared instance with public writable fields, so
    /// a change made through it is seen by every reader of English.
    /// </summary>
    public static readonly Texts English = new();
    /// <summary>
    /// The field initializers run first and build the English arrays and dictionaries. The object
    /// initializer then assigns Hebrew replacements, so the English values built for this instance
    /// are discarded. Array lengths, dictionary keys and slot numbers here have to match the
    /// English ones.
    /// </summary>
    public static readonly Texts Hebrew = new()
    {
        Capitalize = false,
        SignNames = new[]
        {
            "טלה", "שור", "תאומים", "סרטן", "אריה", "בתולה",
            "מאזניים", "עקרב", "קשת", "גדי", "דלי", "דגים",
        },
        BodyNames = new()
        {
            [Body.Sun] = "שמש", [Body.Moon] = "ירח", [Body.Mercury] = "מרקורי",
            [Body.Venus] = "ונוס", [Body.Mars] = "מאדים", [Body.Jupiter] = "צדק",
            [Body.Saturn] = "שבתאי", [Body.Uranus] = "אורנוס", [Body.Neptune] = "נפטון",
            [Body.Pluto] = "פלוטו", [Body.NorthNode] = "ראש הדרקון",
            [Body.Ascendant] = "אופק", [Body.Midheaven] = "אמצע השמיים",
        },
        AspectNames = new()
        {
            [AspectType.Conjunction] = "צמידות", [AspectType.Sextile] = "שישית",
            [AspectType.Square] = "ריבוע", [AspectType.Trine] = "משולש",
            [AspectType.Opposition] = "ניגוד",
        },
        ElementNames = new[] { "אש", "אדמה", "אוויר", "מים" },
        PhaseNames = new[]
        {
            "מולד", "סהר עולה", "רבע ראשון", "ירח עולה", "ירח מלא",
            "ירח יורד", "רבע אחרון", "סהר יורד",
        },
        AreaNames = new[] { "כללי", "אהבה", "קריירה", "בריאות" },
        Disclaimer = "אסטרולוגיה היא לשם מחשבה והנאה, ואינה ייעוץ רפואי, משפטי או פיננסי.",
        BigThreeTitle = "שלושת הגדולים",
        MindTitle = "חשיבה, אהבה ודחף",
        GrowthTitle = "צמיחה ושיעורים",
        HousesTitle = "הכוכבים בבתים שלך",
        AspectsTitle = "ההיבטים החזקים שלך",
        BalanceTitle = "האיזון שלך",
        PlanetInSign = "{0} ב{1}",
        Retrograde = " בזמן הלידה הכוכב היה בנסיגה: האנרגיה שלו פונה פנימה, ויש נטייה לחשוב לפני שפועלים.",
        RisingHeading = "אופק ב{0}",
        NoRisingHeading = "מזל אופק",
        NoRisingText = "כדי לראות את מזל האופק ואת הבתים צריך שעת לידה: הם משתנים כל כמה דקות.",
        StyleOf = "{0} מקבלים את הסגנון של {1}: {2}.",
        GenerationHeading = "הדור שלך",
        GenerationText = "אורנוס ב{0}, נפטון ב{1} ופלוטו ב{2} הם כוכבים איטיים שמשותפים לכל מי שנולד באותן שנים. המיקום שלהם בבתים מראה איך התקופה הזאת נוגעת בך באופן אישי.",
        PlanetInHouse = "{0} בבית {1}",
        AspectHeading = "{0} ב{1} ל{2}",
        AspectText = "ה{0} שלך ({1}) וה{2} שלך ({3}) {4}",
        ElementsHeading = "יסודות",
        LittleHeading = "מעט {0}",
        ModalitiesHeading = "איכויות",
        MoonTodayHeading = "הירח ב{0} · {1}",
        FocusHeading = "המוקד של היום",
        QuietHeading = "יום שקט",
        QuietText = new[]
        {
            "",
            "אין היום השפעות חזקות על האהבה: יום טוב פשוט ליהנות מהאנשים הקרובים.",
            "אין היום השפעות חזקות על העבודה: מאמץ קבוע ומשימות שגרתיות מתקדמים יפה.",
            "אין היום השפעות חזקות על האנרגיה: כדאי לשמור על הרגלים טובים, שינה ותנועה.",
        },
        TransitHeading = "{0} ב{1} ל{2} שלך",
        TransitText = "{1}, בתחום {2}.",
        BuildsHours = " ההשפעה מתחזקת בשעות הקרובות.",
        BuildsDays = " ההשפעה מתחזקת בימים הקרובים.",
        SlowNote = " השפעה איטית: היא צובעת את השבועות האלה, לא רק את היום.",
        MoonEntersHeading = "הירח עובר ל{0} בשעה {1}",
        SignStyle = new[]
        {
            "נועז, מהיר וחלוצי", "סבלני, מעשי ויציב", "סקרן, רב־גוני ודברן",
            "אכפתי, מגונן ורגשי", "נדיב, גאה ויצירתי", "קפדן, עוזר ומדויק",
            "הוגן, חברותי ודיפלומטי", "עז, עמוק ונחוש", "הרפתקני, כן ומלא תקווה",
            "שאפתן, ממושמע ומציאותי", "עצמאי, ממציא והומני", "דמיוני, עדין ואינטואיטיבי",
        },
        SunInSign = new[]
        {
            "טבע של יוזמה. החיות שלך מתעוררת כשיש משהו חדש להתחיל, אתגר לפגוש או צעד ראשון שאחרים לא מעזים לעשות. האומץ והישירות הם המתנות שלך, והסבלנות היא השיעור. ההובלה הטובה ביותר היא בדוגמה אישית, והתחושה הכי טבעית היא לפעול מיוזמה אישית.",
            "טבע של בונה. מה שאמיתי, יציב ויפה חשוב לך, והקצב שלך קבוע ושקול. ברגע שיש התחייבות, הנאמנות שלך חזקה וקשה לערער אותה. נוחות, אוכל טוב, טבע וכסף שהורווח ביושר הם חלק מהעולם שלך. השיעור הוא להישאר פתוחים לשינוי במקום להיאחז יותר מדי זמן.",
            "טבע של מחבר. המחשבה שלך מהירה, סקרנית ושובבה, והלמידה עוברת דרך שיחות, קריאה וניסיון של הרבה דברים. יש לך יכולת לראות כל צד של שאלה ולחבר בין אנשים ורעיונות. גיוון שומר עליך רעננות. השיעור הוא לסיים את מה שמתחילים, ולהעמיק ולא רק להתרחב.",
            "טבע של מגן. הבית, המשפחה והאנשים האהובים נמצאים במרכז החיים שלך, והדאגה שלך להם עמוקה ואינטואיטיבית. הזיכרון שלך חזק, ומצבי רוח מורגשים אצלך עוד לפני שנאמרת מילה. מתחת לשריון יש לב רך. השיעור הוא לדאוג לעצמך כמו שדואגים לאחרים.",
            "טבע של יוצר. יש בך חום, נוכחות ולב גדול, והזוהר שלך מופיע כשיש מקום לבטא את עצמך ולקבל על כך הערכה. הנדיבות והנאמנות שלך בולטות, ואיתך מגיעים אור ומשחק לכל חדר. השיעור הוא לבטוח בערך העצמי שלך גם בלי מחיאות כפיים.",
            "טבע של בעל מלאכה. פרטים שאחרים מפספסים לא נעלמים ממך, ויש בך אהבה לשפר דברים, בשבילך ובשביל אחרים. החשיבה שלך חדה ואנליטית, ואת הצד המעשי, הצנוע והעוזר רואים מיד. השיעור הוא עדינות כלפי עצמך, ולתת ל'טוב' להיות טוב מספיק.",
            "טבע של משכין שלום. הרמוניה, הגינות ויופי מושכים אותך, והמיטב שלך יוצא בשותפות, כשאפשר לשקול את שני הצדדים ולמצוא איזון. יש לך קסם וטעם טבעיים. השיעור הוא לקבל החלטות מתוך המרכז שלך, ולא לפי מה שירצה את כולם.",
            "טבע של משנה. הרגשות שלך עזים, המבט שלך חודר מתחת לפני השטח, ושום דבר לא נעשה אצלך בחצי כוח. אמון ונאמנות הם הכול בשבילך, ויש בך כוח יוצא דופן להחלים ולקום אחרי נפילה. השיעור הוא לשחרר שליטה ולשתף את העומק שלך עם מי שראוי לאמון.",
            "טבע של חוקר. חופש, משמעות ואופק להתקדם אליו הם צורך אמיתי, בין אם דרך טיולים, לימוד, אמונה או רעיונות גדולים. האופטימיות והכנות שלך מדבקות, והלמידה הטובה ביותר היא מתוך ניסיון. השיעור הוא להוריד את החזון לקרקע ולעמוד בהבטחות.",
            "טבע של משיג. המחשבה שלך לטווח ארוך, האחריות נלקחת אצלך ברצינות, וההצלחה נבנית צעד אחר צעד. מאחורי האיפוק יש הומור יבש ונאמנות עמוקה, ומה שלך רק משתבח עם השנים. השיעור הוא לפנות מקום לשמחה ולמנוחה לאורך הדרך, לא רק בפסגה.",
            "טבע מקורי. החשיבה שלך עצמאית, העתיד ובני האדם בכלל חשובים לך, ולהיות שונה לא מפחיד אותך. חברים ומטרות משותפות חשובים לך, וגם העצמאות. השיעור הוא להישאר חמים וקרובים לאנשים גם בזמן שהולכים בדרך משלך.",
            "טבע של חולם. יש בך רגישות, דמיון וחמלה, ומה שאחרים מרגישים מורגש גם אצלך. אמנות, מוזיקה, רוחניות ועזרה לאחרים מזינות את הנשמה שלך, ויש לך יכולת לזרום סביב מכשולים כמו מים. השיעור הוא לשמור על האנרגיה שלך, להציב גבולות עדינים ולהפוך חלומות למשהו ממשי.",
        },
        MoonInSign = new[]
        {
            "רגשית התגובות שלך מהירות וכנות. רגשות מתלקחים וחולפים, ועדיף לפעול לפיהם מאשר לשבת איתם. תנועה וקצת עצמאות מרגיעות אותך.",
            "רגשית יש צורך ביציבות, נוחות ושקט. שגרה מוכרת, אוכל טוב, מגע ובית רגוע מחזירים אותך לעצמך. לא קל להוציא אותך משלווה, ובאהבה יש בך נאמנות.",
            "רגשית העיבוד עובר דרך דיבור ומחשבה. שיחה טובה, ספר או שינוי נוף משפרים את מצב הרוח. גירוי מחשבתי הוא מה שנותן לך שקט.",
            "רגשית יש בך עומק, אכפתיות ורצון להגן. הבית והמשפחה הם הנמל הבטוח שלך, וחשוב לך להרגיש שצריכים אותך. מצבי הרוח שלך עולים ויורדים כמו גאות ושפל, וכדאי לתת להם מקום.",
            "רגשית יש צורך בחום, בתשומת לב ובהזדמנות לזרוח. ההרגשה הטובה מגיעה כשיש הערכה, וכשיש מקום להיות נדיבים ושובבים עם האנשים האהובים.",
            "רגשית הרוגע מגיע כשהדברים מסודרים. להיות לעזר, לפתור בעיה או לעשות סדר מרגיע אותך. כדאי להיזהר שהדאגה לא תהפוך לביקורת עצמית.",
            "רגשית יש צורך בהרמוניה ובחברה. עימותים מערערים אותך, ויופי, טוב לב ובן או בת זוג אוהבים מחזירים אותך לאיזון.",
            "רגשית כל דבר מורגש אצלך בעוצמה, גם כשמבחוץ רואים מעט. נדרש אמון עמוק כדי להיפתח, ויש צורך בזמן לבד כדי לעבד.",
            "רגשית יש צורך בחופש, בהומור ובמשהו לצפות לו. טיולים, למידה ומרחבים פתוחים מרימים אותך, ותחושת מלכודת מורידה.",
            "רגשית יש בך איפוק ועצמאות. תחושת הביטחון מגיעה משליטה ומהתקדמות. כדאי לאפשר לעצמך גם להישען על אחרים לפעמים.",
            "רגשית יש צורך במרחב ובחברות. עדיף לך להבין את הרגשות לפני ששותפים אותם, וההרגשה הכי טובה היא בין אנשים שחושבים כמוך.",
            "רגשית יש בך רוך וקליטה גבוהה. מוזיקה, אמנות, טבע וזמן שקט עוזרים לשטוף את מצבי הרוח שנספגים מאחרים.",
        },
        RisingSign = new[]
        {
            "הרושם הראשון שלך: ישיר, אנרגטי ומוכן לפעולה. את החיים פוגשים אצלך חזיתית.",
            "הרושם הראשון שלך: רגוע, מקורקע ונעים להיות לידו. משרה יציבות וביטחון.",
            "הרושם הראשון שלך: תוסס, פטפטן וסקרן. נראה צעיר ברוחו.",
            "הרושם הראשון שלך: עדין, אכפתי וקצת מסויג עד שמכירים.",
            "הרושם הראשון שלך: חם, בטוח בעצמו ובולט. יש לך נוכחות טבעית.",
            "הרושם הראשון שלך: צנוע, מסודר ומוכשר. מישהו שעושה דברים נכון.",
            "הרושם הראשון שלך: מקסים, מנומס וקל להסתדר איתו, עם חוש סגנון.",
            "הרושם הראשון שלך: עז, פרטי ומגנטי. מרגישים שיש עוד הרבה מתחת לפני השטח.",
            "הרושם הראשון שלך: פתוח, ידידותי והרפתקני. האופטימיות מגיעה איתך.",
            "הרושם הראשון שלך: רציני, אמין ומאופק. הכבוד מגיע אליך מהר.",
            "הרושם הראשון שלך: ידידותי אבל קצת יוצא דופן ועצמאי. בולט בלי להתאמץ.",
            "הרושם הראשון שלך: רך, חולמני ואמפתי. נראה שיש לך הבנה גם בלי מילים.",
        },
        MercuryInSign = new[]
        {
            "המחשבה שלך מהירה והדיבור ישיר. החלטות מהירות מתאימות לך, ויכוחים ארוכים פחות.",
            "המחשבה שלך יסודית ומעשית. אחרי שמגיעים אצלך להחלטה, היא נשארת.",
            "המחשבה שלך מהירה, גמישה ושנונה. מידע, שיחות ולמידה של דברים חדשים הם התחום שלך.",
            "המחשבה שלך עוברת דרך הרגש, והזיכרון שלך רגשי. הבנה של אנשים מגיעה אצלך באופן אינטואיטיבי.",
            "הדיבור שלך בטוח וחם, ויש בך כישרון טבעי לספר סיפורים וללמד.",
            "המחשבה שלך מדויקת ואנליטית. פרטים, שיטות והסברים ברורים הם החוזקה שלך.",
            "המחשבה שלך מחפשת איזון והגינות, והדיבור שלך דיפלומטי ומשכנע.",
            "המחשבה שלך חוקרת וחודרת. יש לך נטייה לחפש מניעים נסתרים ולהגיע לשורש הדברים.",
            "המחשבה שלך רואה תמונה גדולה ורעיונות, והדיבור שלך גלוי. פילוסופיה, טיולים ולמידה מושכים אותך.",
            "המחשבה שלך מסודרת ואסטרטגית. יש בך ריאליזם, ארגון ויכולת תכנון טובה.",
            "המחשבה שלך מקורית וממציאה, מקדימה את זמנה, ונהנית מרעיונות יוצאי דופן.",
            "המחשבה שלך עוברת בתמונות ובתחושות. הדמיון שלך עשיר והאינטואיציה חזקה.",
        },
        VenusInSign = new[]
        {
            "באהבה יש בך תשוקה וספונטניות. המרדף מהנה, והרגשות שלך גלויים.",
            "באהבה יש בך נאמנות, חושניות ויציבות. החיבה שלך מתבטאת בדאגה, במגע ובנוחות.",
            "באהבה יש צורך בחבר או חברה לשיחה. שנינות, גיוון ושיחות שומרים על הלב שלך מעורב.",
            "באהבה יש בך רוך ורצון לטפח. חשוב לך לבנות בית ולהרגיש ביטחון רגשי.",
            "באהבה יש בך חום, נדיבות ורומנטיקה. חגיגות חשובות לך, וגם להיות נערץ בחזרה.",
            "באהבה הדאגה שלך מתבטאת בעזרה מעשית ובתשומת לב לפרטים. יש בך מסירות וכנות.",
            "באהבה יש בך רומנטיקה וחן. שותפות, יופי והרמוניה חשובים לך מאוד.",
            "באהבה הכול או כלום. יש צורך בעומק, בכנות ובנאמנות מלאה.",
            "באהבה יש צורך בחופש ובהרפתקה. המשיכה שלך היא לאנשים שמצחיקים אותך ועוזרים לך לצמוח.",
            "באהבה יש בך רצינות ומחויבות. לוקח לך זמן, ומה שנבנה נשאר.",
            "באהבה חברות ועצמאות חשובות לך, והמשיכה שלך היא לאנשים קצת שונים.",
            "באהבה יש בך חמלה וחולמנות. האהבה שלך ללא תנאים ויכולה להיות מאוד רומנטית.",
        },
        MarsInSign = new[]
        {
            "הפעולה שלך מהירה ונועזת. יש בך אנרגיה חזקה, רוח תחרותית ופתיל קצר שמתקרר מהר.",
            "הפעולה שלך איטית אבל בטוחה. הסיבולת שלך מצוינת, וברגע שמתחילים, לא מוותרים.",
            "הפעולה שלך עוברת דרך מילים ורעיונות, והרבה דברים קורים במקביל. גיוון שומר על האנרגיה.",
            "הפעולה שלך מגיעה מהרגש, והמאבק הכי חזק שלך הוא על האנשים האהובים.",
            "הפעולה שלך בטוחה ומלאת סגנון. כל הלב נכנס למה שעושים.",
            "הפעולה שלך זהירה ויעילה. יש בך חריצות ורצון לעשות דברים כמו שצריך.",
            "הפעולה הכי טובה שלך היא יחד עם אחרים. עדיף לך לשכנע מאשר להתעמת.",
            "הפעולה שלך ממוקדת ונחושה. כוח הרצון שלך עצום כשמשהו באמת חשוב לך.",
            "הפעולה שלך מלאת התלהבות והרפתקה. יש צורך במטרה או ביעד לרוץ אליו.",
            "הפעולה שלך ממושמעת ושאפתנית. יש בך סבלנות, אסטרטגיה וכושר למאמצים ארוכים.",
            "הפעולה שלך מקורית, ולעיתים קרובות למען מטרה או קבוצה. לא נוח לך כשאומרים לך מה לעשות.",
            "הפעולה שלך נשענת על אינטואיציה והשראה. המיטב יוצא כשיש לעבודה משמעות.",
        },
        Theme = new()
        {
            [Body.Sun] = "הזהות ומטרת החיים שלך", [Body.Moon] = "הצרכים הרגשיים שלך",
            [Body.Mercury] = "החשיבה והתקשורת שלך", [Body.Venus] = "האהבה, ההנאה ומה שחשוב לך",
            [Body.Mars] = "הדחף והאומץ שלך", [Body.Jupiter] = "המזל, הצמיחה והאופטימיות",
            [Body.Saturn] = "המשמעת ושיעורי החיים", [Body.Uranus] = "השינוי והמקוריות",
            [Body.Neptune] = "החלומות, האינטואיציה והאידיאלים",
            [Body.Pluto] = "השינוי העמוק והעוצמה", [Body.NorthNode] = "דרך הצמיחה שלך",
            [Body.Ascendant] = "הדרך שבה העולם פוגש אותך",
            [Body.Midheaven] = "הקריירה והמוניטין שלך",
        },
        ThemeShort = new()
        {
            [Body.Sun] = "זהות ומטרת חיים", [Body.Moon] = "צרכים רגשיים",
            [Body.Mercury] = "חשיבה ותקשורת", [Body.Venus] = "אהבה והנאה",
            [Body.Mars] = "דחף ואומץ", [Body.Jupiter] = "מזל וצמיחה",
            [Body.Saturn] = "משמעת ושיעורים", [Body.Uranus] = "שינוי ומקוריות",
            [Body.Neptune] = "חלומות ואינטואיציה", [Body.Pluto] = "שינוי עמוק ועוצמה",
            [Body.NorthNode] = "דרך הצמיחה",
            [Body.Ascendant] = "הדרך שבה העולם פוגש אותך",
            [Body.Midheaven] = "קריירה ומוניטין",
        },
        InHouse = new()
        {
            [Body.Sun] = "כאן הרצון הגדול ביותר שלך לזרוח, וכאן נמצאת המטרה:",
            [Body.Moon] = "כאן הצורך שלך בביטחון, וכאן מצבי הרוח מורגשים:",
            [Body.Mercury] = "לכאן המחשבות והשיחות שלך חוזרות שוב ושוב:",
            [Body.Venus] = "כאן ההנאה, המשיכה לדברים טובים והאהבה באות בקלות:",
            [Body.Mars] = "לכאן הולכת האנרגיה שלך, וכאן נלחמים על מה שרוצים:",
            [Body.Jupiter] = "כאן המזל מוצא אותך, וכאן החיים נוטים לצמוח ולהתרחב:",
            [Body.Saturn] = "כאן העבודה הכי קשה, ועם הזמן גם המומחיות האמיתית:",
            [Body.Uranus] = "כאן הצורך בחופש, וכאן שינויים פתאומיים מפתיעים:",
            [Body.Neptune] = "כאן החלומות והאידיאלים, וכאן לפעמים צריך לראות בבהירות רבה יותר:",
            [Body.Pluto] = "כאן החיים משנים אותך לעומק, וכאן נמצאת העוצמה שלך:",
            [Body.NorthNode] = "זה התחום שאליו הצמיחה שלך מכוונת:",
        },
        HouseArea = new[]
        {
            "עצמך, הגוף, המראה והתחלות חדשות",
            "כסף, רכוש, כישרונות ותחושת ערך עצמי",
            "תקשורת, למידה, אחים, שכנים ונסיעות קצרות",
            "בית, משפחה, שורשים וחיים פרטיים",
            "יצירה, רומנטיקה, כיף, ילדים וביטוי עצמי",
            "עבודה יומיומית, שגרה, בריאות ונתינת שירות",
            "שותפויות, נישואים, קשרים קרובים וחוזים",
            "אינטימיות, משאבים משותפים, כסף של אחרים והתחדשות",
            "טיולים, השכלה גבוהה, אמונות והתמונה הגדולה",
            "קריירה, שאיפות, מוניטין ותפקיד ציבורי",
            "חברים, קבוצות, מטרות חברתיות ותקוות לעתיד",
            "בדידות, מנוחה, תת־מודע, ריפוי ורוחניות",
        },
        HouseName = new[]
        {
            "עצמי", "כסף וערכים", "תקשורת", "בית ומשפחה",
            "יצירה ורומנטיקה", "עבודה ובריאות", "שותפויות",
            "אינטימיות והתחדשות", "טיולים ואמונות", "קריירה", "חברים ותקוות",
            "מנוחה ועולם פנימי",
        },
        AspectMeaning = new()
        {
            [AspectType.Conjunction] = "מחוברים זה לזה: הם פועלים בחייך ככוח אחד וחזק.",
            [AspectType.Sextile] = "תומכים זה בזה: הזדמנות שגדלה כשמשתמשים בה.",
            [AspectType.Square] = "מושכים לכיוונים שונים: מתח שדוחף לפעולה ולצמיחה.",
            [AspectType.Trine] = "זורמים יחד בקלות: כישרון טבעי שמגיע בלי מאמץ.",
            [AspectType.Opposition] = "עומדים זה מול זה: לימוד של איזון בין שני צדדים, לעיתים קרובות דרך אנשים אחרים.",
        },
        ElementDominant = new[]
        {
            "האש היא היסוד החזק שלך: התלהבות, ספונטניות ודחף שמגיע מהשראה.",
            "האדמה היא היסוד החזק שלך: מעשיות, סבלנות ויכולת להפוך דברים למציאות.",
            "האוויר הוא היסוד החזק שלך: רעיונות, מילים וחיבורים עם אנשים.",
            "המים הם היסוד החזק שלך: רגש, אינטואיציה ואמפתיה מובילים אותך.",
        },
        ElementLacking = new[]
        {
            "ייתכן שביטחון עצמי והתחלת דברים דורשים עבודה. תנועה ומשחק עוזרים.",
            "ייתכן ששגרה, כסף והגוף דורשים תשומת לב מודעת. צעדים מעשיים קטנים עוזרים.",
            "ייתכן שלקחת צעד אחורה, לחשוב ולדבר על דברים לא בא באופן טבעי. כתיבה עוזרת.",
            "ייתכן שהרגשות נשמרים במרחק. זמן להרגיש ולהקשיב לאינטואיציה עוזר.",
        },
        ModalityDominant = new[]
        {
            "בעיקר קרדינלי: יוזמה, התחלות ולקיחת הובלה.",
            "בעיקר קבוע: יציבות, נחישות והבאת דברים עד הסוף.",
            "בעיקר משתנה: גמישות והסתגלות, במיטבך כשהחיים משתנים.",
        },
        MoonTodayInSign = new[]
        {
            "הירח בטלה מביא אנרגיה וחוסר סבלנות: יום טוב להתחיל משהו ולפעול במקום לחכות.",
            "הירח בשור מאט את הקצב: יום טוב לנוחות, לענייני כסף, לגינה ולהנאה של החושים.",
            "הירח בתאומים מביא דיבור וסקרנות: טוב להודעות, לסידורים, ללמידה ולפגישות.",
            "הירח בסרטן מפנה את תשומת הלב לבית ולרגשות: טוב למשפחה, לבישול ולדאגה לעצמך.",
            "הירח באריה מבקש כיף וביטוי עצמי: טוב ליצירה, לרומנטיקה ולהיראות.",
            "הירח בבתולה אוהב סדר: טוב לעבודה, להרגלי בריאות, לסידור ולדיוק בפרטים.",
            "הירח במאזניים מחפש הרמוניה: טוב לשותפויות, למשא ומתן, ליופי ולתוכניות חברתיות.",
            "הירח בעקרב מעמיק את הרגשות: טוב לעבודה ממוקדת, למחקר ולשיחות כנות.",
            "הירח בקשת מרים את מצב הרוח: טוב לטיולים, ללימוד, לתוכניות גדולות ולקצת הרפתקה.",
            "הירח בגדי מביא מיקוד: טוב לשאיפות, לתכנון ולטיפול באחריויות.",
            "הירח בדלי מעדיף חברים ורעיונות: טוב לקבוצות, לטכנולוגיה ולחשיבה אחרת.",
            "הירח בדגים מרכך הכול: טוב למנוחה, לאמנות, למוזיקה, לאינטואיציה ולטוב לב.",
        },
        MoonTodayInHouse = new[]
        {
            "היום הזרקור עליך: מצב הרוח, הבריאות והרושם שלך.",
            "היום כסף, קניות ותחושת הערך שלך תופסים מקום במחשבות.",
            "היום עמוס בהודעות, שיחות, נסיעות קצרות ודיבורים.",
            "היום הבית והמשפחה מושכים אותך, וזמן במרחב שלך ממלא כוח.",
            "היום מבקש הנאה, יצירה, משחק ורומנטיקה.",
            "היום הוא לעשות דברים: לסדר, לארגן ולדאוג לגוף.",
            "היום בני זוג וקשרים קרובים במרכז, ושיתוף פעולה משתלם.",
            "היום מביא רגשות עמוקים, אינטימיות ועניינים של כסף משותף.",
            "היום יש רצון להרחיב אופקים: ללמוד, לתכנן טיול או לחשוב בגדול.",
            "היום הקריירה והתדמית במרכז, והמאמץ שלך נראה.",
            "היום מתאים לחברים, לקבוצות ולתוכניות לעתיד.",
            "היום יש צורך במנוחה ושקט: להאט, להרהר ולהטעין.",
        },
        TransitTone = new()
        {
            [Body.Sun] = "תשומת לב, חיוניות ובהירות", [Body.Moon] = "מצב רוח חולף ורגישות",
            [Body.Mercury] = "חדשות, שיחות והחלטות", [Body.Venus] = "מתיקות, הנאה ורצון טוב",
            [Body.Mars] = "אנרגיה, דחף וקצת חיכוך", [Body.Jupiter] = "הזדמנויות, מזל ונדיבות",
            [Body.Saturn] = "רצינות, גבולות ותוצאות לטווח ארוך",
            [Body.Uranus] = "הפתעות, חופש ושינוי",
            [Body.Neptune] = "השראה, וגם קצת בלבול", [Body.Pluto] = "עוצמה ושינוי עמוק",
        },
        TransitAdvice = new()
        {
            [AspectType.Conjunction] = "השפעה חזקה וממוקדת: כדאי להשתמש בה במודעות.",
            [AspectType.Sextile] = "פתח קל: כדאי להגיד כן להזדמנות הקטנה שמופיעה.",
            [AspectType.Square] = "קצת מתח: לא לכפות דברים, ולהפוך את הלחץ למאמץ.",
            [AspectType.Trine] = "הדברים זורמים: רגע טוב להתקדם.",
            [AspectType.Opposition] = "אחרים עשויים לראות את זה אחרת: כדאי לחפש את דרך האמצע.",
        },
    };

    /// <summary>Returns the texts for a language code. Defaults to English.</summary>
    public static Texts For(string language) =>
        string.Equals(language, "he", StringComparison.OrdinalIgnoreCase) ? Hebrew : English;
}
