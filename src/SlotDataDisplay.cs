/*
 * Shows a summary of the save file named after this GameObject plus ".save" on two labels while
 * the menu is open. It reads the file once and parses the first chunk for name, world, day and
 * play time. When the file is missing, empty or has fewer than two chunks, it shows a free slot
 * instead, and under "loadgame_slots" it also turns the collider off.
 */
using UnityEngine;
using System.IO;

public class SlotDataDisplay : MonoBehaviour {

	public UILabel LABEL;
	public UILabel LABEL2;
	
	private float delay;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!Simulation.instance.menu)return;
		if(Time.time < delay)return;
		// Pushes the next check far into the future, so the slot is filled in once after the menu
		// opens.
		delay = Time.time + 10000000000;
		
		if(File.Exists(this.name + ".save") && File.ReadAllText(this.name + ".save").Length > 0)
		{
			FileInfo f = new FileInfo(this.name + ".save");
			string[] texts = File.ReadAllText(this.name + ".save").Split(new string[]{"[chunk]"}, System.StringSplitOptions.RemoveEmptyEntries);
				
			// At least two "[chunk]" parts are required; texts[1] is the string compared below.
			if(texts.Length > 1)
			{
				string[] datas = texts[0].Split('\n');
					
				string[] day = datas[2].Split(new char[]{'_'}, System.StringSplitOptions.RemoveEmptyEntries);
				int TIMEPLAYED = int.Parse(datas[3]);
				
				int hours = TIMEPLAYED / 3600;
				int mins = TIMEPLAYED / 60;
				int secs = TIMEPLAYED % 60;
				
				// 3725 seconds gives hours 1, mins 62 shown as 62 % 60 = 2, and secs 5, so the
				// text is "01:02:05".
				string TIMEPLAYED_STRING = string.Format("{0:00}:{1:00}:{2:00}", hours, mins % 60, secs);
					
				if(texts[1] == "online")
					LABEL.text = "[FFFF88]" + datas[0].Replace("\n", string.Empty) + "[-]\nWorld of " + datas[1].Replace("\n", string.Empty) + "\nDay [ff7777]" + int.Parse(day[2]);
				else if(texts[1] == "arena")
					LABEL.text = "[FFFF88]" + datas[0].Replace("\n", string.Empty) + "[-]\nWorld of " + datas[1].Replace("\n", string.Empty) + "\nDay [ff7777]" + int.Parse(day[2]);
				else if(texts[1] == "casual")
					LABEL.text = "[FFFF88]" + datas[0].Replace("\n", string.Empty) + "[-]\nWorld of " + datas[1].Replace("\n", string.Empty) + "\nDay [ff7777]" + int.Parse(day[2]);
				else
						LABEL.text = "[FFFF88]" + datas[0].Replace("\n", string.Empty) + "[-]\nWorld of " + datas[1].Replace("\n", string.Empty) + "\nDay [ff7777]" + int.Parse(day[2]);
				
	
				LABEL2.text = f.LastWriteTime.ToLocalTime() + "\n[ff7777]" + TIMEPLAYED_STRING;
				
				// Filled slots move the label to y 24 for the two-line layout; free slots use y 0.
				LABEL.transform.localPosition = new Vector3(LABEL.transform.localPosition.x, 24, LABEL.transform.localPosition.z);
				
				this.collider.enabled = true;
			}
			else
			{
				LABEL.text = "Free Data Slot [CDC1C5]" + this.name + "[-]";
				LABEL.transform.localPosition = new Vector3(LABEL.transform.localPosition.x, 0, LABEL.transform.localPosition.z);
				if(this.transform.parent.name == "loadgame_slots")this.collider.enabled = false;
			}
		}
		else
		{
			LABEL.text = "Free Data Slot [CDC1C5]" + this.name + "[-]";
			LABEL.transform.localPosition = new Vector3(LABEL.transform.localPosition.x, 0, LABEL.transform.localPosition.z);
			if(this.transform.parent.name == "loadgame_slots")this.collider.enabled = false;
		}
	}
}
