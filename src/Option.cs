/*
 * Prints its optionIdent to the console when the menu reports a click on it.
 */
using UnityEngine;
[System.Serializable]

public class Option : MonoBehaviour
{
    public int optionIdent;

    public void GetOption()
    {
        print(optionIdent);
    }
}
