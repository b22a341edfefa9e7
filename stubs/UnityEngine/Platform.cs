// Stand-in for Unity's platform services: Application, PlayerPrefs, Resources, WWW, JsonUtility, SystemInfo, Handheld.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string s_DataPath;

		/// <summary>GAME_DATA_PATH if set, else a folder under the user's local app data; the host
		/// or a test may set it (PlayerPrefs follow it).</summary>
		public static string persistentDataPath
		{
			get
			{
				s_DataPath = s_DataPath ?? Environment.GetEnvironmentVariable("GAME_DATA_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "UnityGame");
				Directory.CreateDirectory(s_DataPath);
				return s_DataPath;
			}
			set { s_DataPath = value; }
		}
		/// <summary>Reachable unless GAME_OFFLINE is set; the host or a test may set it.</summary>
		public static NetworkReachability internetReachability { get; set; } = Environment.GetEnvironmentVariable("GAME_OFFLINE") != null ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	/// <summary>Kept in PlayerPrefs.json under Application.persistentDataPath, written on each change.</summary>
	public static class PlayerPrefs
	{
		class Store { public Dictionary<string, int> ints = new(); public Dictionary<string, string> strings = new(); }
		static Store s_Store;
		static string s_File;

		static Store Data()
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			if (file != s_File)
			{
				s_File = file;
				try { s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(file), s_Options); }
				catch (Exception e) when (e is IOException || e is JsonException) { s_Store = new Store(); }
			}
			return s_Store;
		}
		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static int GetInt(string key, int defaultValue = 0) { return Data().ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Data().strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Data().ints.ContainsKey(key) || Data().strings.ContainsKey(key); }
		public static void SetInt(string key, int value) { Data().strings.Remove(key); s_Store.ints[key] = value; Save(); }
		public static void SetString(string key, string value) { Data().ints.Remove(key); s_Store.strings[key] = value ?? ""; Save(); }
		public static void Save() { string json = JsonSerializer.Serialize(Data(), s_Options); File.WriteAllText(s_File, json); }
	}

	public static class Resources
	{
		static readonly string[] s_Audio = { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };

		/// <summary>An AudioClip for an audio file under Resources/ next to the program whose name
		/// without extension matches the path; null otherwise.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
			if (file == null || !s_Audio.Contains(Path.GetExtension(file).ToLowerInvariant())) return null;
			return new AudioClip { name = name };
		}
	}

	/// <summary>Fetches http(s) (a GET, or a POST with data) through HttpClient (honouring
	/// http_proxy/https_proxy) or file:// from disk in the background; a coroutine that yields it
	/// waits until isDone.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient();
		readonly Task m_Task;
		byte[] m_Bytes;
		string m_Error;

		public WWW(string url) : this(url, null, null) { }

		/// <summary>A POST of postData with the headers; a GET when postData is null.</summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			m_Task = Task.Run(() => Fetch(postData, headers));
		}

		async Task Fetch(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
				{
					// As a URI: a query or fragment is no part of the file's path.
					string path = Uri.UnescapeDataString(url.Substring(5).Split('?', '#')[0]).TrimStart('/');
					m_Bytes = await File.ReadAllBytesAsync(OperatingSystem.IsWindows() ? path : "/" + path);
					return;
				}
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null) request.Content = new ByteArrayContent(postData);
				foreach (var h in headers ?? new Dictionary<string, string>())
					if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using (HttpResponseMessage r = await s_Http.SendAsync(request))
				{
					m_Bytes = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { m_Error = e.Message; }
		}

		public string url { get; }
		/// <summary>Frames take real time in Unity: while the fetch is pending, each look waits up to
		/// a frame's time for it.</summary>
		public bool isDone
		{
			get
			{
				if (!m_Task.IsCompleted) m_Task.Wait(TimeSpan.FromSeconds(Time.deltaTime));
				return m_Task.IsCompleted;
			}
		}
		public override bool keepWaiting { get { return !isDone; } }
		public string error { get { return isDone ? m_Error : null; } }
		public byte[] bytes { get { return isDone && m_Bytes != null ? m_Bytes : Array.Empty<byte>(); } }
		public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}
		public void Dispose() { }
	}

	/// <summary>Unity's rules: public and [SerializeField] fields of [Serializable] classes, arrays and
	/// List&lt;T&gt;; null strings, lists and nested objects are written empty.</summary>
	public static class JsonUtility
	{
		public static string ToJson(object obj, bool prettyPrint = false)
		{
			if (obj == null) return "";
			return Write(obj, obj.GetType(), 0).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}
		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type) { return string.IsNullOrEmpty(json) ? null : Read(JsonNode.Parse(json), type); }

		static bool Plain(Type t) { return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal); }
		static Type Element(Type t) { return t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null; }
		static bool Serializable(Type t)
		{
			if (Plain(t)) return true;
			if (Element(t) != null) return Serializable(Element(t)) && Element(Element(t)) == null;
			return !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t) && (t.IsValueType || t.IsSerializable);
		}
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType)));
			return list;
		}
		static object Create(Type t)
		{
			return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		}

		static JsonNode Write(object value, Type type, int depth)
		{
			if (Plain(type)) return type.IsEnum ? JsonValue.Create(Convert.ToInt64(value)) : JsonSerializer.SerializeToNode(value ?? "", type, s_Plain);
			Type element = Element(type);
			if (element != null)
			{
				var array = new JsonArray();
				if (value != null) foreach (object item in (IList)value) array.Add(Write(item, element, depth + 1));
				return array;
			}
			if (value == null && depth > 10) return null;
			value = value ?? Create(type);
			var obj = new JsonObject();
			foreach (FieldInfo f in Fields(type)) obj[f.Name] = Write(f.GetValue(value), f.FieldType, depth + 1);
			return obj;
		}
		static readonly JsonSerializerOptions s_Plain = new JsonSerializerOptions { NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals };

		static object Read(JsonNode node, Type type)
		{
			if (node == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsEnum) return Enum.ToObject(type, node.GetValue<long>());
			if (Plain(type)) return node.Deserialize(type, s_Plain);
			Type element = Element(type);
			if (element != null)
			{
				object[] items = node.AsArray().Select(n => Read(n, element)).ToArray();
				IList list = type.IsArray ? Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Length; i++) if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
				return list;
			}
			object value = Create(type);
			JsonObject obj = node.AsObject();
			foreach (FieldInfo f in Fields(type))
				if (obj.TryGetPropertyValue(f.Name, out JsonNode n)) f.SetValue(value, Read(n, f.FieldType));
			return value;
		}
	}

	public static class SystemInfo
	{
		/// <summary>A hash of the machine and user names: the same on every run.</summary>
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant(); }
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		/// <summary>Unity pauses while the movie plays to its end; here it is printed and has ended on return.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("Handheld: PlayFullScreenMovie " + path);
			return true;
		}
	}
}

namespace UnityEngine.Networking
{
	// Imported by the scripts but unused; a namespace exists for another assembly only if it holds a type.
	internal static class Placeholder { }
}
