/*
 * Drives Unity's global Time.timeScale from gamepad input, so slow motion affects all physics.
 * Start suffixes the input names for a second player. Each Update then either maps the trigger
 * axis straight to a scale or lets RB toggle a target that LerpMethodExecute approaches while
 * execute stays set.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeManip : MonoBehaviour
{
	string RB = "RB";
	string LB = "LB";
	string LAnalX = "LAnalX";
	string LAnalY = "LAnalY";
	string Triggers = "Triggers";
	string ButtonX = "ButtonX";
	public Boolean player2;
	public Boolean triggersMethod;
	Boolean bulletTime;
	Boolean execute;
	Boolean slowMo;
	float targetLerp;
	public float timeLerp = 1.0f;

	public void SortOutSecondPlayer()
	{
		if (player2)
		{
			// Only Start calls this, once; a second call would append another suffix.
			RB += "2";
			LB += "2";
			LAnalX += "2";
			LAnalY += "2";
			Triggers += "2";
			ButtonX += "2";
		}
	}

	public void Start()
	{
		SortOutSecondPlayer();
	}
	
	public void Update()
	{
		if (triggersMethod)
			TriggersMethod();
		else
		{
			LerpMethodStart();
			LerpMethodExecute();
		}
	}
	public void ButtonMethod()
	{
		if (Input.GetButtonDown(ButtonX))
		{
			bulletTime = !bulletTime;
			if (bulletTime)
				Time.timeScale = 0.1f;
			if (!bulletTime)
				Time.timeScale = 0.5f;
		}
	}
	public void TriggersMethod()
	{
		float triggerAxis = Input.GetAxis(Triggers);
		if (triggerAxis > 0.1f || !(triggerAxis >= -0.1f))
		{
			// Example: axis 1 gives 0.5 - 0.5 + 0.1 = 0.1 and axis -1 gives 1.1, while values
			// within ±0.1 leave the scale unchanged.
			float normTrigger = -triggerAxis / 2;
			normTrigger += 0.1f;
			float normalTimeScale = 0.5f;
			float finalTimeScale = normalTimeScale + normTrigger;
			Time.timeScale = finalTimeScale;
		}
	}
	public void LerpMethodStart()
	{
		if (Input.GetButtonDown(RB))
		{
			slowMo = !slowMo;
			if (slowMo)
				targetLerp = 0.1f;
			else
				targetLerp = 1f;
			execute = true;
		}
	}
	public void LerpMethodExecute()
	{
		if (execute)
		{
			// With the default timeLerp of 1 the scale reaches the target in one frame.
			Time.timeScale = Mathf.Lerp(Time.timeScale, targetLerp, timeLerp);
			if (slowMo && Time.timeScale <= targetLerp)
				execute = false;
			else if (!slowMo && Time.timeScale >= targetLerp)
				execute = false;
		}
	}
}
