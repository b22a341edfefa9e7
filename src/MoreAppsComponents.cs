/*
 * Serializable holder for an icon, a main banner and extra banner textures.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MoreAppsComponents
{
	public Texture2D m_Icon;
	public Texture2D m_MainBanner;
	public List<Texture2D> m_Banners = new List<Texture2D>();
}
