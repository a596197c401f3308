/*
 * Checks the options sliders and the save slot displays after Game.Start, through scene objects,
 * with PlayerPrefs.txt and Slot1.save and Slot2.save written in the working directory.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Each option's slider sits on an object named options_ followed by the option.
	/// </summary>
	static UISlider Slider(string option) {
		return GameObject.Find("options_" + option).GetComponent<UISlider>();
	}

	[Fact]
	public void SlidersStartAtTheirDefaultsDriveTheirSettingsAndAreKept() {
		Game.Start();
		string[] options = { "music", "sfx", "vsync", "bloom", "depth" };
		Assert.Equal(new[] { 1f, 1f, 0f, 0.5f, 1f }, options.Select(o => Slider(o).sliderValue));
		Bloom bloom = Engine.instance.MainCamera.GetComponent<Bloom>();
		Assert.Equal(0.5f, bloom.bloomIntensity);
		Assert.True(Engine.instance.DEPTH);
		Slider("vsync").sliderValue = 1f;
		Slider("bloom").sliderValue = 0f;
		Slider("depth").sliderValue = 0.9f;
		Slider("sfx").sliderValue = 0.25f;
		// A frame applies the new values: vsync 1 sets vSyncCount, bloom 0 turns bloom off, and a
		// depth of 0.9, under 1, turns DEPTH off.
		Game.Run(0.02f);
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.False(bloom.enabled);
		Assert.False(Engine.instance.DEPTH);
		PlayerPrefs.Save();
		// Restarting with the saved prefs must bring every value back, and sfx 0.25 sets the
		// volume of later sounds.
		Game.Start(keepPrefs: true);
		Assert.Equal(new[] { 1f, 0.25f, 1f, 0f, 0.9f }, options.Select(o => Slider(o).sliderValue));
		SFX.instance.PlaySound2("ping", false, Vector3.zero, 1f);
		Assert.Contains("plays ping (volume 0.25, pitch 1.00)", Game.Log.ToString());
	}

	[Fact]
	public void SaveSlotsShowASavesSummaryOrAFreeSlotThatTheLoadListCannotClick() {
		// Slot1 ends with a chunk part and shows as saved; Slot2 has none and must show as free.
		File.WriteAllText("Slot1.save", "Anne\nTortuga\n1720_05_07\n3725\n[chunk]casual");
		File.WriteAllText("Slot2.save", "Anne\nTortuga\n1720_05_07\n3725\n");
		try {
			Game.Start();
			SlotDataDisplay saved = GameObject.Find("Slot1").GetComponent<SlotDataDisplay>();
			SlotDataDisplay free = GameObject.Find("Slot2").GetComponent<SlotDataDisplay>();
			Assert.Equal("[FFFF88]Anne[-]\nWorld of Tortuga\nDay [ff7777]7", saved.LABEL.text);
			// 3725 seconds show as 01:02:05: one hour, two minutes and five seconds.
			Assert.EndsWith("\n[ff7777]01:02:05", saved.LABEL2.text);
			Assert.Equal(24f, saved.LABEL.transform.localPosition.y);
			Assert.Equal("Free Data Slot [CDC1C5]Slot2[-]", free.LABEL.text);
			// A free slot of the load list has its collider off.
			Assert.False(free.collider.enabled);
			// With no file, a slot of the save list is free and can still be clicked.
			File.Delete("Slot1.save");
			Game.Start();
			saved = GameObject.Find("Slot1").GetComponent<SlotDataDisplay>();
			Assert.Equal("Free Data Slot [CDC1C5]Slot1[-]", saved.LABEL.text);
			Assert.True(saved.collider.enabled);
		} finally {
			File.Delete("Slot1.save");
			File.Delete("Slot2.save");
		}
	}
}
