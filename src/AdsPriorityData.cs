/*
 * Serializable ad priority list: each entry pairs an ad type name with its weight in the rotation.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AdsPriority
{
	public string m_Name;
	public int m_Count;

	public AdsPriority(string name, int count)
	{
		m_Name = name;
		m_Count = count;
	}
}

[System.Serializable]
public class AdsPriorityData
{
	public List<AdsPriority> m_Data = new List<AdsPriority>();
}
