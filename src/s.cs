using System;
using UnityEngine;

[Serializable]
public class s : MonoBehaviour
{
    //;miski hamer cannon etc, usually target of the rigidbody shot
    public Transform target;
    
    public Transform kreska;
    
    //; DEBUG WIDGETS
    private bool paint;
    private Vector3 pointClick;
    public bool DEBUGrayCorrection = true;
    //; if the distance is longer than AvailableDistance, a line must be made
    public float availableDistance = 0.5f;
    //; if the distance is longer than MaximumDistance, then 
    //; more lines must be made
    public float maximumDistance = 1.0f;
    
    //; a delay between possiible lines. A debug widget after all
    public float timeDelay = 1;
    private float nextTrigger;
    
    public UnityScript.Lang.Array paintArray = new UnityScript.Lang.Array();
    
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StartPainting();
            nextTrigger = Time.time;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            FinishPainting();
        }
        
        //; it's just nice that there's a delay
        if (paint && Timer())
        {
            Paint();
        }
    }
    
    public virtual void StartPainting()
    {
        RaycastHit hit;
        if (!Physics.Raycast(
                    Camera.main.ScreenPointToRay(Input.mousePosition),
                    out hit, 100))
        {
            return;
        }
        
        //;get the point, where the string was touched at
        pointClick = hit.point;
        
        foreach(var x in paintArray)
        {
            Destroy((x as Transform).gameObject);
        }
        paintArray.Clear();
        
        //;if cannon is the choice of esc then it will have a childObject as a object
        // that shoots
        var q = Instantiate(kreska, hit.point, Quaternion.identity) as Transform;
        paintArray.Add(q);
        
        paint = true;
    }
    
    public virtual void FinishPainting()
    {
        if (!paint) return;
        paint = false;
        
        //;stopping the marker and sendinf the call. 
        //;anal sap action is to target's script Orders
        (target.GetComponent(typeof(Orders)) as Orders).Recieve(paintArray, pointClick);
        (target.GetComponent(typeof(Orders)) as Orders).CarryOut();
    }
    
    public virtual void Paint()
    {
        //;ustal gdzie zeruje sie y, wedlug odleglosci od gracza
        var yDistance = (target.position - Camera.main.transform.position).magnitude;
        
        //; captures marker's new position
        var newPoint = Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x, 
                        Input.mousePosition.y, 
                        yDistance));
        
        //;if there are cartain line constraints, the code is slightly different
        if (DEBUGrayCorrection)
        {
            var xd = (paintArray[paintArray.Count - 1] as Transform).position;
            var whAmRe = (xd - newPoint).magnitude;
            
            //; always run if the new point is "too far" fromm the previos one
            if (whAmRe > availableDistance)
            {
                //;with something so weird as a String, you can't just use new - old, because
                //; it's not a scalar. old point needs to be connected, compised with 
                //; new point. So, here the substraction of vectors is fining the unit vector
                var worm = (newPoint - xd).normalized;
                
                var muszeNiesc = new Vector3();
                
                //; if the magnitude is way to big, a split in berween line "segment" needs
                //; to be made.
                if (whAmRe > maximumDistance)
                {
                    //; getting the direction of xd to newPoint
                    var rayWorm = new Ray(xd, worm);
                    
                    //; getting the point in a line after some distance (via Ray random things)
                    muszeNiesc = rayWorm.GetPoint(maximumDistance);
                }
                else
                {
                    //; keep the newPoint just as it is
                    muszeNiesc = newPoint;
                }
                
                //; draw a line
                var newPointLine = Instantiate(kreska, muszeNiesc, Quaternion.identity) as Transform;
                
                //; rotate the line so that is points from xd to newPoint + some magic Ray compensations
                newPointLine.right = worm;
                
                //; remember for later / test make it deleteable
                paintArray.Add(newPointLine);
            }
        }
        else
        {
            var xd = (paintArray[paintArray.Count - 1] as Transform).position;
            
            //; always run if the new point is "too far" fromm the previos one
            if ((xd - newPoint).magnitude > availableDistance)
            {
                var worm = (newPoint - xd).normalized;
                
                //;after rotating the points' connecction in the right direction, draw a line.
                var newPointLine = Instantiate(kreska, newPoint, Quaternion.identity) as Transform;
                
                //;rotate the line so that is fits in the marker directioin
                newPointLine.right = worm;
                
                //;probably not useful, but keep track of those lines
                paintArray.Add(newPointLine);
            }
        }
    }
    
    //;a very simple method to decide if the draw logic should proceed
    public virtual bool Timer()
    {
        if (Time.time > nextTrigger)
        {
            //; this is debug so the constant seemed acceptable here
            nextTrigger = nextTrigger + timeDelay;
            return true;
        }
        return false;
    }
    
}
