/*
 * Records the target's position at fixed intervals while the left mouse button is held, then
 * replays those points onto targetRestore at the same interval after release. Update drives both
 * phases through flags: StartSaving and StopSaving bracket the recording and measure its length,
 * StartRestoring turns that length into a deadline, and Restoring hands back one point per
 * interval.
 */
using System;
using UnityEngine;

[Serializable]
public class test_savingInput : MonoBehaviour
{
    public float debugTimeCounterUpdate;

    public float debugTimeCounterDelay;
    
    bool keepSaving = false;

    float startedSavingAt = 0;
    
    float stoppedSavingAt = 0;
    
    float overallLength = 0;
    
    public float xDelay = 0.2f;
    
    private float nextSaveTrigger;
    
    public UnityScript.Lang.Array savingArray = new UnityScript.Lang.Array();
    
    public Transform target;
    
    public Transform targetRestore;
    
    float startedRestoringAt = 0;
    
    bool keepRestoring = false;

    float shouldStopRestoringAt = 0;
    
    public Vector3 varToReturn;
     
    private int countRestore;
     
    private float nextRestoreTrigger;
     
    public int distanceKamera = 10;
    
    public virtual void Update()
    {
        print("frame delay " + (Time.time - debugTimeCounterUpdate));
        if (Input.GetMouseButtonDown(0))
        {
            StartSaving();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            StopSaving();
            StartRestoring();
        }
        
        // Saving takes precedence, so pressing the button during playback pauses it until the next
        // release restarts it.
        if (keepSaving)
        {
            Saving();
        }
        else if (keepRestoring)
        {
            if (Restoring())
            { 
                targetRestore.position = varToReturn;
                print("X delay " + (Time.time - debugTimeCounterDelay));
                        //; there's some delay bitch
                        debugTimeCounterDelay = Time.time;
            }
        }
        
        // The target moves only after sampling, so each saved point is its position from the
        // previous frame.
        target.position = DebugPoruszanieKulki();
        debugTimeCounterUpdate = Time.time;
    }
    
    public virtual void StartSaving()
    {
        startedSavingAt = Time.time;
        
        keepSaving = true;
        // Zero makes the first Saving call record at once, since Time.time is never negative.
        nextSaveTrigger = 0;
        savingArray.Clear();
    }
    
    public virtual void StopSaving()
    {
        keepSaving = false;
        
        stoppedSavingAt = Time.time;
        
        // Example: a press at 3.0 and a release at 4.0 give 1.0, so playback is allowed one
        // second.
        overallLength = stoppedSavingAt - startedSavingAt;
    }
    
    public virtual void Saving()
    {
        if (Time.time >= nextSaveTrigger)
        {
            print("saved point");
            nextSaveTrigger = Time.time + xDelay;
            savingArray.Add(target.position);
        }
    }
    
    public virtual void StartRestoring()
    {
        startedRestoringAt = Time.time;
        
        shouldStopRestoringAt = Time.time + overallLength;
        
        keepRestoring = true;
        // Zero lets the first point apply on the first Restoring call.
        nextRestoreTrigger = 0;
        countRestore = 0;
    }
    
    public virtual bool Restoring()
    {
        // The time limit ends playback even if points remain.
        if (Time.time >= shouldStopRestoringAt)
        {
            //; so uh, if it never ended this will stop the cycle. This might fuck up other stuff tho
            keepRestoring = false;
            return false;
        }
        
        if (Time.time >= nextRestoreTrigger)
        {
            // Example: with xDelay 0.2 and a one second hold, about five or six points were saved,
            // and they replay at the same spacing.
            nextRestoreTrigger = Time.time + xDelay;
            
            // countRestore indexes the next sample. Reaching Count below stops playback before any
            // index past the end is read.
            varToReturn = (Vector3)savingArray[countRestore];
            countRestore++;
            
            //; so a safe mechanism if the player decides to save for too long.
            //; technicall the palyer has already chosen the maximal time of record
            if (countRestore == savingArray.Count)
            {
                keepRestoring = false;
                print("stopped cause of count\n" +
                " countRestore = " + countRestore + 
                " savingArray.Count = " + savingArray.Count);
            }
                        
            return true;
        }
        return false;
    }
    
    public virtual Vector3 DebugPoruszanieKulki()
    {
        // The z value is the distance in front of the camera, so the target moves on a surface
        // distanceKamera units away.
        return Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x, 
            Input.mousePosition.y, 
            distanceKamera));

    }
}
