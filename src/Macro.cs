using System;
using UnityEngine;

[Serializable]
public class Macro : MonoBehaviour
{
    private float playbackPeriodDelay = 5;
    private float inputPeriodDelay = 10;
    
    private int myPlayerMask = 1048576;
    
    public Transform prefabRigidbodyDragger;
    
    public Transform ultraParent;
    
    public UnityScript.Lang.Array rigidbodyDraggers = new UnityScript.Lang.Array();
    
    //;this flag is responsible for the period of input
    private bool inputPeriodTime;
    
    public float inputPeriodDelayCountdown;
    
    private float nextTriggerInput;
    
    private bool playbackPeriodTime;
    
    private float nextTriggerPlayback;
    
    private bool tryOutInProgress;
    
    private float nextTriggerPlaybackSequence;
    
    public Texture recordingTexture;
    
    //;hmm what do you know, that Schleifen in Unity becomes useful. 
    //; to slightly add some confusion, this way, this code can use
    //; existing objects / objects that xisted before the game wad started.
    //; if anything gets tagged, or an object moves during simulation time,
    //; this code will know, and keep the Snapshot in consistency with that fact.
    //; an essential trick!
    public virtual void Start()
    {
        foreach(var x in ultraParent)
        {
            (x as Transform).gameObject.AddComponent("Snapshot");
        }
        
        StartGame();
    }
    
    public virtual void StartGame()
    {
        StartPeriodForInput();
    }
    
    public virtual void Update()
    {
        //;any pause
        if (Input.GetKeyDown("e"))
        {
            Debug.Break();
        }
        //; component 1 of macro 1 
        
        //;Timer checks if proceed.
        //; Can change only from Update
        if (inputPeriodTime && TimerPeriodForInput())
        {
            inputPeriodTime = false;
            //;After input period started a playback period.
            //; Can change only from Update
            StartPeriodForPlay();
        }
        
        //;Timer checks if proceed.
        //; Can change only from Update
        if (playbackPeriodTime && TimerPeriodForPlayback())
        {
            playbackPeriodTime = false;
            //;after playback period -> input period
            //; Can change only from Update
            StartPeriodForInput();
        }
        
        
        //;Should the player "shoot a rigidbodyDragger"
        if (inputPeriodTime && Input.GetMouseButtonDown(0))
        {
            //; if so raycast
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),
                                out hit, 
                                100))
            {
                //; in case the raycast hits create a new rigidbodyDragger
                var dragger = Instantiate(prefabRigidbodyDragger, hit.point, Quaternion.identity) as Transform;
                //; give him the most basic attributes
                (dragger.GetComponent(typeof(RigidbodyDragger)) as RigidbodyDragger).
                GetCreated(hit.point, hit.distance, hit.rigidbody);
                //; compensate for other rigidbodies movements during input
                RestoreRB();
                
                //;After spawning, start recording the behaviour
                PlayRigidbodyDraggers();
                
                //; flag that palyers tries out the setup right now 
                //; so that update doesn't stash random snapshots
                tryOutInProgress = true;
                nextTriggerPlaybackSequence = Time.time + playbackPeriodDelay;
            }
        }
        
        //;if the try is in progress, do stuff about it
        if (tryOutInProgress && TimerPlaybackSequenceInInputPeriod())
        {
            //;if player decides to Macro.Update the history in advance,
            //; move the snapshot accoringly
            foreach(var x in ultraParent)
            {
                //;the paren could have also objects with no rigidbody,
                //; it means that the trigger returns null, this takes care of it.
                var snapshot = (x as Transform).GetComponent(typeof(Snapshot)) as Snapshot;
                if (snapshot)
                {
                    snapshot.RestoreTr();
                }
            }
        }
    }
    
    public virtual void StartPeriodForInput()
    {
        //; if something was changed in the past, drop this change
        StopRigidbodyDraggers();
        
        //;at the beggining of a new cycle destroy all of the characters
        foreach (var x in rigidbodyDraggers)
        {
            Destroy((x as Component).gameObject);
        }
        //;Clears them out of the array. 
        rigidbodyDraggers.Clear();//;one may want it for replaying multiple times
        
        //;Save in the updated point
        SaveSnapshot();
        
        //;timestamps
        inputPeriodTime = true;
        nextTriggerInput = Time.time + inputPeriodDelay;
    }
    
    public virtual void RestoreRB()
    {
        foreach(var x in ultraParent)
        {
            var snapshot = (x as Transform).GetComponent(typeof(Snapshot)) as Snapshot;
            if (snapshot)
            {
                snapshot.RestoreRb();
            }
        }
    }
    
    public virtual void StartPeriodForPlay()
    {
        //;timestamps
        nextTriggerPlayback = Time.time + playbackPeriodDelay;
        playbackPeriodTime = true;
        
        //; the snapshot is loaded as everything would "normaly work"
        RestoreRB();
        foreach(var x in ultraParent)
        {
            var snapshot = (x as Transform).GetComponent(typeof(Snapshot)) as Snapshot;
            if (snapshot)
            {
                (x as Transform).rigidbody.isKinematic = false;
                snapshot.Restoree();
            }
        }
        
        //; All of the objects that recorded and tagged themselves into the
        //; inputPeriod, now start playing it back.
        PlayRigidbodyDraggers();
    }
    
    public virtual void SaveSnapshot()
    {
        //;save all of the transfoms.
        foreach(var x in ultraParent)
        {
            var snapshot = (x as Transform).GetComponent(typeof(Snapshot)) as Snapshot;
            if (snapshot)
            {
                snapshot.Savee();
                //;CheckCShapCheck, ang ang, if state isn't kinemati
                //; it flips out its state to kinematic
                (x as Transform).rigidbody.isKinematic = true;
            }
        }
    }
    
    public virtual void PlayRigidbodyDraggers()
    {
        foreach(var x in rigidbodyDraggers)
        {
            ((x as Component).
            GetComponent(typeof(RigidbodyDragger)) as RigidbodyDragger).
            ReplayMovement();
        }
    }
    
    public virtual void StopRigidbodyDraggers()
    {
        foreach(var x in rigidbodyDraggers)
        {
            ((x as Component)
            .GetComponent(typeof(RigidbodyDragger)) as RigidbodyDragger).
            restoreReady = false;
        }
    }
    
    public virtual bool TimerPeriodForInput()
    {
        inputPeriodDelayCountdown = nextTriggerInput - Time.time;
        
        return (Time.time >= nextTriggerInput);
    }
    
    public virtual bool TimerPeriodForPlayback()
    {
        //; useful, mark endling in simulation. Not useful and very chaotic
        //; Managing is not easy
        if (Time.time >= nextTriggerPlayback)
        {
            print("end of playback period");
            return true;
        }
        return false;
    }
    
    public virtual bool TimerPlaybackSequenceInInputPeriod()
    {
        //;if the try ended decide if proceed or not
        if (Time.time >= nextTriggerPlaybackSequence)
        {
            tryOutInProgress = false;
            return true;
        }
        return false;
    }
    public virtual void OnGUI()
    {
        if(inputPeriodTime)
        {
            GUI.DrawTexture(
            new Rect(10, 10, 45, 45), recordingTexture);
        }
    }
}
