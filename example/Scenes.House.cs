// The house: the Moving object ("AllObjects") with four floors of two rooms, the elevator, the
// floor buttons, an "Over" object and one thing of each kind a child drags, drops and taps.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A placeholder sprite.</summary>
	static SpriteRenderer Sprite(string name, Transform parent, float x, float y, float z)
	{
		SpriteRenderer sr = Make<SpriteRenderer>(name, parent, x, y, z);
		sr.sprite = new Sprite { name = name };
		return sr;
	}

	/// <summary>A placeholder sprite with a collider; type marks what it is to a dragged item.</summary>
	static GameObject Thing(string name, Transform parent, float x, float y, float z, float w, float h, ColliderType type = ColliderType.Undefined)
	{
		GameObject go = Sprite(name, parent, x, y, z).gameObject;
		Box2D(go, w, h);
		if (type != ColliderType.Undefined) go.AddComponent<ObjectType>().type = type;
		return go;
	}

	/// <summary>A thing a child drags, its bounds set with AutoSetup.</summary>
	static Dragable Item(string name, Transform parent, float x, float y, float z, float w, float h)
	{
		Dragable drg = Thing(name, parent, x, y, z, w, h).AddComponent<Dragable>();
		drg.id = name;
		drg.scaleOnPress = 1.2f;
		drg.AutoSetup();
		return drg;
	}

	static partial void HouseMain()
	{
		Transform hud = GameObject.Find("Root/Hud Camera").transform;
		GameObject.Find("Root/Main Camera").AddComponent<ZoomManager>();
		Moving moving = Make<Moving>("AllObjects");
		Transform all = moving.transform;
		moving.commonAudioSource = all.gameObject.AddComponent<AudioSource>();
		moving.minimumH = 0f;
		moving.maximumH = 17f;
		moving.maximumV = 20.4f;
		moving.floorDimensions = new Rect[4];
		moving.CharsTable = Make<CharacterSelect>("CharsTable", all).gameObject;

		void LiftButton(string name, Transform stop, bool up)
		{
			GameObject button = Thing(name, stop, 2.5f, up ? 0.5f : -0.5f, -0.2f, 0.8f, 0.8f);
			button.AddComponent<AudioSource>();
			button.AddComponent<ElevatorButton>().goUp = up;
		}
		Glass GlassItem(string name, float x, float fill)
		{
			Dragable drg = Item(name, all, x, -22.6f, 0f, 0.6f, 0.8f);
			drg.gameObject.AddComponent<ObjectType>().type = ColliderType.Glass;
			Glass glass = drg.gameObject.AddComponent<Glass>();
			glass.fill = fill;
			glass.water = Make<SpriteRenderer>(name + "_water", drg.transform);
			glass.water.color = new Color(1f, 1f, 1f, fill);
			return glass;
		}

		Thing("up_button", hud, 8f, 1.5f, 10f, 1f, 1f).AddComponent<Button>();
		Thing("down_button", hud, 8f, -1.5f, 10f, 1f, 1f).AddComponent<Button>();
		Thing("Over", all, 10f, -15.8f, 3f, 4f, 0.6f).tag = "Over";

		// Floor n (0 lowest) has the camera at y -(3 - n) * 6.8; its rooms meet at camera x 8.5.
		// Items are held at most 4.8 above its foot, so the 5 long drop ray reaches the floor.
		LiftasManager lift = Make<LiftasManager>("LiftasManager", all);
		lift.sourse = lift.gameObject.AddComponent<AudioSource>();
		for (int n = 0; n < 4; n++)
		{
			float y = -(3 - n) * moving.step;
			moving.floorDimensions[n] = new Rect(-8.9f, y - 3.4f, 34.8f, 4.8f);
			Thing("Floor " + (n + 1), all, 8.5f, y - 3f, 1f, 34.8f, 0.8f).tag = "DropArea";
			Transform stop = Make("Liftas " + (n + 1), lift.transform, 1.5f, y - 1f, 2f).transform;
			stop.gameObject.AddComponent<ElevatorStop>();
			Make("liftas_durys_L", stop, -1f, 0f, -0.1f);
			Make("liftas_durys_R", stop, 1f, 0f, -0.1f);
			if (n < 3) LiftButton("lift_up " + (n + 1), stop, true);
			if (n > 0) LiftButton("lift_down " + (n + 1), stop, false);
		}
		Transform box = Make<Box>("elevator_box", lift.transform, 1.5f, -1f, 2f).transform;
		Thing("elevator_floor", box, 0f, -1.5f, 0f, 3f, 0.2f, ColliderType.Holder);

		// Floor 0, left: seen from camera x 8.5.
		Item("ball", all, 7f, -22.6f, 0f, 0.8f, 0.8f);
		Thing("ball_slot", all, 7f, -19.5f, 0.5f, 1f, 1f, ColliderType.Holder).AddComponent<DropArea>().acceptId = "ball";
		Dragable kid = Item("kid", all, 10.5f, -22.5f, 0f, 0.8f, 1f);
		kid.isCharacter = true;
		Character character = kid.gameObject.AddComponent<Character>();
		character.standing = kid.GetComponent<SpriteRenderer>().sprite;
		character.sitting = new Sprite { name = "kid_sit" };
		Thing("seat", Make<Chair>("chair", all, 12.5f, -21.9f, 0.5f).transform, 0f, -0.6f, 0f, 1f, 0.2f, ColliderType.SittingPlace);
		Thing("bed", all, 5f, -22.5f, 0.5f, 1.2f, 0.4f, ColliderType.Bed).AddComponent<Chair>();
		Thing("portal", all, 14.5f, -21.5f, 0.5f, 1f, 2f).AddComponent<PortalManager>().destination = new Vector3(9f, -22.6f, 0f);

		// Floor 0, right: seen from camera x 17.
		Thing("car", all, 16.5f, -22.6f, 0.5f, 1.5f, 0.8f, ColliderType.Car).AddComponent<Car>();
		Dragable spray = Item("spray", all, 18.2f, -22.6f, 0f, 0.4f, 0.8f);
		spray.id = "colorspray";
		spray.gameObject.AddComponent<ColorSpray>();
		GlassItem("glass", 19.2f, 0f);
		GlassItem("jug", 20.2f, 1f).GetComponent<Dragable>().tags = new[] { ItemTag.rotateCCForSpill };
		Thing("tap", all, 21.2f, -20.5f, 0.5f, 0.4f, 2f, ColliderType.Water);
		Dragable food = Item("fish_food", all, 22.4f, -22.6f, 0f, 0.6f, 0.8f);
		food.gameObject.AddComponent<FeedFish>().particle = food.gameObject.AddComponent<ParticleSystem>();
		Thing("aquarium", all, 23.8f, -19.5f, 0.5f, 2f, 1.5f, ColliderType.TriggerArea).AddComponent<TrigerArea>();

		// Floor 3, beside the elevator where it starts: a toy box that gives out a block.
		Transform toyBox = Make<Box>("toy_box", all, 6f, -2f, 1f).transform;
		toyBox.gameObject.AddComponent<BoxWithItems>();
		Thing("toy_box_floor", toyBox, 0f, -0.5f, 0f, 2f, 0.2f, ColliderType.Holder);
		Dragable block = Item("block", toyBox, 0f, -0.1f, -1.1f, 0.6f, 0.6f);

		// HUD buttons wired in the scene to Moving.GotoPoint (a point in floor 2, right) and to
		// Dragable.Destroy on the block.
		Thing("goto_button", hud, -8f, 1.5f, 10f, 1f, 1f).AddComponent<Button>().onClick.AddListener(() => moving.GotoPoint(new Vector3(20f, -6.8f, 0f)));
		Thing("trash_button", hud, -8f, -1.5f, 10f, 1f, 1f).AddComponent<Button>().onClick.AddListener(() => block.Destroy(0.5f));
	}
}
