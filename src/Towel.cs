/*
 * Switches a towel between its held and dropped looks. sprPic, dirt and collpic make up the held
 * form; sprDrop and colldrop make up the dropped form. Start chooses the form from onGround, a
 * pickup from the Dragable restores the held form, and a drop switches to the dropped form.
 * Dropping onto a Box whose boxid is "towel_kn" leaves the held form in place.
 */
using UnityEngine;

public class Towel : MonoBehaviour
{
    #region 变量
    // Use this for initialization
    private Dragable drg;
    public bool onGround = false;
    public SpriteRenderer sprPic;
    public SpriteRenderer sprDrop;
    public Collider2D collpic;
    public Collider2D colldrop;
    public SpriteRenderer dirt;
    Box box;
    #endregion
    void Start()
    {
        drg = GetComponent<Dragable>();
        // Start needs a Dragable on the same object, because both handlers are attached to it
        // here.
        drg.OnThisDroped += new ThisMoved(drg_OnThisDroped);
        drg.OnThisPickedUp += new ThisMoved(drg_OnThisPickedUp);

        sprPic.enabled = !onGround;
        sprDrop.enabled = onGround;
        collpic.enabled = !onGround;
        colldrop.enabled = onGround;
        dirt.enabled = !onGround;

    }

    public void Clean()
    {
        // Alpha 0 hides the dirt while leaving it enabled. A later pickup re-enables it without
        // restoring the color, so a cleaned towel stays clean.
        dirt.color = new Color(1f, 1f, 1f, 0f);
    }
    
    void drg_OnThisPickedUp()
    {
        sprPic.enabled = true;
        dirt.enabled = true;
        sprDrop.enabled = false;
        collpic.enabled = true;
        colldrop.enabled = false;
    }

    void drg_OnThisDroped()
    {
        Box box = null;
        // A drop with no destination object counts like a non-Box target and switches to the
        // dropped form.
        if (drg.destinationObject)
        {
            box = drg.destinationObject.GetComponent<Box>();
        }

        if (box != null)
        {
            if (box.boxid != "towel_kn")
            {
                sprPic.enabled = false; dirt.enabled = false;
                sprDrop.enabled = true;
                collpic.enabled = false; colldrop.enabled = true;
            }
        }
        else
        {
            sprPic.enabled = false; dirt.enabled = false;
            sprDrop.enabled = true;
            collpic.enabled = false; colldrop.enabled = true;
        }
       
    }

	
	// Update is called once per frame
    void Update()
    {
    }
}
