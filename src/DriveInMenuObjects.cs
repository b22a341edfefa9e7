/*
 * Stores inspector settings for moving and scaling a menu object into and out of view: delay and
 * duration values, end positions and scales, an AudioClip for each direction, and flags that
 * switch each step on or off. No method here reads these fields or changes the object, so for now
 * they are stored configuration only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DriveInMenuObjects : MonoBehaviour 
{
    #region General variables
    private Vector3 startPosition;
    private Vector3 startScale;
    private GameObject movableObject;
    #endregion

    #region DriveIn settings
    public float driveInDelayTime;
    public float driveInDuration;
    public Vector3 driveInEndPosition;
    /// <summary>
    /// A new component is set to drive in but not scale in by default, and needToDriveOut below
    /// likewise defaults to true.
    /// </summary>
    public bool needToDriveIn = true;
    public bool needToScaleIn = false;
    public float scaleInDelayTime;
    public float scaleInDuration;
    public Vector3 scaleInEndScale;
    public bool mainForSounds;
    public AudioClip driveInSound;
    public bool needToPlaySoundOnDriveIn = true;
    public bool needToPlaySOundOnDriveOut;
    public AudioClip driveOutSound;
    #endregion

    #region DriveInMenuObjectScripts settings
    public string whichScreen;
    public bool moreAppsButton = false;
    public bool updatedScreen = false;
    #endregion

    #region DriveOut settings
    public bool needToDriveOut = true;
    public float driveOutDelayTime = 0.0f;
    public float driveOutDuration;
    public bool overrideDriveOutPosition = false;
    public Vector3 driveOutEndPosition;
    public bool needToScaleOut = false;
    public float scaleOutDelayTime;
    public float scaleOutDuration;
    #endregion

    public void Reset () 
    {
        
    }
    void Start() 
    {
    }

    void Update()
    {
            // Neither branch of this test changes anything, so Update behaves the same whether
            // updatedScreen is set or not.
            if(!updatedScreen)
                    {
                            
                    }
    }

    void DriveInScaleIn()
    {
        
    }

    public void DriveOutScaleOut ()
    {
        
    }

    void DriveOut()
    {
        
    }

    void ScaleOut()
    {
        
    }

    /// <summary>
    /// Yields one null and then ends, so a caller that starts it resumes one frame later; the time
    /// argument is not read.
    /// </summary>
    IEnumerator ForseZeroScale(float time)
    {
        yield return null;
    }

} // class DriveInMenuObjects
