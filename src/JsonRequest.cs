using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// A POST of a JSON body to the adverts server with the version of the catalogue already held;
/// the server answers {"Version": ..., "Data": T}.
/// </summary>
public class JsonRequest<T>
{
	[System.Serializable]
	public class Answer
	{
		public string Version;
		public T Data;
	}

	private string m_Url;
	private string m_Body;
	private string m_Version;

	public JsonRequest(string url, string body, string version)
	{
		m_Url = url;
		m_Body = body;
		m_Version = version;
	}

	public WWW Send()
	{
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "application/json";
		headers["Version"] = m_Version;
		return new WWW(m_Url, Encoding.UTF8.GetBytes(m_Body), headers);
	}
}
