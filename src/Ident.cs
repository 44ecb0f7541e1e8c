/*
 * Numbers for each limb, read by Idents: ident indexes the pose arrays, and an identh2j of 30, the
 * default, keeps the part out of h2js.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Ident : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public Ident()
    {
        this.identh2j = 30;
    }

    public int ident;
    public int identMark;
    public int identh2j;
}
