using System.IO;
using UnityEngine;
using Xunit;

public class TextTests {
	[Fact]
	public void TheLibraryReadsTranslationsTheSavedLanguageAndTheNameLists() {
		File.WriteAllText("PlayerPrefs.txt", "language=Spanish\n");
		Game.Start(keepPrefs: true);
		TextLibrary library = Engine.instance.LIBRARY;
		Assert.Equal("Spanish", library.LANGUAGE);
		Assert.Equal("Spanish", GameObject.Find("LANGUAGE").GetComponent<UILabel>().text);
		Assert.Equal("Opciones", library.currentlang().letter["Options"]);
		Assert.Equal(new[] { "Jack", "William", "Edward", "Bartholomew", "Henry" }, library.FirstName);
		Assert.Contains("SkullRock", library.IslandName);
		Assert.Contains("The Sea Dogs", library.CrewName);
		Assert.Equal(3, library.bio_past.Count);
		string[] name = Game.Crew(0).name.Split(' ');
		Assert.Contains(name[0], library.FirstName);
		Assert.Contains(name[1], library.SurrName);
		Assert.Contains(library.GenerateRandomNameFemale().Split(' ')[0], library.FirstNameFemale);
		library.LANGUAGE = "Klingon";
		Assert.Null(library.currentlang());
	}

	[Fact]
	public void ALabelShowsTheChosenLanguageAndEnglishRestoresIt() {
		File.WriteAllText("PlayerPrefs.txt", "language=Spanish\n");
		Game.Start(keepPrefs: true);
		UILabel label = GameObject.Find("Options").GetComponent<UILabel>();
		Assert.Equal("Opciones", label.text);
		Engine.instance.LIBRARY.LANGUAGE = "English";
		Game.Run(0.02f);
		Assert.Equal("Options", label.text);
		Engine.instance.LIBRARY.LANGUAGE = "Klingon";
		Game.Run(0.02f);
		Assert.Equal("Options", label.text);
	}
}
