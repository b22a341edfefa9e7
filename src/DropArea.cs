/*
 * Acts as a drop slot that holds at most one draggable item. A matching item is accepted only
 * while dragItem is empty, is tweened onto the slot, and is finished off in a completion callback.
 * Add fills dragItem and Remove clears it, and the OnThisDroped and OnThisPickedUp events report
 * each change.
 */
using UnityEngine;

[AddComponentMenu("Project/DropArea")]

public class DropArea : MonoBehaviour, IHolder
	{
		public string acceptId;
        public bool requireOverlaping = true;
        
		public Dragable dragItem;
    
        public bool fade;

        public AudioClip DropSound;

        public float rotateTo;

        public float zOffset=0;

        public bool changeParent=false;

        public delegate void ItemDroped();

        public event ItemDroped OnThisDroped;
    
        public event ItemDroped OnThisPickedUp;

		public void Start ()
		{
			// An item assigned in the inspector is snapped onto the slot at once, offset by
			// zOffset on z, and claimed by setting its holder.
			if (dragItem != null)
            {
                dragItem.gameObject.transform.position = transform.position + new Vector3(0, 0, zOffset);
                dragItem.holder = this;
                if (TagUtil.hasTag(ItemTag.rotateVertical, dragItem.tags))
                    dragItem.transform.rotation = Quaternion.Euler(0, 0, -90);
            }
		}

		public bool CompareTag (ItemTag[] tags, string id, Collider2D collider=null)
		{
            // The tags and collider are ignored: only an empty slot and an exact id match accept,
            // so an occupied slot refuses every item.
            return dragItem == null && id == acceptId;
		}

		public bool Add (Dragable drg, Vector3 dstinationPoint)
		{
			if (dragItem != null) return false;
            dragItem = drg;
			dragItem.holder = this;
            print("StartDropArea" + DropSound);
			// The z target sits a hair nearer the camera than the slot. OnThisDroped fires only
			// from the completion callback after this 0.3 s move, not here.
			iTween.MoveTo (dragItem.gameObject, iTween.Hash ("x", transform.position.x, "y", transform.position.y, "z", transform.position.z - 0.000001f, "time", 0.3f, "oncomplete", "CompleteDropAreaThis", "easetype", iTween.EaseType.easeOutQuad, "oncompletetarget", gameObject));
            // Zero doubles as no rotation. A value of 90 turns the item to 90 degrees over 0.5 s,
            // while 0 leaves its rotation as it is.
            if(rotateTo != 0)
                    iTween.RotateTo(dragItem.gameObject, new Vector3(0, 0, rotateTo), 0.5f);
			return true;
		}

		public void Remove (Dragable drg)
		{
			// Clears the slot whatever drg is passed.
			dragItem = null;
			if (OnThisPickedUp != null) 
				OnThisPickedUp ();
		}
        
        public void Activate(Collider2D c, Dragable drg)
        {
        }
        
        #region progress

        void CompleteDropAreaThis()
        {
            print("CompleteDropArea" + DropSound);
            if(DropSound)
            {
                dragItem.MakeDropSound(DropSound);
            }
                
            if (changeParent)
            {
                dragItem.defParent = dragItem.transform.parent;
                dragItem.transform.parent = this.transform;
            }
            
            
            if (OnThisDroped != null)
                OnThisDroped();
        }

        public void SetActive(bool active)
        {
            if (dragItem)
            {
                dragItem.active = active;

                if (fade)
                {
                    Color c = dragItem.GetComponent<SpriteRenderer>().color;
                    if (active) c.a = 1;
                    else c.a = 0;
                    iTween.ColorTo(dragItem.gameObject, c, 0.3f);
                }
            }
        }
        
		public bool NeedOverlap ()
		{
            return requireOverlaping;
		}

        #endregion
        
        public GameObject GetGameObject()
        {
            return gameObject;
        }
    }
