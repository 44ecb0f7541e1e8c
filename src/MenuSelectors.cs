/*
 * Draws an immediate-mode menu where each of two players picks keyboard and mouse, gamepad 1 or
 * gamepad 2, stores the pick as 1, 2 or 3, and loads the GameItself scene on Start Game. Awake
 * keeps this object across scene loads, so the chosen numbers stay readable after loading.
 * InstantiatePlayers turns them into player prefabs at the starting poses and keeps those across
 * loads too.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class MenuSelectors : MonoBehaviour
{
public Rect rectStartGame;

public Rect rectAdditionalBox;

public Texture tickTexture;

public Rect tTextureP1;

public Rect tTextureP2;

private bool selectedOption1P1 = true;

private bool selectedOption2P1;

private bool selectedOption3P1;

private bool selectedOption1P2 = true;

private bool selectedOption2P2;

private bool selectedOption3P2;

public int finalSelectedOptionP1 = 1;

public int finalSelectedOptionP2 = 1;

public Rect rectBoxPlayer1;

public Rect rectBoxPlayer2;

public Rect rectOption1P1;

public Rect rectOption2P1;

public Rect rectOption3P1;

public Rect rectOption1P2;

public Rect rectOption2P2;

public Rect rectOption3P2;

public Quaternion p1StartingRotation;

public Vector3 p1StartingPlace;

public Quaternion p2StartingRotation;

public Vector3 p2StartingPlace;

public Transform prefabKeyboard;

public Transform prefabGamePad;

public void Awake (
)
{
DontDestroyOnLoad(this);
}

public void OnGUI (
)
{
GUI.Box(rectBoxPlayer1, "Player1");
GUI.Box(rectBoxPlayer2, "Player2");
// The else-if chain handles at most one of a player's three buttons per call. Each choice moves
// that player's tick rect to a fixed row and stores its number.
if (GUI.Button(rectOption1P1, "Keyboard and Mouse")) {
selectedOption1P1 = true;
selectedOption1P1 = false;
selectedOption1P1 = false;
tTextureP1.y = 97;
finalSelectedOptionP1 = 1;
} else {
if (GUI.Button(rectOption2P1, "GamePad 1")) {
selectedOption2P1 = false;
selectedOption2P1 = true;
selectedOption2P1 = false;
tTextureP1.y = 137;
finalSelectedOptionP1 = 2;
} else {
if (GUI.Button(rectOption3P1, "GamePad 2")) {
selectedOption3P1 = false;
selectedOption3P1 = false;
selectedOption3P1 = true;
tTextureP1.y = 177;
finalSelectedOptionP1 = 3;
}
}
}
if (GUI.Button(rectOption1P2, "Keyboard and Mouse")) {
selectedOption1P2 = true;
selectedOption1P2 = false;
selectedOption1P2 = false;
tTextureP2.y = 97;
finalSelectedOptionP2 = 1;
} else {
if (GUI.Button(rectOption2P2, "GamePad 1")) {
selectedOption2P2 = false;
selectedOption2P2 = true;
selectedOption2P2 = false;
tTextureP2.y = 137;
finalSelectedOptionP2 = 2;
} else {
if (GUI.Button(rectOption3P2, "GamePad 2")) {
selectedOption3P2 = false;
selectedOption3P2 = false;
selectedOption3P2 = true;
tTextureP2.y = 177;
finalSelectedOptionP2 = 3;
}
}
}
// Both ticks are drawn on every call, at whatever row the last choice set, or else at the row
// given in the constructor or inspector.
GUI.DrawTexture(tTextureP1, tickTexture);
GUI.DrawTexture(tTextureP2, tickTexture);
if (GUI.Button(rectStartGame, "Start Game")) {
Application.LoadLevel("GameItself");
}
// Equal picks only produce a warning box and do not block Start Game.
if (finalSelectedOptionP1 == finalSelectedOptionP2) {
GUI.Box(rectAdditionalBox, "1st player\'s sterring is the same as 2nd player\'s sterring\nThis will work like a single player game");
}
}

public void InstantiatePlayers (
)
{
object p1 = null;
object p2 = null;
// Choice 1 uses the keyboard prefab, and choices 2 and 3 both use the gamepad prefab. Any other
// number leaves the variable null.
if (finalSelectedOptionP1 == 1) {
p1 = ((Transform)UnityEngine.Object.Instantiate(prefabKeyboard, p1StartingPlace, p1StartingRotation));
} else {
if (finalSelectedOptionP1 == 2) {
p1 = ((Transform)UnityEngine.Object.Instantiate(prefabGamePad, p1StartingPlace, p1StartingRotation));
} else {
if (finalSelectedOptionP1 == 3) {
p1 = ((Transform)UnityEngine.Object.Instantiate(prefabGamePad, p1StartingPlace, p1StartingRotation));
}
}
}
if (finalSelectedOptionP2 == 1) {
p2 = ((Transform)UnityEngine.Object.Instantiate(prefabKeyboard, p2StartingPlace, p2StartingRotation));
} else {
if (finalSelectedOptionP2 == 2) {
p2 = ((Transform)UnityEngine.Object.Instantiate(prefabGamePad, p2StartingPlace, p2StartingRotation));
} else {
if (finalSelectedOptionP2 == 3) {
p2 = ((Transform)UnityEngine.Object.Instantiate(prefabGamePad, p2StartingPlace, p2StartingRotation));
}
}
}
// The results are held as object, so a value that isn't already a UnityEngine.Object is coerced
// before the cast that DontDestroyOnLoad needs.
object player1Object = p1;
if (!(p1 is UnityEngine.Object)) {
player1Object = Boo.Lang.Runtime.RuntimeServices.Coerce(player1Object, typeof(UnityEngine.Object));
}
UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)player1Object);
object player2Object = p2;
if (!(p2 is UnityEngine.Object)) {
player2Object = Boo.Lang.Runtime.RuntimeServices.Coerce(player2Object, typeof(UnityEngine.Object));
}
UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)player2Object);
}

public MenuSelectors ()
{
// Default layout puts player 1's column at x 0 and player 2's at x 50, with option buttons at y
// 50, 100 and 150. Player 2 spawns 4 units along x from player 1.
rectStartGame = new Rect(0, 0, 50, 50);
rectAdditionalBox = new Rect(0, 0, 200, 50);
tTextureP1 = new Rect(0, 0, 50, 50);
tTextureP2 = new Rect(0, 0, 50, 50);
rectBoxPlayer1 = new Rect(0, 0, 50, 50);
rectBoxPlayer2 = new Rect(50, 0, 50, 50);
rectOption1P1 = new Rect(0, 50, 25, 25);
rectOption2P1 = new Rect(0, 100, 25, 25);
rectOption3P1 = new Rect(0, 150, 25, 25);
rectOption1P2 = new Rect(50, 50, 25, 25);
rectOption2P2 = new Rect(50, 100, 25, 25);
rectOption3P2 = new Rect(50, 150, 25, 25);
p1StartingRotation = Quaternion.identity;
p1StartingPlace = Vector3.zero;
p2StartingRotation = Quaternion.identity;
p2StartingPlace = new Vector3(4, 0, 0);
}

public void Main ()
{
}
}
