/*
 * Lets a scene object be picked up, dragged and dropped by touch. OnTouch lifts it on Began. On
 * Moved and Stationary it follows the finger inside the move area and probes below and beneath it
 * for a drop target. On any other phase it releases the object to a portal or to Drop. Drop either
 * adds the object to the chosen IHolder or tweens it down to the probed point, and the tween ends
 * in CompleteDrop. The phases pass state to each other through fields such as localposs, newPos,
 * destinationObject, destinationHolder and destinationPoint, and they rely on a Moving component
 * in a parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;

/// <summary>
/// Needs a Collider2D on the same object, because the active setter and SetActive switch it on and
/// off.
/// </summary>
public class Dragable :MonoBehaviour {
	public string id = "";
    public Vector3 holdpoint;
    /// <summary>
    /// Multiplier of startScale tweened to while held; 1 keeps the size unchanged.
    /// </summary>
    public float scaleOnPress = 1;
    /// <summary>
    /// Z angle in degrees tweened to on pickup; tags can add -90 or 120 to it.
    /// </summary>
    public float rotationOnPress;
    /// <summary>
    /// When set, fixedDragPosition replaces the measured grab offset, so the object sits at that
    /// fixed offset from the finger instead of where it was touched.
    /// </summary>
    public bool IsFixedDragPosition;
    public Vector2 fixedDragPosition;
    /// <summary>
    /// Vertical offset from the pivot to the object's resting base. The drop probe starts at the
    /// base, and Drop subtracts this offset so the base, not the pivot, lands on the target point.
    /// </summary>
    public float bottom;
    /// <summary>
    /// Box relative to the pivot that is kept inside moveArea while dragging; AutoSetup fills it
    /// from the collider.
    /// </summary>
    public Rect bounds = new Rect();
    /// <summary>
    /// Backing field of active; OnTouch ignores every touch while it is false.
    /// </summary>
    public bool _active = true;
    public bool isBox;
    public bool isCharacter;
    public ItemTag[] tags;
    /// <summary>
    /// Width in screen pixels of the strips at the left and right edges where a drag scrolls the
    /// manager through dragMove.x.
    /// </summary>
    private float sideSize = 200f;
	internal UnityEngine.GameObject image = null;
    public IHolder holder;
    /// <summary>
    /// A release performs a drop only while this is true; pickup sets it to true and DropIt clears
    /// it before dropping.
    /// </summary>
    public bool enabledrop = true;
    public event ThisMoved OnThisDroped;
    public event ThisMoved OnThisDropEnded;
    public event ThisMoved OnThisPickedUp;
	internal int layer;
	internal Rect moveArea;
	public Box imoveableChild;
    public IHolder[] imoveableChildList;
    public bool clickAble;
	/// <summary>
	/// When set, a release hands the object to this PortalManager instead of calling Drop.
	/// </summary>
	internal GameObject portal;
	public Color color;
	/// <summary>
	/// Target world position. During a drag it is the finger position minus localposs, with z
	/// forced to -5.
	/// </summary>
	internal Vector3 newPos;
    public AudioClip pickupSound;
    public AudioClip dropSound;
    public bool noPickUpSound;
	internal Vector3 possitionInTheBox = new Vector3();
	/// <summary>
	/// True while the finger holds the object. It blocks the self-easing in Update and lowers the
	/// probe origin.
	/// </summary>
	internal bool moving = false;
	/// <summary>
	/// Holder chosen for the next drop. It is cleared and chosen again on every Moved or Stationary
	/// touch.
	/// </summary>
	internal IHolder destinationHolder;
    /// <summary>
    /// One-shot switch read by MakeDropSound, which always sets it back to true afterwards.
    /// </summary>
    private bool needSoundOnDrop = true;
	internal Character charakter;
    /// <summary>
    /// Multiplier on the computed fall time, so values above 1 make the fall slower.
    /// </summary>
    internal float dropSpeed = 1;
	internal BoxWithItems creatorBox;
	/// <summary>
	/// Parent at Awake; pickup restores it, so a carried object leaves whatever hierarchy a holder
	/// put it in.
	/// </summary>
	internal Transform defParent;
	internal IMoveable imoveable;
    public bool useActivePoint = false;
    public Vector3 ActivePoint;
	internal IFillable ifillable;
	internal bool moveItself = false;
    public CircleCollider2D activeZone;
	internal IHolder iholder;
	/// <summary>
	/// Scale at Start; release tweens back to it after the press scale-up.
	/// </summary>
	internal Vector3 startScale;
	internal List<Dragable> currentList;
	internal Camera cameraInstance;
	internal Moving movingManager;
	internal GameObject destinationObject = null;
	private AudioSource sourse = null;
	/// <summary>
	/// Set on release. The delayed OnTouchBegin checks it, so a quick tap on a clickAble object
	/// never starts a drag.
	/// </summary>
	private bool clicked;
	internal Vector3 destinationPoint;
	private Vector3 raystart = new Vector3();
	private Vector3 rayend = new Vector3();
	internal Vector3 defPosition;
	public IHolder defHolder;
	/// <summary>
	/// Offset from the object's pivot to the finger, kept for the whole drag so the pivot does not
	/// snap to the touch point.
	/// </summary>
	private Vector2 localposs;

    /// <summary>
    /// Caches the starting parent and looks up sibling components. The non-generic
    /// GetComponent(typeof(...)) is used so that interface types such as IMoveable and IHolder can
    /// be found.
    /// </summary>
    private void Awake() {
		this.defParent = base.transform.parent;
		if (base.GetComponent<Box>()) {
			this.isBox = true;
		} else {
			this.isBox = false;
		}
		this.imoveable = (base.GetComponent(typeof(IMoveable)) as IMoveable);
		this.ifillable = (base.GetComponent(typeof(IFillable)) as IFillable);
		this.iholder = (base.GetComponent(typeof(IHolder)) as IHolder);
		this.charakter = (base.GetComponent(typeof(Character)) as Character);
	}

    /// <summary>
    /// Assigns default clips from Resources when none are set, then finds the Moving manager in a
    /// parent and reads the move area for the current position.
    /// </summary>
    private void Start() {
		if (dropSound == null) {
			dropSound = (AudioClip)(Resources.Load("sounds/Padejimas_03_w"));
		}
		if (pickupSound == null) {
			pickupSound = (AudioClip)(Resources.Load("sounds/Paemimas_01"));
		}
		this.image = base.gameObject;
		this.cameraInstance = Camera.main;
		this.movingManager = (base.gameObject.GetComponentInParent(typeof(Moving)) as Moving);
		if (this.movingManager)
        {
			this.moveArea = this.movingManager.GetArea(base.transform.position);
		}
		this.startScale = base.transform.localScale;
		this.newPos = base.transform.position;
		if (this.charakter != null) {
			this.charakter.isTakingItems = true;
		}
		// An object that is not already in a holder is registered with the manager's sort list at
		// its start position.
		if (this.holder == null) {
			this.movingManager.sortUtil.setChild(this, base.transform.position);
		}
		if (this.imoveable != null) {
			this.imoveable.Move();
		}
		if (this.imoveableChild != null) {
			this.imoveableChild.Move();
		}
        // Makes sure this object carries an ObjectType, since the drag probe of other objects
        // classifies colliders by reading that component.
        ObjectType type =base.gameObject.GetComponent<ObjectType>();
        if(type==null) base.gameObject.AddComponent<ObjectType>();


	}

    /// <summary>
    /// While held, the finger drives the position and attached objects are only kept in step.
    /// Otherwise, with moveItself set, each frame moves 40% of the remaining gap toward newPos: a
    /// gap of 1 becomes 0.6 and then 0.36. Easing stops once the gap measured before the step is
    /// under 0.01.
    /// </summary>
    private void Update() {
		if (this.moving) {
			this.moveItself = false;
			if (this.imoveable != null) {
				this.imoveable.Move();
			}
			if (this.imoveableChild != null) {
				this.imoveableChild.Move();
			}
		} else if (this.moveItself) {
			Vector3 neudaroma = this.newPos - base.transform.position;
			base.transform.position = base.transform.position + neudaroma * 0.4f;
			if (this.imoveable != null) {
				this.imoveable.Move();
			}
			if (this.imoveableChild != null) {
				this.imoveableChild.Move();
			}
			if (neudaroma.magnitude < 0.01f) {
				this.moveItself = false;
			}
		}
	}

    /// <summary>
    /// Delayed drag start used for clickAble objects. If no release arrived during the delay,
    /// dragging begins with the same 0.3 upward lift as an immediate pickup.
    /// </summary>
    private IEnumerator OnTouchBegin(float delay = 0f) {
		yield return new WaitForSeconds(delay);
		if (!this.clicked) {
			this.moving = true;
			// newPos is the finger position minus localposs, so lowering localposs.y by 0.3 raises
			// the held object 0.3 units above the grab point.
			this.localposs += new Vector2(0f, -0.3f);
		}
		yield break;
	}

    /// <summary>
    /// In-place insertion sort by ascending world z. Equal z values keep their order because the
    /// inner loop stops on &lt;=.
    /// </summary>
    public void SortColls(Collider2D[] colls) {
		for (int i = 1; i < colls.Length; i++) {
			for (int j = i; j > 0; j--) {
				if(colls[j-1].transform.position.z <= colls[j].transform.position.z) break;

				Collider2D tmp = colls[j - 1];
				colls[j - 1] = colls[j];
				colls[j] = tmp;
			}
		}
	}

    /// <summary>
    /// Dispatches on phase. Began picks the object up, Moved and Stationary drag and probe for a
    /// target, and every other phase (Ended, Canceled) releases it.
    /// </summary>
    public void OnTouch(TouchInfo touchInfo) {
		if (!this._active) {
			return;
		}
		this.cameraInstance = Camera.main;
		switch (touchInfo.phase) {

		case TouchPhase.Began:
			// Kills running tweens, such as an unfinished fall, so they do not fight the finger.
			this.RemoveAllTweens();
			this.clicked = false;
			if (this.image) {
				if (IsFixedDragPosition) {
					this.localposs = fixedDragPosition;
				} else {
					this.localposs = touchInfo.position2D - new Vector2(base.transform.position.x, base.transform.position.y);
				}
                if (!clickAble)
                {
                    moving = true;
                    localposs += new Vector2(0f, -0.3f);
                }
                else
                {
                    this.StartCoroutine(this.OnTouchBegin(0.2f));
                }
				
				// Reparents before reading the area, so GetArea sees the object's world position
				// outside any holder.
				base.transform.parent = this.defParent;
				this.moveArea = this.movingManager.GetArea(base.transform.position);
                
				iTween.ScaleTo(this.image,
                this.startScale * this.scaleOnPress,
                0.3f);
                // The first matching tag wins: rotateVerticalOnPickup turns to -90 plus
                // rotationOnPress, rotateCCForSpill to 120 plus it, otherwise just
                // rotationOnPress.
                if(TagUtil.hasTag(ItemTag.rotateVerticalOnPickup,this.tags))
                {
                    iTween.RotateTo(base.gameObject, new Vector3(0, 0, -90f + rotationOnPress), 0.5f);
                }
                else if (TagUtil.hasTag(ItemTag.rotateCCForSpill, this.tags))
                {
                    iTween.RotateTo(base.gameObject, new Vector3(0, 0, 120f + rotationOnPress), 0.5f);
                }
                else
                {
                    iTween.RotateTo(base.gameObject, new Vector3(0, 0, rotationOnPress), 0.5f);
                }
				
				// z of -5 for the carried object; a free drop tweens only x and y, so the z stays
				// as it is.
				this.newPos = new Vector3(touchInfo.position.x - this.localposs.x, touchInfo.position.y - this.localposs.y, -5);
			}
			if (this.charakter != null) {
				this.charakter.ResetPoss();
				this.charakter.animateMovement = true;
				this.charakter.isTakingItems = true;
			}
			// Let go with no move in between, it drops back where it is, into the holder it was in.
			this.destinationObject = null;
			this.destinationHolder = this.holder;
			this.destinationPoint = new Vector2(base.transform.position.x, base.transform.position.y + this.bottom);
			// The holder is told first and the field cleared afterwards, so the holder still sees
			// this item in Remove.
			if (this.holder != null) {
				this.holder.Remove(this);
				this.holder = null;
			}
			if (OnThisPickedUp != null) {
				OnThisPickedUp();
			}
			// The object's own holder is switched off while it is carried; Drop switches it back
			// on.
			if (this.iholder != null) {
				this.iholder.SetActive(false);
			}
			this.enabledrop = true;
			// Manager bookkeeping for active drags; the release branch and DropIt undo the count
			// and list entry.
			this.movingManager.sortUtil.removeFromList(this);
			this.movingManager.dragCount++;
			this.movingManager.dragableMovingObjects.Add(this);
            if (!noPickUpSound)
            {
                Moving.PlaySound(pickupSound, 1f);
			}
			break;
		case TouchPhase.Moved:
		case TouchPhase.Stationary:
			// Edge scrolling ramps from 0 at the inner border of the strip to 3 at the screen
			// edge. For example, with sideSize 200 and the finger 50 px from the right edge,
			// dragMove.x = -(1 - 50/200) * 3 = -2.25. The left strip gives positive values the
			// same way.
			if (this.cameraInstance.pixelWidth - touchInfo.touchPosition.x < this.sideSize) {
				this.movingManager.dragMove.x = -(1f - (this.cameraInstance.pixelWidth - touchInfo.touchPosition.x) / this.sideSize) * 3f;
			} else if (touchInfo.touchPosition.x < this.sideSize) {
				this.movingManager.dragMove.x = (1f - touchInfo.touchPosition.x / this.sideSize) * 3f;
			} else {
				this.movingManager.dragMove.x = 0;
			}
			
			this.newPos = new Vector3(touchInfo.position.x - this.localposs.x, touchInfo.position.y - this.localposs.y, -5);
			// For characters, the lower clamp is moved down by addVertical.y divided by
			// cameraScale.
			float additionalheigth = 0f;
			if (this.isCharacter) {
				additionalheigth = this.movingManager.addVertical.y;
			}
			// Keeps bounds inside moveArea, shifted by the manager's position. Left and bottom are
			// clamped before right and top, so a box wider than the area ends up aligned to the
			// right or top edge. Example: with moveArea.x 0, manager at x 0 and bounds.x -0.5,
			// newPos.x is at least 0.5.
			if (this.newPos.x + this.bounds.x < this.moveArea.x + this.movingManager.transform.position.x) {
				this.newPos.x = this.moveArea.x + this.movingManager.transform.position.x - this.bounds.x;
			}
			if (this.newPos.y + this.bounds.y < this.moveArea.y + this.movingManager.transform.position.y - additionalheigth / this.movingManager.cameraScale) {
				this.newPos.y = this.moveArea.y + this.movingManager.transform.position.y - this.bounds.y - additionalheigth / this.movingManager.cameraScale;
			}
			if (this.newPos.x + this.bounds.x + this.bounds.width > this.moveArea.x + this.moveArea.width + this.movingManager.transform.position.x) {
				this.newPos.x = this.moveArea.x + this.moveArea.width + this.movingManager.transform.position.x - this.bounds.width - this.bounds.x;
			}
			if (this.newPos.y + this.bounds.y + this.bounds.height > this.moveArea.y + this.moveArea.height + this.movingManager.transform.position.y) {
				this.newPos.y = this.moveArea.y + this.moveArea.height + this.movingManager.transform.position.y - this.bounds.height - this.bounds.y;
			}
			base.transform.position = this.newPos;
			// Attached movers are updated right after the position change, so they follow in the
			// same frame.
			if (this.imoveable != null) {
				this.imoveable.Move();
			}
			if (this.imoveableChild != null) {
				this.imoveableChild.Move();
			}
						// Probe origin at the object's base.
						this.raystart = new Vector2(base.transform.position.x, base.transform.position.y + this.bottom);
			// Distance to the best target found so far. It starts at the 5-unit ray length, so
			// with no target the drop point lies 5 units below the base.
			float lowestRay = 5;
			Vector3 liftRay = this.raystart;
			if (this.moving) {
				liftRay.y -= 0.05f;
			}
			// Last frame's choice is discarded, so the target always reflects the current
			// position.
			this.destinationObject = null;
			this.destinationHolder = null;
            // Collects every collider on a 5-unit line straight down from the base.
            RaycastHit2D[] hits = Physics2D.RaycastAll(liftRay, -Vector2.up, 5f);
            Collider2D[] pointHits;
            // The overlap test uses ActivePoint if enabled, otherwise a circle with activeZone's
            // radius, otherwise just the pivot.
            if (useActivePoint)
            {
                pointHits = Physics2D.OverlapPointAll(new Vector2(base.transform.position.x + ActivePoint.x, base.transform.position.y + ActivePoint.y));
            }
            else
            {
                if (activeZone != null)
                {
                    pointHits = Physics2D.OverlapCircleAll(new Vector2(activeZone.transform.position.x - activeZone.offset.x, activeZone.transform.position.y - activeZone.offset.y), activeZone.radius);
                }
                else
                {
                    pointHits = Physics2D.OverlapPointAll(new Vector2(base.transform.position.x, base.transform.position.y));
                }
            }
            // Point hits are visited in ascending z. A holder checked later cannot replace an
            // earlier pick that has lower z.
            SortColls(pointHits);
            if (hits.Length>0)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.gameObject != gameObject)
                    {
                        if (hit.collider.gameObject.CompareTag("DropArea"))
                        {
                            // Candidates of all kinds compete on the vertical gap between hit
                            // point and base, and the nearest wins. A DropArea hit leaves
                            // destinationHolder unset, so Drop looks up an IHolder on the object
                            // or its parent.
                            float dist = Mathf.Abs(hit.point.y - base.transform.position.y - this.bottom);
                            if (dist < lowestRay)
                            {
                                this.destinationObject = hit.collider.gameObject;
                                lowestRay = dist;
                                Collider2D col = hit.collider;
                            }
                        }
                        else
                        {
                            ColliderType colType = ColliderType.Undefined;
                            ObjectType objcol = hit.collider.gameObject.GetComponent<ObjectType>();
                            if(objcol!=null)colType=objcol.type;
                            switch(colType)
                            {
                                // A holder found by the ray is accepted only if it takes this tag
                                // or id and does not need overlap; overlap holders are handled by
                                // the point test below. Each accepted candidate is activated, even
                                // if a nearer one replaces it later in the loop.
                                case ColliderType.Holder:
                                    {
                                        float newDist = Mathf.Abs(hit.point.y - base.transform.position.y - this.bottom);
                                        if (newDist < lowestRay)
                                        {
                                            IHolder holder = (hit.collider.gameObject.GetComponentInParent(typeof(IHolder))) as IHolder;
                                            if (holder.CompareTag(this.tags, this.id, hit.collider) && !holder.NeedOverlap())
                                            {
                                                this.destinationObject = hit.collider.gameObject;
                                                lowestRay = newDist;
                                                Collider2D col = hit.collider;
                                                this.destinationHolder = holder;
                                                this.destinationHolder.Activate(col, this);
                                            }
                                        }
                                    }
                                    break;
                                // Seats are considered only for characters and only within 0.5
                                // units below the base.
                                case ColliderType.SittingPlace:
                                    {
                                        if (isCharacter)
                                        {
                                            float newDist = Mathf.Abs(hit.point.y - base.transform.position.y - this.bottom);
                                            if (newDist < lowestRay && newDist < 0.5f)
                                            {
                                                Chair chair;
                                                chair = (hit.collider.gameObject.GetComponentInParent(typeof(Chair)) as Chair);
                                                if (chair.CompareTag(this.tags, this.id, null))
                                                {
                                                    this.destinationObject = hit.collider.gameObject;
                                                    lowestRay = newDist;
                                                    Collider2D col = hit.collider;
                                                    this.destinationHolder = chair;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // A character table sets a target object but no holder.
                                case ColliderType.CharactersTable:
                                    {
                                        if (isCharacter)
                                        {
                                            float newDist = Mathf.Abs(hit.point.y - base.transform.position.y - this.bottom);
                                            if (newDist < lowestRay && newDist < 0.5f)
                                            {
                                                this.destinationObject = hit.collider.gameObject;
                                                lowestRay = newDist;
                                                Collider2D col = hit.collider;
                                            }
                                        }
                                    }
                                    break;
                            }
                            
                        }
                    }
                }
            }
            // Point hits come after the ray pass, so an accepted point target overrides the ray
            // choice.
            if (pointHits.Length>0)
            {
                foreach(Collider2D pointCollider in pointHits)
                {
                    if (pointCollider.gameObject != gameObject)
                    {
                        ColliderType colType = ColliderType.Undefined;
                        ObjectType type =pointCollider.gameObject.GetComponent<ObjectType>();
                        if (type != null) colType = type.type;
                        switch(colType)
                        {
                            // Calls this object's FillObject with the water's IFillable, once per
                            // frame for as long as they overlap.
                            case ColliderType.Water:
                        {
                            IFillable ip2 = (pointCollider.gameObject.GetComponentInParent(typeof(IFillable)) as IFillable);
                            if (this.ifillable != null)
                            {
                                this.ifillable.FillObject(ip2);
                            }
                        }
                                break;
                            // The reverse direction: the glass's FillObject receives this object's
                            // IFillable.
                            case ColliderType.Glass:
                        {
                             IFillable ip2 = (pointCollider.gameObject.GetComponentInParent(typeof(IFillable)) as IFillable);
                            if (this.ifillable != null)
                            {
                                ip2.FillObject(this.ifillable);
                            }
                        }
                                break;
                            // Needs both a tag match and a holder that needs overlap. If a holder
                            // is already chosen with lower z than this one, that choice stays.
                            // Setting lowestRay to 0 puts the drop point at the base itself, so
                            // there is no fall.
                            case ColliderType.Holder:
                        {
                            IHolder componentInParent = (pointCollider.gameObject.GetComponentInParent(typeof(IHolder))) as IHolder;
                            bool canDrop = componentInParent.CompareTag(this.tags, this.id, pointCollider);
                            if(canDrop)
                            {
                             canDrop =   componentInParent.NeedOverlap();
                            }
                            if(canDrop&&this.destinationHolder!=null)
                            {
                                if(this.destinationHolder.GetGameObject().transform.position.z< componentInParent.GetGameObject().transform.position.z)
                                {
                                    canDrop = false;
                                }
                            }
                            {
                                    if (canDrop)
                                {
                                    this.destinationObject = pointCollider.gameObject;
                                    lowestRay = 0f;
                                    Collider2D col = pointCollider;
                                    this.destinationHolder = componentInParent;
                                    this.destinationHolder.Activate(col, this);
                                }
                          }
                        }
                                break;
                            // Fires the trigger area once per frame for as long as the object
                            // overlaps it.
                            case ColliderType.TriggerArea:
                        {
                            TrigerArea componentInParent2 = (pointCollider.gameObject.GetComponentInParent(typeof(TrigerArea)) as TrigerArea);
                            componentInParent2.Trig(this);
                        }
                                break;
                            // Only for id colorspray: each frame the car's color moves toward the
                            // spray color by 0.5 * deltaTime, about 0.008 at 60 fps, so the change
                            // builds up over several seconds.
                            case ColliderType.Car:
                        {
                            if (this.id == "colorspray")
                            {
                                    Car car = pointCollider.gameObject.GetComponentInParent(typeof(Car)) as Car;
                                    car.SetColor(Color.Lerp(car.color, (base.gameObject.GetComponent(typeof(ColorSpray)) as ColorSpray).color, 0.5f * Time.deltaTime));
                            }
                        }
                        break;
                        // Beds take characters only, and the IHolder is read from the collider's
                        // own object, not a parent.
                        case ColliderType.Bed:
                                {
                            if (this.isCharacter)
                            {
                                    IHolder c = pointCollider.gameObject.GetComponent(typeof(IHolder)) as IHolder;
                                    bool canDrop = c.CompareTag(this.tags, this.id, pointCollider);
                                        if (canDrop)
                                    {
                                            this.destinationObject = pointCollider.gameObject;
                                            lowestRay = 0f;
                                            Collider2D col = pointCollider;
                                            this.destinationHolder = c;
                                            this.destinationHolder.Activate(col, this);
                                        }

                                    }
                                }
                                break;
                        }
                    }
                }
            }
            // The drop target is the base lowered by the winning distance. For example, a ray hit
            // 1.2 below the base gives a point 1.2 below it.
            this.rayend = this.raystart;
			this.rayend.y = this.rayend.y - lowestRay;
			this.destinationPoint = this.rayend;
			break;
		// Release: scale back, mark the click so a pending OnTouchBegin does nothing, and stop
		// holding.
		default:
			if (this.image)
            {
				iTween.ScaleTo(this.image, this.startScale, 0.2f);
			}
			this.clicked = true;
			this.moving = false;
			// A portal receives the object instead of a drop; in both cases the drag bookkeeping
			// from Began is undone.
			if (this.enabledrop) {
				if (this.portal != null) {
					this.portal.GetComponent<PortalManager>().sendObject(base.gameObject);
				} else {
					this.Drop(0f);
				}
				if (this.iholder != null) {
				}
				this.movingManager.dragCount--;
				this.movingManager.dragableMovingObjects.Remove(this);
			}
			break;
		}
	}
    private int CompareX(Collider2D itemA,Collider2D itemB)
    {
        
        return 0;

    }

    /// <summary>
    /// Release started by code rather than by the finger. enabledrop is cleared before Drop, so a
    /// later release in OnTouch skips its own drop and bookkeeping. needSoud is stored after Drop
    /// has started, so it decides the sound when MakeDropSound next runs, for example at the end of
    /// the fall tween.
    /// </summary>
    public void DropIt(bool needSoud)
    {
        if (image)
        {
            iTween.ScaleTo(image, startScale, 0.2f);
        }
        print("clickAble" +name);
        
        if (enabledrop)
        {
            
                if (portal != null)
            {
                portal.GetComponent<PortalManager>().sendObject(gameObject);
            }
            else
            {
                    enabledrop = false;
                    print("Drop" +name);
                    Drop(0f);
            }
            if (iholder != null)
            {
            }
            movingManager.dragCount--;
            movingManager.dragableMovingObjects.Remove(this);
        }
        needSoundOnDrop = needSoud;
    }

    /// <summary>
    /// Editor drawing: a line at the base, the hold point, the active point, the probe and its
    /// 5-unit reach while held, and the clamp bounds.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.DrawLine(new Vector3(base.transform.position.x-0.2f, base.transform.position.y + bottom, base.transform.position.z), new Vector3(base.transform.position.x+0.2f, base.transform.position.y + bottom, base.transform.position.z));
        Gizmos.DrawSphere(base.transform.position+holdpoint, 0.05f);
        Gizmos.color = Color.green;
        
        if (useActivePoint)
        {
            Gizmos.DrawSphere(base.transform.position + ActivePoint, 0.05f);

        }
        if(moving)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(raystart, rayend);
            Gizmos.color = Color.magenta;
            Gizmos.DrawLine(new Vector3(base.transform.position.x + 0.04f, base.transform.position.y + this.bottom, base.transform.position.z), new Vector3(base.transform.position.x + 0.04f, base.transform.position.y + this.bottom - 5f, base.transform.position.z));
        }
        
        Gizmos.color = Color.white;
        Gizmos.DrawWireCube(new Vector3(bounds.center.x, bounds.center.y) + new Vector3(base.transform.position.x, base.transform.position.y, transform.position.z), bounds.size);

    }

    /// <summary>
    /// Overload without parameters so that Invoke("Drop", ...) can call it by name.
    /// </summary>
    public void Drop() { Drop(0f); }

    /// <summary>
    /// Drops toward destinationPoint. An accepted holder takes the object directly; otherwise it
    /// falls freely.
    /// </summary>
    public void Drop(float delay)
    {
        bool dropit = false;
        // Turns the base target into a pivot target.
        destinationPoint.y -= bottom;
        float distanceToFloor = Mathf.Abs(destinationPoint.y - base.transform.position.y);
        // Fall time grows with the square root of the distance, as a fall would: 1 unit takes
        // about 0.17 s and 4 units take about 0.33 s, before dropSpeed is applied.
        float droptime = Mathf.Sqrt(distanceToFloor) / 6f;
        // A target object without a holder is looked up for an IHolder on itself and then on its
        // parent.
        if (destinationObject != null)
        {
            if (destinationHolder == null)
            {
                destinationHolder = destinationObject.GetComponent<IHolder>();
            }
            if (destinationHolder == null)
            {
                destinationHolder = destinationObject.transform.parent.gameObject.GetComponent<IHolder>();
            }
        }
        if (destinationHolder != null)
        {
            // Add reports whether the holder accepted the item; if it refused, the object falls
            // freely to the point instead.
            dropit = destinationHolder.Add(this, destinationPoint);
            if (imoveable != null) imoveable.Move();
            if (dropit)
            {
                this.holder = this.destinationHolder;
            }
        }
        // Free fall: register with the sort list, tween x and y with ease-in, call Droping on each
        // update and CompleteDrop at the end, and turn the rotation back to 0. CompleteDrop runs
        // only on this path.
        if (!dropit)
        {
            movingManager.sortUtil.setChild(this, destinationPoint);
            if (imoveable != null) imoveable.Move();
            iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
            {
                            "x",
                            this.destinationPoint.x,
                            "y",
                            this.destinationPoint.y,
                            "time",
                            droptime* dropSpeed,
                            "easetype",
                            iTween.EaseType.easeInQuad,
                            "oncomplete",
                            "CompleteDrop",
                            "oncompletetarget",
                            base.gameObject,
                            "onupdate",
                            "Droping"
            }));
            
            iTween.RotateTo(base.gameObject, new Vector3(0, 0, 0f), 0.5f);

        }
        if (OnThisDroped != null)
        {
            OnThisDroped();
        }
        // Turns back on the nested holder that was switched off at pickup.
        if(iholder!=null)
        {
            iholder.SetActive(true);
        }
    }

    /// <summary>
    /// Tween update callback that keeps attached movers in step during the fall.
    /// </summary>
    public void Droping()
    {
        if (this.imoveable != null)
        {
            this.imoveable.Move();
        }
        if (this.imoveableChild != null)
        {
            this.imoveableChild.Move();
        }
    }

    /// <summary>
    /// Second half of a shrink, move, grow sequence. It places the object at the new local
    /// position, reads the area from that local position, and grows to unit scale (not startScale).
    /// It then calls Drop after 0.5 s, using whatever destination fields are set at that point.
    /// </summary>
    public void NewPositionComplete(Vector3 destination)
    {
        base.transform.localPosition = destination;
        this.newPos = base.transform.localPosition;
        this.moveArea = this.movingManager.GetArea(base.transform.localPosition);
        iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
        {
            "x",
            1f,
            "y",
            1f,
            "z",
            1f,
            "time",
            0.5f,
            "easetype",
            iTween.EaseType.easeOutBack
        }));
        base.Invoke("Drop", 0.5f);
    }

    /// <summary>
    /// Shrinks to 0.1 over 0.5 s, then passes destination to NewPositionComplete through the
    /// tween's completion parameters.
    /// </summary>
    public void NewPosition(Vector3 destination)
    {
        iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
        {
            "x",
            0.1f,
            "y",
            0.1f,
            "z",
            0.1f,
            "time",
            0.5f,
            "easetype",
            iTween.EaseType.easeInBack,
            "oncomplete",
            "NewPositionComplete",
            "oncompleteparams",
            destination
        }));
    }

    /// <summary>
    /// Plays dropClip if one is given, otherwise dropSound, but only when dropSound is set,
    /// needSoundOnDrop is true and a character has not turned sounds off. Sound is muted for one
    /// drop at most, because the flag is always set back to true.
    /// </summary>
    public void MakeDropSound(AudioClip dropClip=null)
    {
        bool soundon = true;
        if(isCharacter && charakter.disableSounds)
        {
            soundon = false;
        }

        if (needSoundOnDrop)
        {
            if (soundon)
            {
                if (this.dropSound != null)
                {
                    if (dropClip!=null)
                    {
                        Moving.PlaySound(dropClip, 1f);
                    }
                    else
                    {
                        Moving.PlaySound(dropSound, 1f);
                    }
                    
                }
            }

        }
        needSoundOnDrop = true;
    }

    /// <summary>
    /// Called by name when the fall tween completes. Syncing newPos stops the easing in Update from
    /// pulling the object back. The holder's object gets an optional DropInBox message.
    /// </summary>
    private void CompleteDrop()
    {
        MakeDropSound();
        if (this.imoveable != null)
        {
            this.imoveable.Move();
        }
        this.newPos = base.transform.position;
        if (this.holder != null)
        {
            holder.GetGameObject().SendMessage("DropInBox", this, SendMessageOptions.DontRequireReceiver);
        }
        if (this.OnThisDropEnded != null)
        {
            this.OnThisDropEnded();
        }
        if(dropSound)
        {
        }
    }

    /// <summary>
    /// Reads the area again for the current position and passes its floor on to the attached
    /// movers.
    /// </summary>
    public void SetupNewFool()
    {
        this.moveArea = this.movingManager.GetArea(base.transform.position);
        this.SetFloor(this.moveArea);
    }

    /// <summary>
    /// DestroyImmediate removes the tweens at once, so tweens added later in the same touch
    /// handling do not run alongside the old ones.
    /// </summary>
    private void RemoveAllTweens()
    {
        iTween[] tweens = base.gameObject.GetComponents<iTween>();
        bool flag = tweens.Length > 0;
        if (flag)
        {
            foreach (iTween tween in tweens)
            {
                UnityEngine.Object.DestroyImmediate(tween);
            }
        }
    }

    /// <summary>
    /// Leaves the holder and sort list and turns the collider off. It fades alpha to 0 over time,
    /// returns the object to its creator box if there is one, and destroys it once the fade time is
    /// up.
    /// </summary>
    public void Destroy(float time = 0f)
    {
        if (this.holder != null)
        {
            this.holder.Remove(this);
        }
        this.movingManager.sortUtil.removeFromList(this);
        this.active = false;
        iTween.ColorTo(base.gameObject, new Color(1f, 1f, 1f, 0f), time);
        if (this.creatorBox)
        {
            this.creatorBox.Return(this);
        }
        UnityEngine.Object.DestroyObject(base.gameObject, time);
    }

    /// <summary>
    /// Setting it also switches the collider and the nested holder, so an inactive object can't be
    /// hit by probes.
    /// </summary>
    public bool active
    {
        get { return _active; }
        set {
            _active = value;
            this.gameObject.GetComponent<Collider2D>().enabled = value;
            if (iholder != null)
            {
                iholder.SetActive(value);
            }
        }
    }

    /// <summary>
    /// Same as the active setter, but the nested holder is changed only if includeChilds is set;
    /// the value passed in is returned.
    /// </summary>
    public bool SetActive(bool value, bool includeChilds = true)
    {
        _active = value;
        this.gameObject.GetComponent<Collider2D>().enabled = value;
        if (includeChilds && iholder != null)
        {
            iholder.SetActive(value);
        }
        return value;
    }

    /// <summary>
    /// Stores the area and passes it on to the own mover and the child box so they share the same
    /// floor.
    /// </summary>
    internal void SetFloor(Rect moveArea)
    {
        this.moveArea = moveArea;
        if (this.imoveable != null)
        {
            this.imoveable.SetFloor(moveArea);
        }
        if (this.imoveableChild != null)
        {
            this.imoveableChild.SetFloor(moveArea);
        }
    }

    /// <summary>
    /// Inspector button. It fits bounds to the collider's world box relative to the pivot, with
    /// 0.02 added on each side. For example, a collider from x -1 to 1 with the pivot at 0 gives
    /// bounds.x -1.02 and width 2.04. bottom is set 0.02 above the collider's lowest point.
    /// </summary>
    [AdvancedInspector.Inspect]
	public void AutoSetup()
	{
		Collider2D temp = GetComponent<Collider2D>();
		if ((bool)temp)
		{
			bounds.x = temp.bounds.min.x - transform.position.x - 0.02f;
            bounds.y = temp.bounds.min.y - transform.position.y - 0.02f;
			bounds.width = temp.bounds.extents.x * 2f + 0.04f;
			bounds.height = temp.bounds.extents.y * 2f + 0.04f;
			bottom = temp.bounds.center.y - transform.position.y - temp.bounds.extents.y + 0.02f;
		}
		else
		{
			Debug.LogWarning("Can't find Collider2D component");
		}
		// Start and OnTouch use the Moving manager found in a parent, so a missing one is reported
		// as an error.
		if (gameObject.GetComponentInParent<Moving>() == null)
		{
			Debug.LogError("Put UnityEngine.Object in [AllObjects] ");
		}
	}
}
