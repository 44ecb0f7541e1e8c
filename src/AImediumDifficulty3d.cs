using UnityEngine;

[System.Serializable]
public class AImediumDifficulty3d : MonoBehaviour
{
    public float shootingReflexes = 0.5f;   //time it takes to generate reflexes in order to shoot
    private int targetLayerMask = 1 << 10;  //which layer is considered as target of aiming
    private bool reflexesInMotion = false;  //determines if the "target detected" procedure is already in progress
    public float reflexesBarMin = 1f;       //minimal time value of target detection through raycasting
    public float reflexesBarMax = 1f;       //maximal time value of target detection through raycasting
    private bool canShootAgain;             //determines if it is already allowed to try shooting again
    private float willShootIn;              //calculating in x seconds it will be available to try shooting again
    public float timeOutBetweenShots = 1f;  //time out between shooting
    private float timeOutDelayMin = 0.5f;   //minimal value of time out between shooting
    private float timeOutDelayMax = 1f;     //maximal value of time out between shooting
    public bool useSounds = true;           //use machine gun sounds
    public Transform bullet;                //bullet to instantiate
    public int bulletStrength = 10;         //bullet force
    private int impactShook = 25;  //shaking force of impact (f.e. hitting a box)

    public Transform holder;  //object to spin relatively to the firing direction (1st turet, up-down)
    public bool useSlug = true; //use empty slug useSlug
    public Transform slug; //asset of an empty slug to instantiate while shooting
    public int slugEjectStrength = 25; //slug eject strength

    public bool useFlash = true;  //visual effect of shooting on/off
    public Transform flashPrefab; //asset of a flash to instantiate while shooting
    public Transform smokeFire;  //visual effect

    public AudioClip[] shootSounds;     //array of audioclips to play on shoot, random version

    public void  Update ()
    {
        if(canShootAgain && IsTargetOnCrosshair())
        {
            reflexesInMotion = true;
            willShootIn = Time.time + Random.Range (reflexesBarMin, reflexesBarMax);
            canShootAgain = false;
        }


        if(reflexesInMotion && Time.time >= willShootIn)
        {
            Shoot();
            reflexesInMotion = false;
            timeOutBetweenShots = Time.time + Random.Range (timeOutDelayMin, timeOutDelayMax);
        }
        else if(!canShootAgain && !reflexesInMotion && UnblockCanShootAgain())
            	canShootAgain = true;



        if(useSounds)
              if(Time.timeScale >= .2f) //if not playing in slomo yet, lerp to the regular pitch
                audio.pitch = Mathf.Lerp (audio.pitch, .8f, 1);
            else  //if on slomo state, lerp to the slow motionisized pitch
                audio.pitch = Mathf.Lerp (audio.pitch, .4f, 1);
    }

    public bool UnblockCanShootAgain ()
    {
		return (Time.time >= timeOutBetweenShots) ? true : false;
    }



    public bool IsTargetOnCrosshair ()
    {
      RaycastHit hit;
     return (Physics.Raycast( transform.position, transform.forward, out hit, Mathf.Infinity, targetLayerMask) ? true : false);
    }

    public void  Start ()
    {
        if(!(AudioSource)GetComponent(typeof(AudioSource)))
      				  useSounds = false;

    }

    public void Shoot ()
    {
        if(useSounds)
        {
        	audio.clip = shootSounds[Random.Range (0,shootSounds.Length)];
            audio.Play();
        }


			var useorn = (Transform)Instantiate (bullet, transform.position, transform.rotation);

			var danko = (bulletismo3d)useorn.GetComponent(typeof(bulletismo3d));
			danko.shootingGun = transform;



			var colk = (Transform)Instantiate (smokeFire, transform.position, transform.rotation);
            var danki = (inkSparks)colk.GetComponent(typeof(inkSparks));
            danki.StartCoroutine_Auto(danki.Creation());



        if(useFlash)
        {
            var danls = (Transform)Instantiate (flashPrefab, transform.position-Vector3.forward, Quaternion.identity);
            var daniss = (inkSparks)danls.GetComponent(typeof(inkSparks));
            daniss.StartCoroutine_Auto(daniss.Creation());
        }
        if(useSlug)
        {
            var danish = (Transform)Instantiate (slug, transform.position, transform.rotation);
            danish.rigidbody.AddForce (transform.up*Random.Range(slugEjectStrength/2, slugEjectStrength), ForceMode.Impulse);
            danish.rigidbody.AddTorque (new Vector3(Random.value, Random.value, Random.value)*slugEjectStrength, ForceMode.Impulse);

        }

    }
}
