using UnityEngine;
using SmartLocalization;

// Inherits from LocalizedText class which updates text content
public class LocalizedTextReplaceNumber : LocalizedText
{
	// Display extra numeric values from within this script
	public int m_NumberToReplace = 20;
	public int m_NewNumber = 20;

	protected override void Start()
	{
		base.Start();
	}

    /// <summary>
    /// The replacement runs on every call, even when the base left the text unchanged. With 20
    /// changed to 5, any "200" becomes "50", and a repeat call can change the text again.
    /// </summary>
    public override void Translate(string language = null)
    {
        base.Translate(language);
		if (m_Text != null)
		{
			m_Text.text = m_Text.text.Replace(m_NumberToReplace.ToString(), m_NewNumber.ToString());
		}
		if (m_TextMesh != null)
		{
			m_TextMesh.text = m_TextMesh.text.Replace(m_NumberToReplace.ToString(), m_NewNumber.ToString()); ;

		}
		// Invoke looks up "SetDirty" by name on this behaviour.
		Invoke("SetDirty", 0.1f);
    }

	void SetDirty()
	{
		if (m_Text != null)
		{
			m_Text.SetAllDirty();
		}
	}
}
