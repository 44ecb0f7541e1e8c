using UnityEngine;

[System.Serializable]
public class ai_deadWhenShotInTheHead : MonoBehaviour {
public Transform head;
public MonoBehaviour[] scripts;
public Transform gun;

public void Update () {

// This compares the head material's color exactly with pure red. When it matches, the listed
// scripts, the gun's ai_gun_MediumDifficulty component and this component are destroyed, so the
// check fires only once.
if (head.gameObject.GetComponent<Renderer>().material.color == Color.red)
{
for (int i = 0, l = scripts.Length; i < l; i++) Destroy(scripts[i]);
Destroy(gun.GetComponent("ai_gun_MediumDifficulty") as ai_gun_MediumDifficulty);
Destroy(this);
}
}
}
