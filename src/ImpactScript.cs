/*
 * The common base of the limb scripts that carry the impact logic (Contact and ContactAgain), so
 * roznosnik can be handed either and spread its type onto each direct child.
 */
using System;
using UnityEngine;

[Serializable]
public class ImpactScript : MonoBehaviour
{
}
