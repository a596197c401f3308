/*
 * Checks TextLibrary translations, the language choice and the name lists. The constructor writes
 * a Pirate translation file in Config/Translation and Dispose removes it. Each test saves Spanish
 * as the language in PlayerPrefs.txt before starting with kept prefs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TextTests : IDisposable {
	// A second language, whose key is given twice.
	public TextTests() {
		// Options is given twice, and the later line, Ahoy, is the one kept.
		File.WriteAllText("Config/Translation/Pirate.txt", "Pirate\nOptions=Arr\nOptions=Ahoy\n");
	}

	public void Dispose() {
		File.Delete("Config/Translation/Pirate.txt");
	}

	[Fact]
	public void TheLibraryReadsTranslationsTheSavedLanguageAndTheNameLists() {
		File.WriteAllText("PlayerPrefs.txt", "language=Spanish\n");
		Game.Start(keepPrefs: true);
		TextLibrary library = Engine.instance.LIBRARY;
		Assert.Equal("Spanish", library.LANGUAGE);
		Assert.Equal("Spanish", GameObject.Find("LANGUAGE").GetComponent<UILabel>().text);
		Assert.Equal("Opciones", library.currentlang().letter["Options"]);
		Assert.Equal("Ahoy", library.TranslationsSystem.Find(t => t.trans == "Pirate").letter["Options"]);
		Assert.Equal(new[] { "Jack", "William", "Edward", "Bartholomew", "Henry" }, library.FirstName);
		Assert.Contains("SkullRock", library.IslandName);
		Assert.Contains("The Sea Dogs", library.CrewName);
		Assert.Equal(3, library.bio_past.Count);
		string[] name = Game.Crew(0).name.Split(' ');
		Assert.Contains(name[0], library.FirstName);
		Assert.Contains(name[1], library.SurrName);
		Assert.Contains(library.GenerateRandomNameFemale().Split(' ')[0], library.FirstNameFemale);
		library.LANGUAGE = "Klingon";
		// An unknown language has no current translation.
		Assert.Null(library.currentlang());
	}

	[Fact]
	public void ALabelShowsTheChosenLanguageAndEnglishRestoresIt() {
		File.WriteAllText("PlayerPrefs.txt", "language=Spanish\n");
		Game.Start(keepPrefs: true);
		UILabel label = GameObject.Find("Options").GetComponent<UILabel>();
		Assert.Equal("Opciones", label.text);
		Engine.instance.LIBRARY.LANGUAGE = "Pirate";
		Game.Run(0.02f);
		Assert.Equal("Ahoy", label.text);
		Engine.instance.LIBRARY.LANGUAGE = "English";
		Game.Run(0.02f);
		// English gives back the label's own text.
		Assert.Equal("Options", label.text);
		// Text that other code sets is kept, and is what a language looks up.
		label.text = "Settings";
		Game.Run(0.02f);
		Assert.Equal("Settings", label.text);
		Engine.instance.LIBRARY.LANGUAGE = "Klingon";
		Game.Run(0.02f);
		// An unknown language leaves the label as it is.
		Assert.Equal("Settings", label.text);
	}
}
