/*
 * Compares the root object name of each trigger entrant with playerName.
 */
using UnityEngine;

public class openPassage2 : MonoBehaviour {
public string playerName;

void OnTriggerEnter(Collider other) {
    if (other.transform.root.name==playerName){
    }
}
}
