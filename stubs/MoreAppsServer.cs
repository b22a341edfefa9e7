// Stand-in for the maker's more-apps server (the feed and grown-ups XML, their images, the adverts
// JSON): an HTTP proxy on 127.0.0.1 that answers every absolute-URI GET or POST, and every CONNECT
// (TLS with a certificate made for the run), with the file at the URL's path in its folder. The
// game's fixed hosts reach it through http_proxy / https_proxy; SSL_CERT_FILE trusts the certificate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

public sealed class MoreAppsServer : IDisposable
{
	static X509Certificate2 s_Certificate;
	static string s_CertificateFile;
	readonly TcpListener m_Listener;
	readonly string m_Folder;

	/// <summary>Serves the folder on 127.0.0.1 at the port (0: one the system picks).</summary>
	public MoreAppsServer(string folder, int port = 0)
	{
		m_Folder = Path.GetFullPath(folder);
		m_Listener = new TcpListener(IPAddress.Loopback, port);
		m_Listener.Start();
		Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
		Task.Run(Accept);
	}

	public int Port { get; }

	/// <summary>Points this process's http_proxy and https_proxy at the server and SSL_CERT_FILE at
	/// its certificate. .NET reads them once, at the first request, so call it before that.</summary>
	public void UseAsProxy()
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
		Environment.SetEnvironmentVariable("https_proxy", "http://127.0.0.1:" + Port);
		// OpenSSL reads SSL_CERT_FILE from the native environment, which .NET's setter leaves alone.
		setenv("SSL_CERT_FILE", s_CertificateFile, 1);
	}

	[DllImport("libc")]
	static extern int setenv(string name, string value, int overwrite);

	public void Dispose() { m_Listener.Stop(); }

	static MoreAppsServer()
	{
		using (ECDsa key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
		{
			var request = new CertificateRequest("CN=moreapps.example", key, HashAlgorithmName.SHA256);
			var names = new SubjectAlternativeNameBuilder();
			names.AddDnsName("moreapps.example");
			names.AddDnsName("www.moreapps.example");
			request.CertificateExtensions.Add(names.Build());
			s_Certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
		}
		s_CertificateFile = Path.Combine(Path.GetTempPath(), "moreapps-server-" + Environment.ProcessId + ".pem");
		File.WriteAllText(s_CertificateFile, s_Certificate.ExportCertificatePem());
		AppDomain.CurrentDomain.ProcessExit += delegate { File.Delete(s_CertificateFile); };
	}

	async Task Accept()
	{
		while (true)
		{
			TcpClient client;
			try { client = await m_Listener.AcceptTcpClientAsync(); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
			_ = Task.Run(() => Serve(client));
		}
	}

	/// <summary>One request a connection, each read bounded in time and size.</summary>
	void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				client.ReceiveTimeout = client.SendTimeout = 10000;
				Stream stream = client.GetStream();
				string[] head = ReadHead(stream);
				string prefix = "";
				if (head[0].StartsWith("CONNECT "))
				{
					Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
					var tls = new SslStream(stream);
					tls.AuthenticateAsServer(s_Certificate);
					stream = tls;
					prefix = "https://" + head[0].Split(' ')[1].Split(':')[0];
					head = ReadHead(stream);
				}
				Answer(stream, head, prefix);
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is FormatException || e is System.Security.Authentication.AuthenticationException)
			{
				Console.WriteLine("MoreAppsServer: " + e.Message);
			}
		}
	}

	void Answer(Stream stream, string[] head, string prefix)
	{
		string[] line = head[0].Split(' ');
		var url = new Uri(prefix + line[1]);
		string said = "MoreAppsServer: " + line[0] + " " + url;
		int length = 0;
		foreach (string h in head)
		{
			if (h.StartsWith("Version:", StringComparison.OrdinalIgnoreCase)) said += " " + h;
			if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = Math.Min(int.Parse(h.Substring(15)), 1 << 20);
		}
		if (length > 0)
		{
			byte[] body = new byte[length];
			stream.ReadExactly(body);
			said += " " + Encoding.UTF8.GetString(body);
		}
		string file = Path.GetFullPath(Path.Combine(m_Folder, Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/')));
		bool found = file.StartsWith(m_Folder + Path.DirectorySeparatorChar) && File.Exists(file);
		byte[] content = found ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes("not found");
		Console.WriteLine(said + (found ? " -> 200" : " -> 404"));
		Write(stream, (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(content);
		stream.Flush();
	}

	/// <summary>The request line and header lines, up to the empty line (bounded).</summary>
	static string[] ReadHead(Stream stream)
	{
		var lines = new List<string>();
		var line = new StringBuilder();
		while (true)
		{
			int b = stream.ReadByte();
			if (b < 0 || line.Length > 8192 || lines.Count > 100) throw new IOException("request cut short");
			if (b == '\r') continue;
			if (b != '\n') { line.Append((char)b); continue; }
			if (line.Length == 0) return lines.ToArray();
			lines.Add(line.ToString());
			line.Clear();
		}
	}

	static void Write(Stream stream, string text) { stream.Write(Encoding.ASCII.GetBytes(text)); }
}
