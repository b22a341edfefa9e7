/*
 * Holds UI references for one app entry: texts, icon, open and video buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreAppsButton : MonoBehaviour
{
	public Text m_AppName;
	public Text m_Description;
	public Image m_Icon;
	public UnityEngine.UI.Button m_Open;
	public UnityEngine.UI.Button m_WatchVideo;
}
