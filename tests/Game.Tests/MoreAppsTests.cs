/*
 * Tests the more-apps features against a local server: the cached feed and grown-ups page, their
 * offline copies, the store and language variants, the feed parser, the icon's version request,
 * and a server that stalls. All tests send requests through one proxy port, set once by the module
 * initializer; a test serves by opening MoreAppsServer on that port with Serve, and leaving the
 * using block takes the game offline. Files land under the per-test persistentDataPath, which Data
 * builds paths in.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class MoreAppsTests : Game
{
	static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "server");
	static int s_Port;

	/// <summary>.NET reads the proxy settings once, at a process's first request, and every test
	/// starts the start screen: so they point at one port from the start, where the server listens
	/// only while a test here serves.</summary>
	[ModuleInitializer]
	internal static void PointTheProxyAtOnePort()
	{
		// This server only sets the proxy and picks the port; it is disposed at once, and tests
		// reopen a server on the same port.
		using (MoreAppsServer server = new MoreAppsServer(Folder))
		{
			server.UseAsProxy();
			s_Port = server.Port;
		}
	}

	static MoreAppsServer Serve() { return new MoreAppsServer(Folder, s_Port); }

	static string Data(string path) { return Path.Combine(Application.persistentDataPath, path); }

	[Fact]
	public void OnlineTheFeedAndGrownUpsPageAreCachedAndShown()
	{
		using (Serve())
		{
			Start();
			Line("wait 3");
		}
		Assert.True(File.Exists(Data("old/house_google_update2016_11_22.xml")) && File.Exists(Data("old/fish.png")) && File.Exists(Data("oldGrownUps/grownups_android.xml")));
		// Downloads end in the old folders, leaving new empty.
		Assert.Empty(Directory.GetFiles(Data("new")));
		Line("tap More Apps Button");
		Line("tap " + Answer(true));
		Line("show Grown Ups Title");
		Line("tap fish.png");
		Assert.True(Find("fish.png").activeInHierarchy);
		Assert.Contains("text \"For grown-ups\"", Log.ToString());
		Assert.Contains("OpenURL: https://play.example/fish", Log.ToString());
	}

	[Fact]
	public void OfflineTheCachedCopyShowsOrTheNoConnectionMessage()
	{
		using (Serve())
		{
			Start();
			Line("wait 3");
		}
		// With the server closed the second start is offline and must draw the catalogue and title
		// from the cache.
		Start();
		Line("wait 3");
		Assert.NotNull(Find("farm.png"));
		Assert.Equal("For grown-ups", Find("Grown Ups Title").GetComponent<UnityEngine.UI.Text>().text);

		// An empty data folder has no cache, so the no-connection message shows and the catalogue
		// images are never made.
		Application.persistentDataPath = Data("elsewhere");
		Start();
		Line("wait 3");
		Assert.True(Find("No Connection").activeSelf);
		// Find throws ArgumentException for a name that is not in the scene.
		Assert.Throws<ArgumentException>(() => Find("farm.png"));
	}

	[Fact]
	public void TheAmazonFeedsGroupsAndLiteEntriesAndThePageInTheDeviceLanguage()
	{
		Environment.SetEnvironmentVariable("GAME_STORE", "amazon");
		Environment.SetEnvironmentVariable("GAME_DEVICE_LANGUAGE", "ru");
		try
		{
			using (Serve())
			{
				Start();
				Line("wait 3");
			}
		}
		finally
		{
			// Reset in finally before the asserts; the feeds were already read while served.
			Environment.SetEnvironmentVariable("GAME_STORE", null);
			Environment.SetEnvironmentVariable("GAME_DEVICE_LANGUAGE", null);
		}
		Assert.True(File.Exists(Data("old/house_amazon.xml")));
		// Each entry is placed under the object of the group it belongs to.
		Assert.Equal("Image Placer", Find("cover.png").transform.parent.name);
		Assert.Equal("Fun for All", Find("cars.png").transform.parent.name);
		Assert.Equal("Other Apps", Find("farm.png").transform.parent.name);
		Assert.True(File.Exists(Data("old/house_lite.png")));
		Assert.Equal("Для взрослых", Find("Grown Ups Title").GetComponent<UnityEngine.UI.Text>().text);
		Line("tap More Apps Button");
		Line("tap " + Answer(true));
		Line("tap Review");
		Assert.Contains("OpenURL: https://amazon.example/house/review", Log.ToString());
	}

	[Fact]
	public void OfflineTheCachedLiteEntryIsReadAsItWasSavedAndNotDrawn()
	{
		// The saved amazon flag picks the amazon feed, whose lite entry is cached.
		PlayerPrefs.SetInt("amazon", 1);
		using (Serve())
		{
			Start();
			Line("wait 3");
		}
		Start();
		Line("wait 3");
		// The lite image is listed under its file name but no object is drawn for it.
		Assert.True(Find("More Apps Loader").GetComponent<FileDownloader>().imageList.ContainsKey("house_lite.png"));
		Assert.Throws<ArgumentException>(() => Find("house_lite.png?name=house_lite"));
		Assert.NotNull(Find("farm.png"));
	}

	[Fact]
	public void AFeedWithAnEmptyMinibanerGivesNothingAndABrokenOneThrows()
	{
		string file = Data("feed.xml");
		File.WriteAllText(file, "<data><minibaner></minibaner><more_apps><header/></more_apps></data>");
		XMLParser parser = new XMLParser();
		// An empty minibaner yields no images and an empty link, while truncated XML throws.
		parser.ParseLinks(file);
		Assert.Empty(parser.images);
		Assert.Equal(string.Empty, parser.moreAppsLink);
		File.WriteAllText(file, "<data><minibaner>");
		Assert.Throws<XMLParseException>(() => parser.ParseLinks(file));
	}

	[Fact]
	public void TheIconAsksWithItsInfoAndVersionSavesAndShowsANewIconAndOpensTheStore()
	{
		using (Serve())
		{
			Start();
			Line("wait 3");
			// The first request reports version 0 with the app's name and OS as JSON; after the
			// icon is saved, the next start reports version 2.
			Assert.Contains("POST https://moreapps.example/MoreAppsHouse Version: 0 {\"AppName\":\"House\",\"OS\":\"Android\"}", Log.ToString());
			Assert.True(File.Exists(Data("MoreAppsIconInfo/Icon.png")));
			Assert.NotNull(Find("More Apps Icon Image").GetComponent<SpriteRenderer>().sprite);
			Start();
			Line("wait 3");
			Assert.Contains("Version: 2", Log.ToString());
			Assert.NotNull(Find("More Apps Icon Image").GetComponent<SpriteRenderer>().sprite);
		}
		Line("click More Apps Icon");
		Line("wait 1");
		Assert.True(Find("More Apps Window").activeInHierarchy);
		Assert.Equal(new Vector3(-120, -90, 0), Find("More Apps Icon").transform.localPosition);
	}

	[Fact]
	public void OfflineAMissingCachedButtonImageLeavesTheCatalogueDrawn()
	{
		using (Serve())
		{
			Start();
			Line("wait 3");
		}
		// With its cached button image gone, the offline start still draws the catalogue.
		File.Delete(Data("old/button.png"));
		Start();
		Line("wait 3");
		Assert.NotNull(Find("farm.png"));
	}

	[Fact]
	public void AServerThatNeverAnswersHoldsUpNoFrame()
	{
		// The listener accepts connections but never answers.
		TcpListener silent = new TcpListener(IPAddress.Loopback, s_Port);
		silent.Start();
		Stopwatch watch = Stopwatch.StartNew();
		Start();
		Line("wait 1");
		silent.Stop();
		// A frame that waited on the silent server would take far longer than this ten-second
		// bound.
		Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);
	}

	/// <summary>The server answers every request with the feed, but holds the button image's.</summary>
	[Fact]
	public void AButtonImageThatTimesOutIsNotShown()
	{
		byte[] feed = File.ReadAllBytes(Path.Combine(Folder, "moreapps/house_google_update2016_11_22.xml"));
		TcpListener server = new TcpListener(IPAddress.Loopback, s_Port);
		server.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client = await server.AcceptTcpClientAsync();
				StreamReader reader = new StreamReader(client.GetStream());
				string head = reader.ReadLine();
				// Reads past the request headers up to the blank line.
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				// The button image's request is left open with no reply, so only its download can
				// time out.
				if (head.Contains("button.png")) continue;
				client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + feed.Length + "\r\nConnection: close\r\n\r\n"));
				client.GetStream().Write(feed);
				client.Close();
			}
		});
		Start();
		// Twelve seconds covers the image's timeout, after which the button has no sprite.
		Line("wait 12");
		server.Stop();
		Assert.Null(Find("More Apps Button").GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void TheMoreAppsButtonOpensTheKidLockWhoseRightAnswerTurnsPlayOffAndOpensTheStore()
	{
		Start();
		Line("tap More Apps Button");
		Assert.True(Find("KidLock").activeSelf);
		Assert.False(Find("More Apps Window").activeInHierarchy);
		Line("tap " + Answer(true));
		// The right answer deactivates the play button and shows the store window.
		Assert.False(Find("play_button").GetComponent<Button>().isActive);
		Assert.True(Find("More Apps Window").activeInHierarchy);
	}
}
