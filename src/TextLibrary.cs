/*
 * Builds the game's text store when the component starts. It reads every file in
 * Config/Translation/ into a Translation, applies the language saved in PlayerPrefs, and fills the
 * message lists with fixed English lines. It then calls LoadNames to load the name and biography
 * lists from the assigned TextAssets. The GenerateRandom methods draw from those name lists, so
 * they work only after Start has run. currentlang returns the Translation whose name equals
 * LANGUAGE; TemplateSkills is a separate serializable record of four fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Marked [Serializable] so Unity can store its fields and show them in the inspector when it is
/// used as a serialized field; the strings start empty rather than null.
/// </summary>
[Serializable]
public class TemplateSkills
{
    public string Name = string.Empty;
    public bool limit;
    public string Info = string.Empty;
    public string tech = string.Empty;
}

/// <summary>
/// Needs a scene object whose inspector assigns all nine TextAsset fields, because LoadNames reads
/// each of them without a null check and throws on the first one left unassigned.
/// </summary>
public class TextLibrary : MonoBehaviour
{
    /// <summary>
    /// LoadNames reads each of these assets once, one entry per line; the three Prefab_PI assets
    /// feed the bio lists and the other six feed the name lists.
    /// </summary>
    public TextAsset Prefab_IslandNames;
    public TextAsset Prefab_FirstNamesFemale;
    public TextAsset Prefab_FirstNames;
    public TextAsset Prefab_SurrNames;
    public TextAsset Prefab_TownsNames;
    public TextAsset Prefab_CrewNames;
    public TextAsset Prefab_PI_past;
    public TextAsset Prefab_PI_attitude;
    public TextAsset Prefab_PI_build;

    /// <summary>
    /// The message lists start empty and are filled only in Start with fixed English lines, so
    /// anything reading them earlier sees zero entries; being internal, Unity neither serializes
    /// them nor shows them in the inspector.
    /// </summary>
    internal List<string> ActionInfos = new List<string>();
    internal List<string> STORY_StartSail = new List<string>();
    internal List<string> STORY_EndSail = new List<string>();
    internal List<string> STORY_SuddenSail = new List<string>();

    internal List<string> StopSailMessages = new List<string>();

    internal List<string> SailMessages = new List<string>();

    internal List<string> HitMessages = new List<string>();

    internal List<string> IdleMessages = new List<string>();

    internal List<string> IdleTribal = new List<string>();
    internal List<string> IdleChineseMessages = new List<string>();
    internal List<string> IdleSpanishMessages = new List<string>();
    internal List<string> IdleVikingMessages = new List<string>();
    internal List<string> IdleImperialMessages = new List<string>();

    internal List<string> CombatMessages = new List<string>();

    internal List<string> EatMessages = new List<string>();

    internal List<string> ReadyMessages = new List<string>();

    internal List<string> FireMessages = new List<string>();

    internal List<string> HungerMessages = new List<string>();

    internal List<string> GrappleMessages = new List<string>();

    internal List<string> CaptureMessages = new List<string>();

    internal List<string> PlunderMessages = new List<string>();

    internal List<string> OrderMessages = new List<string>();

    internal List<string> NegativeMessages = new List<string>();

    internal List<string> AgreeMessages = new List<string>();

    internal List<string> ReprimandMessages = new List<string>();

    /// <summary>
    /// The name lists are filled by LoadNames at the end of Start; the GenerateRandom methods index
    /// straight into them.
    /// </summary>
    internal List<string> FirstName = new List<string>();
    internal List<string> FirstNameFemale = new List<string>();

    internal List<string> SurrName = new List<string>();

    internal List<string> TownName = new List<string>();

    internal List<string> IslandName = new List<string>();

    internal List<string> CrewName = new List<string>();

    internal List<string> friend_hello = new List<string>();

    internal List<string> friend_tavernrum = new List<string>();

    internal List<string> friend_weaponupgrade = new List<string>();

    internal List<string> friend_weaponupgrade_merchant = new List<string>();

    internal List<string> friend_tavernagree = new List<string>();

    internal List<string> friend_neutral = new List<string>();
    internal List<string> friend_negative = new List<string>();

    internal List<string> friend_thief = new List<string>();

    internal List<string> friend_impressed = new List<string>();
    internal List<string> friend_happy = new List<string>();
    internal List<string> friend_bad = new List<string>();

    /// <summary>
    /// Biography lines keep their spaces; bio_past takes only lines longer than five characters,
    /// bio_attitude and bio_build any non-empty line.
    /// </summary>
    internal List<string> bio_past = new List<string>();

    internal List<string> bio_attitude = new List<string>();

    internal List<string> bio_build = new List<string>();

    /// <summary>
    /// Default language name, compared exactly and case-sensitively with each Translation.trans;
    /// Start replaces it with the saved PlayerPrefs value when one exists.
    /// </summary>
    public string LANGUAGE = "English";

    /// <summary>
    /// Holds one entry per file found in Config/Translation/, in the order Directory.GetFiles
    /// returns them, which is not guaranteed to be sorted.
    /// </summary>
    public List<Translation> TranslationsSystem = new List<Translation>();

    /// <summary>
    /// Walks the list and returns the first Translation whose name equals LANGUAGE by ordinal,
    /// case-sensitive comparison, so "english" does not match "English". Returns null when nothing
    /// matches, for example when LANGUAGE is English and no file names itself English. If two files
    /// give the same name, the one earlier in the list wins.
    /// </summary>
    public Translation currentlang()
    {
        for (int i = 0; i < TranslationsSystem.Count; i++)
        {
            if (TranslationsSystem[i].trans == LANGUAGE)
                return TranslationsSystem[i];
        }
        return null;
    }

    /// <summary>
    /// Runs once before the first frame. A scene object named LANGUAGE with a UILabel must exist,
    /// or GameObject.Find returns null and the GetComponent call throws before any message list is
    /// filled. LoadNames runs last, so the name lists stay empty until Start finishes.
    /// </summary>
    private void Start()
    {
        // The relative path resolves against the process working directory, and a missing folder
        // makes GetFiles throw. Every file in the folder is read as a translation, whatever its
        // extension.
        string[] FILES = Directory.GetFiles("Config/Translation/");

        for (int i = 0; i < FILES.Length; i++)
        {
            // An empty file gives a zero-length array, and lines[0] then throws
            // IndexOutOfRangeException.
            string[] lines = System.IO.File.ReadAllLines(FILES[i]);
            Translation trans = new Translation();
            trans.trans = lines[0]; //First line must be translation language name
            for (int l = 1; l < lines.Length; l++)
            {
                // Lines that are empty or start with '-' or a space are never read as entries. A
                // line such as "Start=Begin" maps the key "Start" to "Begin".
                if(lines[l].Length > 0 && lines[l][0] != '-' && lines[l][0] != ' ')
                {
                    // RemoveEmptyEntries drops empty parts, so "=X" yields just ["X"] and is
                    // ignored; with more than one '=', text after the second is lost, e.g. "A=B=C"
                    // maps A to B. A key given again takes the later text.
                    string[] spl = lines[l].Split(new string[] { "=" }, System.StringSplitOptions.RemoveEmptyEntries);
                    // A line with no '=', or one like "A=", also splits into a single part and
                    // adds nothing.
                    if (spl.Length > 1)
                        trans.letter[spl[0]] = spl[1];
                }
            }
            // Added even when no pairs were read, so a file holding only its language name still
            // appears in TranslationsSystem and can be selected.
            TranslationsSystem.Add(trans);
        }

        // A saved name that matches no loaded file leaves currentlang returning null.
        if (PlayerPrefs.HasKey("language"))
            LANGUAGE = PlayerPrefs.GetString("language");
        // Shows the raw language name rather than a translated string.
        GameObject.Find("LANGUAGE").GetComponent<UILabel>().text = LANGUAGE;

        // friend_negative and NegativeMessages share several lines but are separate lists, so
        // editing one leaves the other unchanged.
        friend_negative.Add("HELL no!");
        friend_negative.Add("I'm not in the mood.");
        friend_negative.Add("BUGGER OFF!");
        friend_negative.Add("SOD THAT!");
        friend_negative.Add("Not a chance!");
        friend_negative.Add("Why i am wasting my time!");
        friend_negative.Add("Not going to happen.");
        friend_negative.Add("Piss off!");
        friend_negative.Add("NO! NO! NO!");
        friend_negative.Add("I'd rather take my chances with a shark!");
        friend_negative.Add("You annoy me!");
        friend_negative.Add("This place sucks!");
        friend_negative.Add("Who died and made you my matey?");
        friend_negative.Add("I REALLY don't like you sir.");
        friend_negative.Add("Swabber...");
        friend_negative.Add("Landlubber!");
        friend_negative.Add("Silence!");
        friend_negative.Add("Stop that bullshit!");
        friend_negative.Add("Bla Bla bla!");

        friend_impressed.Add("Impressive!");
        friend_impressed.Add("Not bad!");
        friend_impressed.Add("I like this!");
        friend_impressed.Add("Wow!");
        friend_impressed.Add("Hmmm...");

        // The token [X] in this and the other friend lists is stored as literal text; nothing in
        // this class replaces it.
        friend_happy.Add("I think i like you [X]!");
        friend_happy.Add("We will be good friends [X]!");
        friend_happy.Add("Next rum is on me!");
        friend_happy.Add("Where will our friendship go [X]?");
        friend_happy.Add("This is going to be great!");

        friend_bad.Add("I don't like you [X]!");
        friend_bad.Add("We wont be friends [X]!");
        friend_bad.Add("I dont want to drink with you [X]!");
        friend_bad.Add("Not you again [X]!");
        friend_bad.Add("This is not going to be great!");

        friend_weaponupgrade.Add("Upgrade my [X]!");
        friend_weaponupgrade.Add("[X] needs sharpening!");

        friend_weaponupgrade_merchant.Add("Yes sir!");
        friend_weaponupgrade_merchant.Add("That will be 100 Gold!");
        friend_weaponupgrade_merchant.Add("I will upgrade your weapon!");

        friend_thief.Add("Don't mind me!");
        friend_thief.Add("I am just passing by!");
        friend_thief.Add("Nice jacket!");
        friend_thief.Add("Be carefull this town is full of thieves!");

        friend_neutral.Add("The weather is great!");
        friend_neutral.Add("How long did you sail?");
        friend_neutral.Add("Jack Tar!");
        friend_neutral.Add("Matey or Me hearty?");
        friend_neutral.Add("Savvy...?");
        friend_neutral.Add("This will be great!");
        friend_neutral.Add("Adventure awaits!");
        friend_neutral.Add("Can i talk with you?");
        friend_neutral.Add("My father knew your father!");
        friend_neutral.Add("I need woman!");
        friend_neutral.Add("I could use some extra gold!");
        friend_neutral.Add("Next drink is on me!");
        friend_neutral.Add("First grog was good!");
        friend_neutral.Add("I was getting bored, thanks!");
        friend_neutral.Add("Yarr!");

        friend_hello.Add("Ahoy [X]!");
        friend_hello.Add("Greetings [X]!");
        friend_hello.Add("Hey there [X]!");
        friend_hello.Add("[X] matey!");
        friend_hello.Add("What's up [X]?");
        friend_hello.Add("Isn't that [X]!");
        friend_hello.Add("Howdy [X]!");
        friend_hello.Add("Well hello there [X]!");
        friend_hello.Add("Hi [X]!");

        friend_tavernagree.Add("Hold on...");
        friend_tavernagree.Add("There ya go...");
        friend_tavernagree.Add("Coming up!");

        friend_tavernrum.Add("I need some rum!");
        friend_tavernrum.Add("Give me some grog!");
        friend_tavernrum.Add("Something to drink!");
        friend_tavernrum.Add("GET ME SOME GROG!");
        friend_tavernrum.Add("Serve me some swill ye lanky mug!");
        friend_tavernrum.Add("Rum be me only friend.");

        OrderMessages.Add("Move out!");
        OrderMessages.Add("Go over ther!");
        OrderMessages.Add("Go there!");

        NegativeMessages.Add("HELL no!");
        NegativeMessages.Add("I'm not in the mood.");
        NegativeMessages.Add("BUGGER OFF!");
        NegativeMessages.Add("SOD THAT!");
        NegativeMessages.Add("Not a chance!");
        NegativeMessages.Add("You want me to WHAT?");
        NegativeMessages.Add("Not going to happen.");
        NegativeMessages.Add("Cap'n, piss off!");
        NegativeMessages.Add("NO!");
        NegativeMessages.Add("I'd rather take my chances with a shark!");
        NegativeMessages.Add("Hang me or shoot me, I won't do it!");
        NegativeMessages.Add("Worst, capÂ´n EVER!");
        NegativeMessages.Add("Who died and made you boss?");
        NegativeMessages.Add("I REALLY don't like you sir.");
        NegativeMessages.Add("With all due respect, you can get someone else to do it.");

        AgreeMessages.Add("AYE AYE CAP'N");
        AgreeMessages.Add("Well blow me down, I'm on it sir!");
        AgreeMessages.Add("My pleasure Cap'n!");
        AgreeMessages.Add("Aye!");
        AgreeMessages.Add("Of course sir!");
        AgreeMessages.Add("Happy to oblige");
        AgreeMessages.Add("I'm on it!");
        AgreeMessages.Add("On it!");
        AgreeMessages.Add("I was getting bored, thanks!");
        AgreeMessages.Add("No rest for the wicked!");

        CaptureMessages.Add("We are taking that boat!");
        CaptureMessages.Add("Capture that ship!");
        CaptureMessages.Add("That ship is ours!");

        PlunderMessages.Add("Boom!");
        PlunderMessages.Add("Look at that explosion!");
        PlunderMessages.Add("Destruction!");

        ReprimandMessages.Add("Get to work!");
        ReprimandMessages.Add("Stop slacking!");
        ReprimandMessages.Add("It'll be the gallows for you if you don't get on it now!");
        ReprimandMessages.Add("Would you rather walk the plank?");

        ActionInfos.Add("Select destination on the World Map!");

        // The (A) token in the story lines is likewise stored unchanged here.
        STORY_StartSail.Add("And so we set sail to (A)!");
        STORY_StartSail.Add("Navigator, Set sail towards (A)!");
        STORY_EndSail.Add("After a long voyage we arrived!");
        STORY_SuddenSail.Add("Suddenly we discovered (A)!");

        SailMessages.Add("Time to sail!");
        SailMessages.Add("Get ready!");

        GrappleMessages.Add("Time to grapple!");
        GrappleMessages.Add("Get yer hooks!");

        HitMessages.Add("Ugh");
        HitMessages.Add("Arg");
        HitMessages.Add("Uuh");
        HitMessages.Add("Aaah");

        FireMessages.Add("Fire!");
        FireMessages.Add("Boom!");

        HungerMessages.Add("I need food!");
        HungerMessages.Add("We need cook to make food!");
        HungerMessages.Add("I am starving!");
        HungerMessages.Add("Feed me or i will die!");
        HungerMessages.Add("I could eat a horse!");
        HungerMessages.Add("I'm feeling quite hungry!");
        HungerMessages.Add("FEED US YOU CUR!");
        HungerMessages.Add("Why is the rum gone?!");

        IdleImperialMessages.Add("Yes Sir!");
        IdleImperialMessages.Add("Discipline!");
        IdleImperialMessages.Add("Halt!");
        
        IdleChineseMessages.Add("Ching Chang Choo!");
        IdleChineseMessages.Add("Ching hooo!");
        IdleChineseMessages.Add("Hio Yooo Pooo!");

        IdleVikingMessages.Add("Chop! Chop! Chop!");
        IdleVikingMessages.Add("Raid! Plunder!");
        IdleVikingMessages.Add("Roaaaar!");

        IdleSpanishMessages.Add("Hahaha");
        IdleSpanishMessages.Add("Mi Gorda!");
        IdleSpanishMessages.Add("Hua Hua haha!");

        IdleMessages.Add("A Pirateâ€™s favorite movie is one that is rated â€œARRRRâ€\u009D!");
        IdleMessages.Add("The rougher the seas, the smoother we sail. Ahoy!.");
        IdleMessages.Add("Piracy is the way o life. Ahoy.");
        IdleMessages.Add("Yo Ho Ho!");
        IdleMessages.Add("Ahoy!");
        IdleMessages.Add("Yarr!");
        IdleMessages.Add("Booty anywhere?");
        IdleMessages.Add("Hmm");
        IdleMessages.Add("Ahoy! lets trouble the water!");
        IdleMessages.Add("Where's me grog!");
        IdleMessages.Add("What would you do with a drunken sailor!");
        IdleMessages.Add("Does anyone know a sea shanty?");
        IdleMessages.Add("Where are the cards?");
        IdleMessages.Add("Who is on watch today?");
        IdleMessages.Add("Fetch me another Sailor!");
        IdleMessages.Add("Life's pretty good, and why wouldn't it be? I'm a pirate, after all.");

        IdleTribal.Add("Mambo!");
        IdleTribal.Add("Zambo!");
        IdleTribal.Add("Akuku!");
        IdleTribal.Add("Akiki!");
        IdleTribal.Add("Laku!");

        CombatMessages.Add("Dead men tell no tales!");
        CombatMessages.Add("Scurvy dog!");
        CombatMessages.Add("Hang 'im from the yardarm!");
        CombatMessages.Add("Kill everyone!");
        CombatMessages.Add("No mercy!");
        CombatMessages.Add("Curse you!");
        CombatMessages.Add("Rapscallion!");
        CombatMessages.Add("You're no match for me YAR!");
        CombatMessages.Add("I'll have your teeth!");
        CombatMessages.Add("Bloody Â´em up!");
        CombatMessages.Add("No mercy if they not immediately surrender!");
        CombatMessages.Add("Take what you can, give nothing back!");

        EatMessages.Add("Yum!");
        EatMessages.Add("Food!");
        EatMessages.Add("Chow!");
        EatMessages.Add("Grub!");

        ReadyMessages.Add("Ready!");
        ReadyMessages.Add("Next!");

        StopSailMessages.Add("Stop the sail!");
        StopSailMessages.Add("Halt the ship!");
        StopSailMessages.Add("STOP, STOP STOOOOOP!");
        StopSailMessages.Add("Toss the anchor!");

        // Runs after every message list is filled; if an asset field is unassigned, the exception
        // thrown here happens after the messages are already in place.
        LoadNames();
    }

    /// <summary>
    /// Random.Range with int arguments excludes its upper bound, so each index runs from 0 to Count
    /// - 1. The first name and the surname are drawn independently and joined with one space. With
    /// an empty list, Range(0, 0) returns 0 and indexing throws ArgumentOutOfRangeException, which
    /// is what happens if this is called before Start has loaded the names.
    /// </summary>
    public string GenerateRandomName()
    {
        return FirstName[UnityEngine.Random.Range(0, FirstName.Count)] + " " + SurrName[UnityEngine.Random.Range(0, SurrName.Count)];
    }

    /// <summary>
    /// Draws from the same male first-name list as GenerateRandomName, without a surname.
    /// </summary>
    public string GenerateRandomSingleName()
    {
        return FirstName[UnityEngine.Random.Range(0, FirstName.Count)];
    }

    /// <summary>
    /// Works like GenerateRandomName, but the first name comes from FirstNameFemale; the surname
    /// list is shared by both.
    /// </summary>
    public string GenerateRandomNameFemale()
    {
        return FirstNameFemale[UnityEngine.Random.Range(0, FirstNameFemale.Count)] + " " + SurrName[UnityEngine.Random.Range(0, SurrName.Count)];
    }

    /// <summary>
    /// The town, island and crew draws each use their own list and follow the same empty-list rule
    /// as the name methods.
    /// </summary>
    public string GenerateRandomTownName()
    {
        return TownName[UnityEngine.Random.Range(0, TownName.Count)];
    }

    public string GenerateRandomIslandName()
    {
        return IslandName[UnityEngine.Random.Range(0, IslandName.Count)];
    }

    public string GenerateRandomCrewName()
    {
        return CrewName[UnityEngine.Random.Range(0, CrewName.Count)];
    }

    private void LoadSkills()
    {
    }

    /// <summary>
    /// Each asset is split into lines on '\r' and '\n', so Windows line endings leave no '\r' in
    /// an entry; the empty parts between them are skipped.
    /// </summary>
    private void LoadNames()
    {
        // Replace strips every space, inner ones included, so a line "Red Beard" is stored as
        // "RedBeard". A line made only of spaces passes the Length check first and is stored as an
        // empty string.
        string[] NAMES = Prefab_FirstNames.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if(NAMES[i].Length > 0)
                FirstName.Add(NAMES[i].Replace(" ",""));
        }

        // The female first-name, island, surname and town lists are cleaned the same way:
        // non-empty lines with all spaces removed.
        NAMES = Prefab_FirstNamesFemale.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if (NAMES[i].Length > 0)
                FirstNameFemale.Add(NAMES[i].Replace(" ", ""));
        }

        NAMES = Prefab_IslandNames.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if (NAMES[i].Length > 0)
                IslandName.Add(NAMES[i].Replace(" ", ""));
        }

        NAMES = Prefab_SurrNames.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if (NAMES[i].Length > 0)
                SurrName.Add(NAMES[i].Replace(" ", ""));
        }

        NAMES = Prefab_TownsNames.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if (NAMES[i].Length > 0)
                TownName.Add(NAMES[i].Replace(" ", ""));
        }

        // Crew names keep their spaces, so multi-word entries stay exactly as written in the
        // asset.
        NAMES = Prefab_CrewNames.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if (NAMES[i].Length > 0)
                CrewName.Add(NAMES[i]);
        }

        NAMES = Prefab_PI_past.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            // Only entries longer than five characters count, which also drops short stray lines.
            if (NAMES[i].Length > 5)
                bio_past.Add(NAMES[i]);
        }

        // Attitude and build lines only need to be non-empty, unlike the more-than-five-character
        // rule for past lines, and they also keep their spaces.
        NAMES = Prefab_PI_attitude.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if (NAMES[i].Length > 0)
                bio_attitude.Add(NAMES[i]);
        }

        NAMES = Prefab_PI_build.text.Split('\r', '\n');

        for (int i = 0; i < NAMES.Length; i++)
        {
            if (NAMES[i].Length > 0)
                bio_build.Add(NAMES[i]);
        }
    }
}
