/*
 * Slides the menu strip along x one option spacing at a time when the pointer passes between its
 * side buttons, and reports the option under a click. Start measures the spacing. Update
 * alternates between hover checks and animation, gated by move, while OptionMove and AnimateMove
 * share targett and directionMove.
 */
using UnityEngine;
[System.Serializable]

public class Interface : MonoBehaviour
{
    public Transform rightButt;
    public Transform leftButt;
    public int howManyOptions = 7;
    private int maxX;
    public Transform nowHit;
    public Transform prevHit;
    public Vector3 targett;
    public bool directionMove;
    public bool move;
    public float step = 0.3f;
    private int difference = 12;

    public void Start()
    {
        bool found = false;

        // The spacing is the rounded x distance from the first child whose rightward ray hits
        // something; if none hits, it stays 12.
        foreach (Transform elem in transform)
        {
            if (!found)
            {
                RaycastHit hit;

                Vector3 elemPosition = elem.position;

                if (Physics.Raycast(elem.position, Vector3.right, out hit))
                {
                    Vector3 calcDiff = hit.transform.position;

                    difference = System.Convert.ToInt32(Mathf.Abs(calcDiff.x - elemPosition.x));

                    difference = (int)Mathf.Round(difference);

                    found = true;
                }
            }
        }
        // Leftmost reachable x; e.g. 7 options at spacing 12 give 72, so the strip stays within
        // -72 to 0.
        maxX = (howManyOptions - 1) * difference;
    }

    public void Update()
    {
        if (!move)
        {
            nowHit = MouseSelect();
            Analyze(nowHit);
        }
        else AnimateMove();

        if (Input.GetMouseButtonDown(0) && nowHit != null && nowHit.GetComponent<Option>() != null)
        {
            nowHit.GetComponent<Option>().GetOption();
        }
    }

    public Transform MouseSelect()
    {
        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (!Physics.Raycast(ray, out hit)) return null;

        return hit.transform;
    }

    public void Analyze(Transform whatNow)
    {
        // prevHit is overwritten every frame, so a slide needs the hit to change from one button
        // straight to the other between consecutive frames.
        if (whatNow == rightButt && prevHit == leftButt) OptionMove(false);

        if (whatNow == leftButt && prevHit == rightButt) OptionMove(true);

        prevHit = whatNow;
    }

    public void OptionMove(bool dir)
    {
        directionMove = dir;
        targett = transform.position;
        targett.x = Mathf.Round(targett.x);

        float newTargett;

        if (dir == true)
        {
            print("moveLeft");
            newTargett = targett.x - difference;
        }
        else
        {
            print("move right");
            newTargett = targett.x + difference;
        }

        // Targets outside -maxX to 0 are ignored and move stays false; e.g. sliding left from x
        // -72 to -84 is rejected.
        if (newTargett > 0 || newTargett < -maxX) return;

        targett.x = newTargett;

        move = true;
    }

    public void AnimateMove()
    {
        if (directionMove == true)
        {
            // Moves step units per second until it passes the target, then snaps x to a whole
            // number and clears the hits so the next hover check starts fresh.
            if (transform.position.x >= targett.x)
            {
                Vector3 position = transform.position;
                position.x -= step * Time.deltaTime;
                transform.position = position;
            }
            else
            {
                Vector3 position = transform.position;
                position.x = Mathf.Round(position.x);
                transform.position = position;
                nowHit = null;
                prevHit = null;
                move = false;
            }
        }

        if (directionMove == false)
        {
            if (transform.position.x <= targett.x)
            {
                Vector3 position = transform.position;
                position.x += step * Time.deltaTime;
                transform.position = position;
            }
            else
            {
                Vector3 position = transform.position;
                position.x = Mathf.Round(position.x);
                transform.position = position;
                nowHit = null;
                prevHit = null;
                move = false;
            }
        }
    }
}
