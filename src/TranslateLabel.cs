using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swaps a UILabel's text to the current language whenever the text or selected language changes.
/// </summary>
public class TranslateLabel : MonoBehaviour
{
    UILabel lab;

    string lang = string.Empty;
    string original = string.Empty;
    string oldtext = string.Empty;

    // Use this for initialization
    void Start()
    {
        lab = GetComponent<UILabel>();
        if(lab != null)
        original = lab.text;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only on a change, so a translated label is not looked up again every frame.
        if (lab != null && (oldtext != lab.text || lang != Engine.instance.LIBRARY.LANGUAGE))
        {
            // Text that other code set becomes the label's start text.
            if (oldtext != lab.text)
                original = lab.text;
            Translation trans = Engine.instance.LIBRARY.currentlang();
            // The lookup key is the start text, so a translated label can change to another
            // language; one without the key shows the start text.
            if (trans != null && trans.letter.ContainsKey(original))
            {
                lab.text = trans.letter[original];
            }
            else
                lab.text = original;
            // English is matched case-insensitively here, unlike currentlang(), and always
            // restores the start text.
            if (Engine.instance.LIBRARY.LANGUAGE.ToUpper() == "ENGLISH")
                lab.text = original;
            lang = Engine.instance.LIBRARY.LANGUAGE;

            // Stored after translating so the label's own change does not retrigger the lookup.
            oldtext = lab.text;
        }
    }
}

public class Translation
{
    public string trans = string.Empty;
    public Dictionary<string,string> letter = new Dictionary<string,string>();
}
