/*
 * Gathers character actions on one CharacterController. Update runs only the movement, which
 * combines axis input with an integer jump value that decays under gravity. Jump, Timer, CheckRoof
 * and Shooting run only when called from elsewhere. CheckRoof makes renderers above the character
 * see-through, and the renderers list carries which ones were changed from one CheckRoof call to
 * the next. Shooting casts a ray along the right stick and asks any hit object with a Shot
 * component to react at the hit point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class CharacterPossibilities : MonoBehaviour
{
	private CharacterController contr;

	public bool simpleMove;

	public float moveSpeed;

	private float now;

	private float triggerDelay;

	private float nextTrigger;

	public float floatTransparent;

	private UnityScript.Lang.Array renderers;

	private Vector3 directionShooting;

	public int jumpStrength;

	public int jumpValue;

	public int gravity;

	public CharacterPossibilities()
	{
		this.simpleMove = true;
		this.moveSpeed = 3f;
		this.triggerDelay = 1f;
		this.floatTransparent = 0.1f;
		this.renderers = new UnityScript.Lang.Array();
		this.directionShooting = Vector3.zero;
		this.jumpStrength = 10;
		this.gravity = 10;
	}

	public virtual void Start()
	{
		this.contr = (CharacterController)base.GetComponent(typeof(CharacterController));
	}

	public virtual void Update()
	{
		this.ccMove();
	}

	public virtual void ccMove()
	{
		// jumpValue becomes the vertical axis, so it is also multiplied by moveSpeed: a jumpValue
		// of 10 gives an upward 30 per second at the default speed of 3.
		Vector3 motion = new Vector3(Input.GetAxis("Horizontal"), this.jumpValue, Input.GetAxis("Vertical"));
		motion = motion * this.moveSpeed;
		if (this.jumpValue > 0)
		{
			// The int cast truncates: with gravity 10 and a 0.016 s frame, 10 - 0.16 becomes 9, so
			// each short frame removes at least one whole unit.
			this.jumpValue = (int)(this.jumpValue - this.gravity * Time.deltaTime);
		}
		// SimpleMove ignores the vertical component of its velocity, so jumpValue only moves the
		// character when simpleMove is false.
		if (this.simpleMove)
		{
			this.contr.SimpleMove(motion);
		}
		else
		{
			this.contr.Move(motion * Time.deltaTime);
		}
	}

	/// <summary>
	/// When the stored time has reached nextTrigger, returns true and pushes nextTrigger one delay
	/// later. Otherwise it only samples Time.time into now, so each comparison uses the clock from
	/// the previous false call.
	/// </summary>
	public virtual bool Timer()
	{
		int result;
		if (this.now >= this.nextTrigger)
		{
			this.nextTrigger += this.triggerDelay;
			result = 1;
		}
		else
		{
			this.now = Time.time;
			result = 0;
		}
		return result != 0;
	}

	public virtual void CheckRoof()
	{
		RaycastHit[] hits = Physics.RaycastAll(base.transform.position, Vector3.up);
		object item;
		// Puts the opaque Diffuse shader back on every renderer made transparent by the previous
		// call, before the list is rebuilt from this call's hits.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.renderers);
		while (enumerator.MoveNext())
		{
			item = enumerator.Current;
			object material = UnityRuntimeServices.GetProperty(item, "material");
			RuntimeServices.SetProperty(material, "shader", Shader.Find("Diffuse"));
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
			{
				new UnityRuntimeServices.MemberValueTypeChange(item, "material", material)
			});
			UnityRuntimeServices.Update(enumerator, item);
		}
		this.renderers.Clear();
		for (int i = 0; i < hits.Length; i++)
		{
			RaycastHit hit = hits[i];
			Renderer renderer = hit.collider.renderer;
			if ((bool)renderer)
			{
				this.renderers.Add(renderer);
				renderer.material.shader = Shader.Find("Transparent/Diffuse");
				Color color = renderer.material.color;
				// Only alpha is replaced, so with floatTransparent 0.1 each roof keeps its colour
				// at ten percent opacity.
				color.a = this.floatTransparent;
				renderer.material.color = color;
			}
		}
	}

	public virtual void Shooting()
	{
		MonoBehaviour.print("shooting");
		// Aim comes only from the right stick; a centred stick gives a zero direction.
		this.directionShooting = new Vector3(Input.GetAxis("RAnalX"), 0f, -Input.GetAxis("RAnalY"));
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(base.transform.position, this.directionShooting, out hit))
		{
			Component component = hit.transform.GetComponent("Shot");
			if ((bool)component)
			{
				// The component is looked up by name and its Shot method is invoked at run time,
				// with the hit point as the argument.
				UnityRuntimeServices.Invoke(component, "Shot", new object[]
				{
					hit.point
				}, typeof(MonoBehaviour));
			}
		}
	}

	public virtual void Jump()
	{
		// Sets full jump strength and applies one frame of decay at once; ccMove carries the rest
		// of the decay each frame.
		this.jumpValue = this.jumpStrength;
		if (this.jumpValue > 0)
		{
			this.jumpValue = (int)(this.jumpValue - this.gravity * Time.deltaTime);
		}
	}
}
