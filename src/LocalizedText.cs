using UnityEngine;
using SmartLocalization;

/// <summary>
/// Fills a UI Text or a TextMesh from a SmartLocalization key.
/// </summary>
public class LocalizedText : MonoBehaviour
{
	// References to the UnityEngine.UI Text objects
	public UnityEngine.UI.Text m_Text;
	public TextMesh m_TextMesh;

	// The key for extracting the correct real-time localised text
	public string m_TextKey;
    public bool m_UseBold;

    // Internal update trigger helper

    private bool m_Translated;

	/// <summary>
	/// References set in the Inspector win over the ones found by GetComponent.
	/// </summary>
	protected virtual void Start()
	{
		// Set Text and TextMesh if the Inspector hasn't got them set.
		if (m_Text == null)
		{
			m_Text = GetComponent<UnityEngine.UI.Text>();
		}

		if (m_TextMesh == null)
		{
			m_TextMesh = GetComponent<TextMesh>();
		}
       
		// Update the text values
		Translate();
	}
    /// <summary>
    /// The language change is global and happens before the guard. After the first translation this
    /// text stays as it is, even when a new language is passed.
    /// </summary>
    public virtual void Translate(string language = null)
    {
        if (language != null)
        {
            LanguageManager.Instance.ChangeLanguage(language);
        }
        // Update the UI Text value
        if (m_Translated)
            return;

        // A UI Text is preferred; the TextMesh is used only when there is no Text.
        if (m_Text != null)
        {
            m_Text.text = LanguageManager.Instance.GetTextValue(m_TextKey);
            if (m_UseBold)
                m_Text.text = "<b>" + m_Text.text + "</b>";
        }
        else if (m_TextMesh != null)
        {

            m_TextMesh.text = LanguageManager.Instance.GetTextValue(m_TextKey);
            if (m_UseBold)
                m_TextMesh.text = "<b>" + m_TextMesh.text + "</b>";
        }
        m_Translated = true;
    }
}
