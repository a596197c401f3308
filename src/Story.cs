using UnityEngine;
using System.Collections;

/// <summary>
/// The story's line, typed out a letter at a time; writing is true until it is done.
/// </summary>
public class Story {
	internal bool writing;
	internal string text = string.Empty;
	
	internal IEnumerator Write(string line) {
		writing = true;
		Debug.Log("STORY: " + line);
		for (int i=1;i<=line.Length;i++) {
			text = line.Substring(0, i);
			yield return new WaitForSeconds(0.05f);
		}
		writing = false;
	}
}
