/*
 * Keeps a single music player alive across scene loads. The first instance renames itself and
 * persists, and later copies find that name and destroy themselves.
 */
using UnityEngine;

[System.Serializable]
public class MusicPlayContinous : MonoBehaviour
{
    private string activatedName = "ActivatedMusicPlayer";

    public void  Awake ()
    {
        if(GameObject.Find (activatedName))
            Destroy (this.gameObject);
        else
        {
            gameObject.name = activatedName;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void  Update ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
            ((AudioSource)GetComponent(typeof(AudioSource))).mute = false;
    }
}
