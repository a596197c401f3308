/*
 * Binds one options slider, chosen by its tag string, to the PlayerPrefs key "options_" + tag.
 * Start seeds defaults for five keys and loads the slider value; Update then applies the value
 * each frame to bloom, vsync or depth and writes it back.
 */
using UnityEngine;

public class SliderController : MonoBehaviour {

	
	public string tag;
	
	UISlider slider;
	
	// Use this for initialization
	void Start () {
		slider = this.GetComponent<UISlider>();
		
		
		if(!PlayerPrefs.HasKey("options_music"))
			PlayerPrefs.SetFloat("options_music", 1);
		
		if(!PlayerPrefs.HasKey("options_sfx"))
			PlayerPrefs.SetFloat("options_sfx", 1);
		
		if(!PlayerPrefs.HasKey("options_vsync"))
			PlayerPrefs.SetFloat("options_vsync", 0);
		
		if(!PlayerPrefs.HasKey("options_bloom"))
			PlayerPrefs.SetFloat("options_bloom", 0.5f);
		
		if(!PlayerPrefs.HasKey("options_depth"))
			PlayerPrefs.SetFloat("options_depth", 1);
		
		// The defaults above are written first, so the key exists for each of the five tags.
		slider.sliderValue = PlayerPrefs.GetFloat("options_" + tag);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(tag == "bloom" && Camera.mainCamera != null)
		{
			if(slider.sliderValue > 0)
			{
				Engine.instance.MainCamera.GetComponent<Bloom>().Enabling();
				Engine.instance.MainCamera.GetComponent<Bloom>().bloomIntensity = slider.sliderValue;
			}
			else
			{
				Camera.mainCamera.GetComponent<Bloom>().Disabling();
			}
		}
		else if(tag == "vsync")
		{
			// Only a full value of 1 or more turns vsync on; anything lower turns it off.
			if(slider.sliderValue >= 1)
			{
				QualitySettings.vSyncCount = 1;
			}
			else
			{
				QualitySettings.vSyncCount = 0;
			}
		}
		else if(tag == "depth")
		{
			if(slider.sliderValue >=1)
			{
				Engine.instance.DEPTH = true;
			}
			else
			{
				Engine.instance.DEPTH = false;
			}
		}
	
		PlayerPrefs.SetFloat("options_" + tag, slider.sliderValue);
	
	}
}
