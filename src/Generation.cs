/*
 * Fills a grid with randomly chosen, rotated, scaled and mirrored copies of prefabs from bonez,
 * and centres the main camera on the grid. Start builds the first layout and each left click
 * rebuilds it: RandomBonez destroys every object it spawned last time, tracked in bonezDrawn,
 * before building anew. Escape quits.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Generation : MonoBehaviour
{
    public Transform[] bonez;

    /// <summary>
    /// Default style, so the box is drawn with no background.
    /// </summary>
    private GUIStyle styl = new GUIStyle();

    public int bonezNumb = 4;

    public int howManyRows = 10;

    public int howManyCollumns = 10;

    private bool possibleFlip = true;

    public int distance = 4;

    /// <summary>
    /// Every object spawned by the last RandomBonez, kept so the next call can remove them.
    /// </summary>
    public UnityScript.Lang.Array bonezDrawn = new UnityScript.Lang.Array();

    /// <summary>
    /// Left at the last grid cell after RandomBonez, which the camera placement relies on.
    /// </summary>
    private Vector3 posBone = Vector3.zero;

    public Rect rectButton = new Rect(5, 5, 75, 18);

    public new virtual void Start()
    {
        RandomBonez(bonezNumb);
    }

    public new virtual void Update()
    {
        if (Input.GetMouseButtonDown(0)) RandomBonez(bonezNumb);
        if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
    }

    public virtual void RandomBonez(int bonezNumber)
    {
        object drawn;
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(bonezDrawn);
        while (enumerator.MoveNext()) {
            drawn = enumerator.Current;
            {
                // Elements are looked up dynamically; the GameObject is destroyed, not just the
                // Transform.
                object drawnObject = UnityRuntimeServices.GetProperty(drawn, "gameObject");
                if (!(drawnObject is UnityEngine.Object)) drawnObject = RuntimeServices.Coerce(drawnObject, typeof(UnityEngine.Object));
                Destroy(((UnityEngine.Object)(drawnObject)));
            }
            UnityRuntimeServices.Update(enumerator, drawn);
        }
        bonezDrawn.Clear();
        for (int i = 0; i < howManyRows; i++) {
            for (int j = 0; j < howManyCollumns; j++) {
                // Row index becomes Y and column index X, each step distance units apart.
                posBone = new Vector3(j * distance, i * distance, 0);
                for (int yy = 0; yy < bonezNumber; yy++) {
                    // The int overload excludes its upper bound, so any index of bonez can be
                    // picked.
                    int bonne = UnityEngine.Random.Range(0, bonez.Length);
                    // Whole-degree Z rotation from 0 to 358.
                    Vector3 rot = new Vector3(0, 0, UnityEngine.Random.Range(0, 359));
                    Transform cl = ((Transform)Instantiate(bonez[bonne], posBone, Quaternion.Euler(rot)));
                    bonezDrawn.Add(cl);
                    // Uniform scale factor between 0.5 and 2.
                    float rand = UnityEngine.Random.Range(0.5f, 2);
                    cl.localScale = cl.transform.localScale * rand;
                    // This local hides the field of the same name; each copy gets a fresh coin
                    // flip.
                    bool possibleFlip = false;
                    // Random.value above 0.5 mirrors the copy on X, about half the time.
                    if (!(UnityEngine.Random.value <= 0.5f)) possibleFlip = true;
                    if (possibleFlip) {
                        float qw = cl.localScale.x * -1;
                        Vector3 iwer = cl.localScale;
                        iwer.x = qw;
                        cl.localScale = iwer;
                    }
                }
            }
        }
        // The last cell is the far corner, so halving it centres the camera: with 10 by 10 cells
        // and distance 4 the corner is (36,36,0) and the camera goes to (18,18,-10).
        Camera.main.transform.position = posBone / 2;
        Vector3 cameraPosition = Camera.main.transform.position;
        cameraPosition.z = -10;
        Camera.main.transform.position = cameraPosition;
    }

    public new virtual void OnGUI()
    {
        // Drawn only as a label; rebuilding comes from the mouse check in Update.
        GUI.Box(rectButton, "reGenerate", styl);
    }

    public new virtual void Main()
    {
    }
}
