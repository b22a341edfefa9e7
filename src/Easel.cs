/*
 * Lets a touch draw strokes by laying short stretched line sprites between sampled points. Press
 * starts a stroke through StartDraw, which stores the touch, raises the shared Moving manager's
 * dragCount and clears its moving flag. FixedUpdate then follows that finger by id to place
 * segments, move the particles and set the sound volume from the stroke speed. Release or
 * ReleaseOutside ends the stroke and lowers dragCount. Only points inside the easel's collider
 * draw, and the oldest segments are destroyed once more than linesCount exist.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Easel : MonoBehaviour, IClickable {

    public int linesCount = 10;

    public ColorSelector[] colorsList;
    public ColorSelector currentColor;
    private TouchInfo currentTouch;
    internal Moving movingManager;
    private bool drawupdate;
    public Transform line;
    public Transform paper;
    public float SoundVolume = 1;
    private List<Transform> allLines;
    private Vector3 lastPoint;
    private Vector3 lastPosition;
    private bool isLastPoint;
    public AudioSource audioS;
    private float _soundVolume;
    public ParticleSystem particle;
    public AudioClip selectAudio;

    // Use this for initialization
    void Start () {
        currentColor = colorsList[0];
        onColorCnage(currentColor);
        movingManager = gameObject.GetComponentInParent<Moving>();
        allLines = new List<Transform>();
        ParticleSystem.EmissionModule emission = particle.emission;
        emission.enabled = false;
        particle.startColor = currentColor.color;
	}

    // Update is called once per frame
    void FixedUpdate () {
        if (drawupdate)
        {
                // The touch is looked up again each step by finger id. If the manager returns
                // null, the step is skipped, but drawing stays on until a release.
                TouchInfo t = movingManager.GetTouchInfoById(currentTouch.fingerId);
                if(t != null){
                    Vector3 pos = t.position;
                    bool isOverlap = GetComponent<Collider2D>().OverlapPoint(new Vector2(pos.x, pos.y));
                    particle.transform.position = new Vector3(pos.x, pos.y, -0.5f);
                    if (isOverlap)
                    {
                        if (isLastPoint)
                        {
                            Vector3 delta = pos - lastPoint;
                            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so this is
                            // the pointer speed in units per second.
                            Vector3 deltaPos = (pos - lastPosition)/Time.deltaTime;
                            // Volume moves halfway toward speed/10, capped at 1. At 4 units per
                            // second from silence, it goes 0.2, then 0.3, then 0.35, and so on
                            // toward 0.4.
                            _soundVolume = _soundVolume + (Mathf.Min(deltaPos.magnitude / 10, 1) - _soundVolume) * 0.5f;
                            audioS.volume = _soundVolume * SoundVolume;
                            lastPosition = pos;
                            // A segment is laid only after the point has moved more than 0.1
                            // units, so small jitters spawn no sprites.
                            if (delta.magnitude > 0.1f)
                            {
                                Transform newLine = (Transform)Instantiate(line, lastPoint + delta / 2.0f, Quaternion.identity);
                                newLine.GetComponent<SpriteRenderer>().color = currentColor.color;
                                newLine.parent = paper.transform;
                                // Length scales in steps of 0.2: a delta of 0.5 units gives an x
                                // scale of 2.5, centred on the midpoint and turned by atan2 in
                                // degrees.
                                newLine.localScale = new Vector3(delta.magnitude / 0.2f, 1, 1);
                                newLine.rotation = Quaternion.Euler(0, 0, (float)Math.Atan2(delta.y, delta.x) / Mathf.PI * 180f);
                                newLine.localPosition = new Vector3(newLine.localPosition.x, newLine.localPosition.y, 0);
                                allLines.Add(newLine);
                                lastPoint = pos;
                            }
                        }
                        else
                        {
                            // The first sample inside the collider only sets the anchor.
                            // isLastPoint is not cleared when the touch leaves, so on return the
                            // next segment starts from the last point drawn inside.
                            lastPoint = pos;
                            isLastPoint = true;
                        }
                        // Segments are removed oldest first: with linesCount 10, the 11th segment
                        // causes the first one to be destroyed.
                        if (allLines.Count > linesCount)
                        {
                            Transform newLineToDelete = allLines[0];
                            allLines.RemoveAt(0);
                            Destroy(newLineToDelete.gameObject);
                        }
                    }
                    
                }    
            
        }
    }

    public void onColorCnage(ColorSelector newColor)
    {
        // Unselect runs on the old colour before Select on the new one. In Start both are
        // colorsList[0], so that colour ends up selected.
        currentColor.Unselect();
        newColor.Select();
        currentColor = newColor;
    }

    public void Press(TouchInfo ti)
    {
        StartDraw(ti);
    }

    public void StartDraw(TouchInfo ti)
    {
        Vector3 pos = ti.position;
        bool isOverlap = GetComponent<Collider2D>().OverlapPoint(new Vector2(pos.x, pos.y));
        if (isOverlap)
        {
            isLastPoint = true;
            lastPoint = ti.position;
        } else
        {
            isLastPoint = false;
        }
        ParticleSystem.EmissionModule emission = particle.emission;
        emission.enabled = true;
        currentTouch = ti;
        drawupdate = true;
        movingManager.dragCount++;
        movingManager.moving = false;
        audioS.Play();
        audioS.volume = 0;
        lastPosition = ti.position;
    }

    public void ReleaseOutside(TouchInfo ti)
    {
        drawupdate = false;
        movingManager.dragCount--;
        audioS.Stop();
        ParticleSystem.EmissionModule emission = particle.emission;
        emission.enabled = false;
    }

    public void Release(TouchInfo ti)
    {
        print("Release");
        drawupdate = false;
        movingManager.dragCount--;
        audioS.Stop();
        ParticleSystem.EmissionModule emission = particle.emission;
        emission.enabled = false;
    }
}
