/*
 * On Awake it reads each player's input choice from a MenuSelectors object, if one exists. It then
 * spawns the matching prefab for each player at the configured place and rotation. Next it points
 * the main camera's KameraFollow at a torso found by its scene path, and finally it destroys its
 * own game object. Without a menu both choices stay 1, so the keyboard prefabs are used. Update is
 * empty, so all of the work happens once, inside Awake.
 */
using UnityEngine;

[System.Serializable]
public class Instantiator : MonoBehaviour {
private Transform player1;
private Transform player2;

public Vector3 p1StartingPlace = new Vector3(0 ,0 ,0);
public Vector3 p2StartingPlace = new Vector3(10, 0, 0);

public Quaternion p1StartingRotation = Quaternion.Euler(Vector3.right);
public Quaternion p2StartingRotation = Quaternion.Euler(Vector3.left);

/// <summary>
/// Option codes: 1 picks the keyboard prefab, and 2 and 3 both pick the gamepad prefab. Any other
/// value leaves that player unspawned and its field null.
/// </summary>
private int finalSelectedOptionP1 = 1;
private int finalSelectedOptionP2 = 1;

public Transform player1KeyboardPrefab;
public Transform player2KeyboardPrefab;
public Transform player1GamePadPrefab;
public Transform player2GamePadPrefab;

public void Awake()
{
// FindObjectOfType returns the first active MenuSelectors it finds. The menu's choices are copied
// only when one is present.
MenuSelectors menu = (MenuSelectors)FindObjectOfType(typeof(MenuSelectors));
if (menu) { finalSelectedOptionP1 = menu.finalSelectedOptionP1; finalSelectedOptionP2 = menu.finalSelectedOptionP2; }
InstantiatePlayers();
}

public void Update () {

}


public void InstantiatePlayers()
{
if(finalSelectedOptionP1 == 1) player1 = (Transform)Instantiate(player1KeyboardPrefab, p1StartingPlace, p1StartingRotation);
else if (finalSelectedOptionP1 == 2) player1 = (Transform)Instantiate(player1GamePadPrefab, p1StartingPlace, p1StartingRotation);
else if (finalSelectedOptionP1 == 3) player1 = (Transform)Instantiate(player1GamePadPrefab, p1StartingPlace, p1StartingRotation);

if(finalSelectedOptionP2 == 1) player2 = (Transform)Instantiate(player2KeyboardPrefab, p2StartingPlace, p2StartingRotation);
else if (finalSelectedOptionP2 == 2) player2 = (Transform)Instantiate(player2GamePadPrefab, p2StartingPlace, p2StartingRotation);
else if (finalSelectedOptionP2 == 3) player2 = (Transform)Instantiate(player2GamePadPrefab, p2StartingPlace, p2StartingRotation);

(Camera.main.transform.GetComponent("KameraFollow") as KameraFollow).watched = GameObject.Find("Ragdoll 2d PC/TORSO_low").transform;

// Destroying the spawner after use means players are created only once for each instance of this
// component.
Destroy(this.gameObject);
}
}
