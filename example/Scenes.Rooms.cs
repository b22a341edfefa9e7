// The house's room objects: floor 2 has a chest of drawers, a drum, a rattle and an easel (left)
// and a fireplace with a cat (right); floor 1 a fridge and a washer (left) and a towel shelf
// (right); the aquarium on floor 0 gets bubbles and fish. HUD buttons start the washer and put
// the cat to sleep or wake it.
using UnityEngine;

public static partial class Scenes
{
	static partial void HouseRooms()
	{
		Transform hud = GameObject.Find("Root/Hud Camera").transform;
		Transform all = GameObject.Find("AllObjects").transform;

		AudioClip Clip(string name) { return new AudioClip { name = name }; }
		// A box whose own collider is its floor.
		Box Shelf(string name, Transform parent, float x, float y, float z, float w)
		{
			return Thing(name, parent, x, y, z, w, 0.1f, ColliderType.Holder).AddComponent<Box>();
		}
		ParticleSystem Particles(string name, Transform parent, bool emitting)
		{
			ParticleSystem p = Make<ParticleSystem>(name, parent, 0f, 0f, -0.3f);
			ParticleSystem.EmissionModule emission = p.emission;
			emission.enabled = emitting;
			return p;
		}
		BoxDoors Doors(GameObject go, float openX)
		{
			BoxDoors doors = go.AddComponent<BoxDoors>();
			doors.closedDoors = Sprite(go.name + "_closed", go.transform, 0f, 0f, -0.05f).gameObject;
			doors.openDoors = Sprite(go.name + "_open", go.transform, openX, 0f, -0.05f).gameObject;
			return doors;
		}

		// Floor 2 (camera y -6.8, floor top -9.4), left. The drawer's closed collider covers its
		// box; the open one is the pulled-out front, below the box.
		Drawer drawer = Thing("drawer", all, 6.5f, -7.9f, 0.3f, 1.6f, 1.2f).AddComponent<Drawer>();
		drawer.closeColider = drawer.GetComponent<Collider2D>();
		BoxCollider2D front = Box2D(drawer.gameObject, 1.6f, 0.2f);
		front.offset = new Vector2(0f, -1.15f);
		drawer.openColider = front;
		drawer.gameObject.AddComponent<AudioSource>();
		drawer.openAudio = Clip("drawer_open");
		drawer.closeAudio = Clip("drawer_close");
		drawer.closePosition = new Vector3(0f, -0.3f, 0.2f);
		drawer.openPosition = new Vector3(0f, -0.9f, 0.2f);
		Box drawerBox = Sprite("drawer_box", drawer.transform, 0f, -0.3f, 0.2f).gameObject.AddComponent<Box>();
		drawer.drawer = drawerBox.gameObject;
		Thing("drawer_floor", drawerBox.transform, 0f, -0.05f, 0.1f, 1.4f, 0.1f, ColliderType.Holder);
		Item("sock", drawerBox.transform, 0f, 0.15f, 0f, 0.5f, 0.4f);
		drawerBox.SetActive(false); // shut, as a closed drawer leaves its box

		Dragable rattle = Item("rattle", all, 8f, -9.2f, -0.1f, 0.4f, 0.4f);
		DragableSounds rattleSounds = rattle.gameObject.AddComponent<DragableSounds>();
		rattleSounds.Pickup = Clip("rattle_shake");
		rattleSounds.DragLoop = Clip("rattle_loop");
		rattleSounds.LoopDelay = 0.3f;

		Drum drum = Thing("drum", all, 9.8f, -8.9f, 0.5f, 1f, 1f).AddComponent<Drum>();
		drum.clip = Clip("drum");
		drum.toScale = new Vector3(1.1f, 0.9f, 1f);
		drum.toMove = new Vector3(0f, 0.2f, 0f);
		drum.box = Shelf("drum_top", drum.transform, 0f, 0.5f, 0.1f, 0.9f);

		Easel easel = Thing("easel", all, 13.5f, -7.6f, 0.5f, 2.4f, 1.6f).AddComponent<Easel>();
		easel.paper = Sprite("paper", easel.transform, 0f, 0f, 0.1f).transform;
		easel.line = Sprite("line", null, 0f, 0f, 0f).transform; // the line prefab, an asset outside the house
		easel.audioS = easel.gameObject.AddComponent<AudioSource>();
		easel.audioS.clip = Clip("pencil");
		easel.particle = Particles("chalk", easel.transform, true);
		easel.selectAudio = Clip("pencil_select");
		string[] names = { "black", "red", "blue" };
		Color[] colors = { Color.black, Color.red, Color.blue };
		easel.colorsList = new ColorSelector[3];
		for (int i = 0; i < 3; i++)
		{
			ColorSelector pencil = Thing("pencil " + names[i], easel.transform, i * 0.6f - 0.6f, -1.2f, -0.1f, 0.4f, 0.4f).AddComponent<ColorSelector>();
			pencil.color = colors[i];
			pencil.easel = easel;
			easel.colorsList[i] = pencil;
		}

		// Floor 2, right: the fireplace burns what is dropped on its grate; a cat sleeps by it.
		Fire fire = Make<Fire>("fire", all, 21f, -8.9f, 0.5f);
		fire.gameObject.AddComponent<Box>();
		Thing("fire_grate", fire.transform, 0f, -0.35f, 0.1f, 1.2f, 0.1f, ColliderType.Holder);
		fire.fires = new[] { Sprite("flame 1", fire.transform, -0.2f, 0f, 0f).gameObject, Sprite("flame 2", fire.transform, 0.2f, 0f, 0f).gameObject };
		fire.maxSize = 2f;
		Item("log", all, 19.5f, -9.25f, -0.1f, 0.6f, 0.3f);

		EyeCovers eyes = Sprite("cat", all, 23.5f, -9f, 0.5f).gameObject.AddComponent<EyeCovers>();
		Sprite("eye_cover_l", eyes.transform, -0.1f, 0.2f, -0.01f);
		Sprite("eye_cover_r", eyes.transform, 0.1f, 0.2f, -0.01f);
		Thing("sleep_button", hud, -8f, -4f, 10f, 1f, 1f).AddComponent<Button>().onClick.AddListener(() => eyes.Sleep(true));
		Thing("wake_button", hud, -6.5f, -4f, 10f, 1f, 1f).AddComponent<Button>().onClick.AddListener(() => eyes.Sleep(false));

		// Floor 1 (camera y -13.6, floor top -16.2), left. The doors' collider lies in front of
		// the shelves and behind their items.
		GameObject fridgeBody = Thing("fridge", all, 5.6f, -14.9f, 0.5f, 1.4f, 2.4f);
		BoxDoors fridgeDoors = Doors(fridgeBody, -0.9f);
		Fridge fridge = fridgeBody.AddComponent<Fridge>();
		fridge.particles = Particles("fridge_sparkles", fridgeBody.transform, false);
		fridge.startClip = Clip("fridge_refill");
		Box topShelf = Shelf("fridge_shelf 1", fridgeBody.transform, 0f, 0.4f, 0.2f, 1.2f);
		Box bottomShelf = Shelf("fridge_shelf 2", fridgeBody.transform, 0f, -0.5f, 0.2f, 1.2f);
		Item("milk", topShelf.transform, 0f, 0.3f, -0.3f, 0.4f, 0.5f);
		Item("cheese", bottomShelf.transform, 0f, 0.2f, -0.3f, 0.5f, 0.3f);
		fridgeDoors.allboxes = new[] { topShelf, bottomShelf };

		LoundryWasher washer = Sprite("washer", all, 14f, -15.5f, 0.5f).gameObject.AddComponent<LoundryWasher>();
		washer.thisAnimation = washer.gameObject.AddComponent<Animation>();
		washer.animation_clip = new AnimationClip { name = "wash" };
		washer.thisAnimation.AddClip(washer.animation_clip, "wash");
		washer.thisAudio = washer.gameObject.AddComponent<AudioSource>();
		washer.thisAudio.clip = Clip("washing");
		washer.thisAudio.loop = true;
		washer.particle = Particles("foam", washer.transform, false);
		washer.particleStars = Particles("clean_stars", washer.transform, false);
		washer.cleanSound = Clip("clean");
		washer.doors = Doors(Thing("washer_door", washer.transform, 0f, 0.05f, -0.1f, 1f, 1f), 0.9f);
		washer.box = Shelf("washer_drum", washer.transform, 0f, -0.4f, 0.2f, 0.8f);
		washer.doors.allboxes = new[] { washer.box };
		Thing("washer_button", hud, -5f, -4f, 10f, 1f, 1f).AddComponent<Button>().onClick.AddListener(washer.StartWasher);

		// Floor 1, right: towels on the towel shelf ("towel_kn") keep their held look. The
		// dropped look's collider comes first, so a towel in the shut washer is out of reach.
		Box towelShelf = Shelf("towel_shelf", all, 18.5f, -15.2f, 0.6f, 1.6f);
		towelShelf.boxid = "towel_kn";
		for (int i = 1; i <= 2; i++)
		{
			GameObject go = Make("towel " + i, towelShelf.transform, i * 0.8f - 1.2f, 0.45f, -0.7f);
			BoxCollider2D drop = Box2D(go, 0.8f, 0.2f);
			drop.offset = new Vector2(0f, -0.3f);
			Towel towel = go.AddComponent<Towel>();
			towel.colldrop = drop;
			towel.collpic = Box2D(go, 0.5f, 0.8f);
			towel.sprPic = Sprite("towel_pic", go.transform, 0f, 0f, 0f);
			towel.sprDrop = Sprite("towel_drop", go.transform, 0f, -0.3f, 0f);
			towel.dirt = Sprite("towel_dirt", go.transform, 0f, 0f, -0.01f);
			Dragable drg = go.AddComponent<Dragable>();
			drg.id = "towel";
			drg.AutoSetup();
		}

		// Floor 0, right: the aquarium bubbles where it is tapped; fish swim in it.
		Transform aquarium = all.Find("aquarium");
		Aq aq = aquarium.gameObject.AddComponent<Aq>();
		aq.particle = Make<ParticleSystem>("bubbles", aquarium, 0f, -0.6f, -0.1f);
		aq.tykst = Clip("bubbles");
		for (int i = 1; i <= 2; i++)
		{
			Fish fish = Sprite("fish " + i, aquarium, i * 0.5f - 0.75f, i * 0.4f - 0.6f, -0.05f).gameObject.AddComponent<Fish>();
			fish.MinX = -0.7f;
			fish.MaxX = 0.7f;
			fish.speed = 0.4f * i;
		}
	}
}
