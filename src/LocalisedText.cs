/*
 * At Start, fills a UI Text with the localized value for textId, using this object's Text if none
 * is assigned, and can wrap the value in bold tags.
 */
using UnityEngine;
using SmartLocalization;

public class LocalisedText : MonoBehaviour {
    public UnityEngine.UI.Text text;
    public string textId;
    public bool bold;
    // Use this for initialization
    void Start()
    {
        if (text == null)
            text = GetComponent<UnityEngine.UI.Text>();

        text.text = LanguageManager.Instance.GetTextValue(textId);
        if (bold)
             text.text = "<b>" + text.text + "</b>";
    }

   
}
