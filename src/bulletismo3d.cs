using UnityEngine;
using System.Collections;

[System.Serializable]
public class bulletismo3d : MonoBehaviour
{
    public int speed = 10;          //bullet speed
    public  bool ifSteeredByHand = true;    //steering capability
    public Transform shootingGun;       //transform of the weapon - gun
    private bool bulletImpact=true;     //hit hit hit
    private int impactStrength = 50;    //strength

    public Transform sparks;        //sparks - just important for remembering to remove the prefab
    public IEnumerator Start ()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject); //remove 3 seconds after creation
    }



    public void  Update ()
    {
    	 var direction = transform.forward; //get a direction relative to the gun, editor editable
   	     direction.z=0; //gun's depth synchro

        transform.Translate(direction*speed*Time.deltaTime,Space.World); //move

        //steering for not the muzaffa version
  	      if(ifSteeredByHand){

       var nowDir = Camera.main.transform.right*- Input.GetAxis("Vertical") + Vector3.up*Input.GetAxis("Horizontal");
       transform.Rotate(nowDir*200*Time.deltaTime,Space.World);

      }
    }
}
