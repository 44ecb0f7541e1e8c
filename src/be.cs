/*
 * Fills the scene with a howManyRows by howManyCollumns grid of block figures, each in one random
 * colour and mirror-symmetric across its vertical centre. MultipleCreations sets the shared
 * nextBuildingSpot to a figure's top-left corner, then Method1 walks that same field across and
 * down while placing blocks, so the corner must be set before every call. OnGUI either reloads the
 * level, which rebuilds everything with new random values, or quits.
 */
using UnityEngine;

[System.Serializable]
public class be : MonoBehaviour
{
    public int howManyRows = 3;
    public int howManyCollumns = 3;
    public int figuresXDistance = 1;
    public int figuresYDistance = 1;
    public int totalRows = 5;
    public int totalCollumns = 5;
    private UnityScript.Lang.Array boolRows = new UnityScript.Lang.Array();
    private Vector3 nextBuildingSpot;
    public Transform buildingBlock;
    private Vector3 startingPosition = Vector3.zero;
    public float widthDistance = 1.0f;
    private Rect buttonReGenerate = new Rect(178, 27, 85, 18);
    private Rect buttonQuit = new Rect(175, 367, 86, 18);

    public void Start()
    {
        MultipleCreations();
    }

    public void MultipleCreations()
    {
        for (int row = 0; row < howManyRows; row++)
        {
            for (int column = 0; column < howManyCollumns; column++)
            {
                // Each figure slot is totalRows blocks wide plus a gap; e.g. widthDistance 1,
                // totalRows 5 and figuresXDistance 1 put row 2 at x = 12.
                nextBuildingSpot = startingPosition + new Vector3(row * (widthDistance * totalRows + figuresXDistance),
                                                                  column * (widthDistance * totalCollumns + figuresYDistance), 0);

                this.Method1();
            }
        }
    }

    public void Method1()
    {
        Color newColor = new Color(Random.value, Random.value, Random.value);

        // Random cells for the left half and the centre; e.g. totalRows 5 gives half 3.
        int half = (totalRows - 1) / 2 + 1;

        for (int m = 0; m < totalCollumns; m++)
        {
            boolRows.Clear();
            int i;
            for (i = 0; i < half; i++)
            {
                float v = Random.value;
                if (v >= 0.5f) boolRows.Add(true);
                else boolRows.Add(false);
            }
            // Appends the left cells in reverse without the centre of an odd width, so random a, b, c
            // become a b c b a, and a, b of width 4 become a b b a.
            for (i = totalRows - half; i > 0; i--)
            {
                boolRows.Add(boolRows[i - 1]);
            }
            print(boolRows);

            foreach (object elem in boolRows)
            {
                if (Equals(elem, true))
                {
                    Transform singleBlock = (Transform)Instantiate(buildingBlock, nextBuildingSpot, Quaternion.identity);
                    singleBlock.renderer.material.color = newColor;
                }
                nextBuildingSpot.x += widthDistance;
            }
            // The next line goes one block down, and x returns to the line start by the full
            // totalRows width.
            nextBuildingSpot.y -= widthDistance;
            nextBuildingSpot.x -= widthDistance * totalRows;
        }
    }

    public void OnGUI()
    {
        if (GUI.Button(buttonReGenerate, "ReGenerate")) Application.LoadLevel(Application.loadedLevel);
        if (GUI.Button(buttonQuit, "Exit")) Application.Quit();
    }
}
