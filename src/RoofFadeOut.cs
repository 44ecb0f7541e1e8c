/*
 * Fades out renderers above this object and fades them back in once they are no longer above it.
 * Every half second AllR3 casts a ray straight up, switches each hit renderer to
 * Transparent/Diffuse, stores the hits in selected, and queues renderers that were selected before
 * but are no longer hit into toFadeIn. Every frame, FadeOut eases selected toward targetFadeOut,
 * and FadeIn eases toFadeIn toward opaque, dropping each entry once it gets there. AllR2,
 * AllRoofs, FadeIn1, FadeOut1, RendererOn and ColorSelected are not called from Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class RoofFadeOut : MonoBehaviour
{
	/// <summary>
	/// Seconds between upward ray checks; because nextCheck also starts at 0.5, the first check
	/// happens half a second into play.
	/// </summary>
	public float checkDelay;

	private float nextCheck;

	public int countSel;

	public int countPrevSel;

	public int countToFadeIn;

	public int countFadedOut;

	/// <summary>
	/// Renderers currently above the object; this is the list FadeOut works on.
	/// </summary>
	public ArrayList selected;

	/// <summary>
	/// Copy of the previous selection, pruned down to the renderers that were left behind.
	/// </summary>
	public ArrayList prevSel;

	/// <summary>
	/// Renderers returning to opaque; FadeIn removes entries as they finish.
	/// </summary>
	public ArrayList toFadeIn;

	public ArrayList fadedOut;

	private ArrayList renderers;

	/// <summary>
	/// targetFadeOut1 is the alpha the instant FadeOut1 sets; targetFadeOut is the goal that
	/// FadeOut eases toward.
	/// </summary>
	public float targetFadeOut1;

	public float fadeDuration1;

	public float targetFadeOut;

	/// <summary>
	/// Scales the per-frame Lerp factor: at 0.3 and a 60 fps frame, alpha closes about 0.5 percent
	/// of the remaining gap each frame.
	/// </summary>
	public float fadeDuration;

	public RoofFadeOut()
	{
		this.checkDelay = 0.5f;
		this.nextCheck = 0.5f;
		this.selected = new ArrayList();
		this.prevSel = new ArrayList();
		this.toFadeIn = new ArrayList();
		this.fadedOut = new ArrayList();
		this.renderers = new ArrayList();
		this.targetFadeOut1 = 0.3f;
		this.fadeDuration1 = 0.3f;
		this.targetFadeOut = 0.3f;
		this.fadeDuration = 0.3f;
	}

	public virtual void Update()
	{
		// Both fades run before the check, so renderers queued by AllR3 this frame start
		// brightening on the next frame.
		this.FadeIn(this.toFadeIn);
		this.FadeOut(this.selected);
		if (this.Timer())
		{
			this.AllR3();
		}
		// The count fields are refreshed after every list change for this frame.
		this.countSel = this.selected.Count;
		this.countPrevSel = this.prevSel.Count;
		this.countToFadeIn = this.toFadeIn.Count;
		this.countFadedOut = this.fadedOut.Count;
	}

	/// <summary>
	/// Returns true at most once per checkDelay and schedules the next check from the current time,
	/// so lost time is not made up: a check at 1.3 sets the next one to 1.8.
	/// </summary>
	public virtual bool Timer()
	{
		int result;
		if (Time.time >= this.nextCheck)
		{
			this.nextCheck = Time.time + this.checkDelay;
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Instant variant: restores full alpha on the old selection, rebuilds selected from an upward
	/// ray, and sets the new hits straight to targetFadeOut1, with no shader change or easing.
	/// </summary>
	public virtual void AllR2()
	{
		RaycastHit[] hits = Physics.RaycastAll(base.transform.position, Vector3.up);
		this.FadeIn1(this.selected);
		this.selected.Clear();
		for (int i = 0; i < hits.Length; i++)
		{
			Renderer renderer = hits[i].collider.renderer;
			if ((bool)renderer)
			{
				this.selected.Add(renderer);
			}
		}
		this.FadeOut1(this.selected);
	}

	/// <summary>
	/// Sets enabled to the given flag on every element of whatever enumerable it is passed.
	/// </summary>
	public virtual void RendererOn(object obj, bool war)
	{
		object item;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			item = enumerator.Current;
			RuntimeServices.SetProperty(item, "enabled", war);
			UnityRuntimeServices.Update(enumerator, item);
		}
	}

	/// <summary>
	/// Replaces the whole material colour, alpha included, on each element.
	/// </summary>
	public virtual void ColorSelected(object obj, Color colo)
	{
		object item;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			item = enumerator.Current;
			object material = UnityRuntimeServices.GetProperty(item, "material");
			RuntimeServices.SetProperty(material, "color", colo);
			// Color is a value type, so the changed copy must be written back to the material or
			// the change would be lost.
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
			{
				new UnityRuntimeServices.MemberValueTypeChange(item, "material", material)
			});
			UnityRuntimeServices.Update(enumerator, item);
		}
	}

	public virtual void FadeIn1(object obj)
	{
		// An empty list ends the call at once.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "Count"), 0))
		{
			return;
		}
		object item;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			item = enumerator.Current;
			object material = UnityRuntimeServices.GetProperty(item, "material");
			object color = UnityRuntimeServices.GetProperty(material, "color");
			RuntimeServices.SetProperty(color, "a", 1f);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
			{
				new UnityRuntimeServices.MemberValueTypeChange(material, "color", color),
				new UnityRuntimeServices.MemberValueTypeChange(item, "material", material)
			});
			UnityRuntimeServices.Update(enumerator, item);
		}
	}

	public virtual void FadeOut1(object obj)
	{
		object item;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
		while (enumerator.MoveNext())
		{
			item = enumerator.Current;
			object material = UnityRuntimeServices.GetProperty(item, "material");
			object color = UnityRuntimeServices.GetProperty(material, "color");
			RuntimeServices.SetProperty(color, "a", this.targetFadeOut1);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
			{
				new UnityRuntimeServices.MemberValueTypeChange(material, "color", color),
				new UnityRuntimeServices.MemberValueTypeChange(item, "material", material)
			});
			UnityRuntimeServices.Update(enumerator, item);
		}
	}

	public virtual void AllR3()
	{
		RaycastHit[] hits = Physics.RaycastAll(base.transform.position, Vector3.up);
		// A fresh copy, so clearing selected next still leaves the old selection available for the
		// comparison below.
		this.prevSel = new ArrayList(this.selected);
		this.selected.Clear();
		int i = 0;
		while (i < hits.Length)
		{
			Renderer renderer = hits[i].collider.renderer;
			if ((bool)renderer)
			{
				// The transparent shader is what makes alpha changes visible; it is reapplied on
				// every check, even to renderers that were already selected.
				renderer.material.shader = Shader.Find("Transparent/Diffuse");
				this.selected.Add(renderer);
			}
			i++;
		}
		int j = 0;
		while (j < this.prevSel.Count)
		{
			// Entries still hit are removed, and j steps back so the entry shifted into slot j is
			// not skipped; the rest are queued to fade in. Example: previous [A,B] with hits [B]
			// queues A and removes B.
			if (this.selected.Contains(this.prevSel[j]))
			{
				this.prevSel.RemoveAt(j);
				j--;
			}
			else
			{
				this.toFadeIn.Add(this.prevSel[j]);
			}
			j++;
		}
	}

	/// <summary>
	/// Variant of AllR3 that takes a new previous selection only when selected is non-empty. It
	/// replaces toFadeIn wholesale with the left-behind renderers instead of appending, then
	/// empties prevSel.
	/// </summary>
	public virtual void AllRoofs()
	{
		RaycastHit[] hits = Physics.RaycastAll(base.transform.position, Vector3.up);
		if (this.selected.Count > 0)
		{
			MonoBehaviour.print(this.prevSel.Count);
			this.prevSel = new ArrayList(this.selected);
			MonoBehaviour.print(this.prevSel.Count);
			this.selected.Clear();
		}
		int i = 0;
		while (i < hits.Length)
		{
			Renderer renderer = hits[i].collider.renderer;
			if ((bool)renderer)
			{
				renderer.material.shader = Shader.Find("Transparent/Diffuse");
				this.selected.Add(renderer);
			}
			i++;
		}
		if (this.prevSel.Count > 0)
		{
			int j = 0;
			while (j < this.prevSel.Count)
			{
				if (this.selected.Contains(this.prevSel[j]))
				{
					this.prevSel.RemoveAt(j);
					j--;
				}
				j++;
			}
			this.toFadeIn = new ArrayList(this.prevSel);
			this.prevSel.Clear();
		}
	}

	public virtual void FixFunction(object obj)
	{
	}

	public virtual void FadeIn(object obj)
	{
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "Count"), 0))
		{
			return;
		}
		MonoBehaviour.print("fade in after return");
		// Count is re-read on every pass because entries are removed during the loop.
		for (int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(obj, "Count"))); i++)
		{
			// Reaching alpha 1 retires the entry, and i steps back so the next entry is not
			// skipped.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, string.Empty, new object[]
			{
				i
			}), "material"), "color"), "a"), 1f)))
			{
				UnityRuntimeServices.Invoke(obj, "RemoveAt", new object[]
				{
					i
				}, typeof(MonoBehaviour));
				i--;
			}
			else
			{
				// Easing toward 1.5, past the removal threshold of 1, makes alpha cross 1 after a
				// finite number of frames, so the entry does get removed.
				float alpha = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, string.Empty, new object[]
				{
					i
				}), "material"), "color"), "a")), 1.5f, this.fadeDuration * Time.deltaTime);
				object slice = RuntimeServices.GetSlice(obj, string.Empty, new object[]
				{
					i
				});
				object material = UnityRuntimeServices.GetProperty(slice, "material");
				object color = UnityRuntimeServices.GetProperty(material, "color");
				RuntimeServices.SetProperty(color, "a", alpha);
				// Writes the changed colour copy back through the material, and writes the element
				// back into its list slot.
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
				{
					new UnityRuntimeServices.MemberValueTypeChange(material, "color", color),
					new UnityRuntimeServices.MemberValueTypeChange(slice, "material", material),
					new UnityRuntimeServices.SliceValueTypeChange(obj, i, slice)
				});
			}
		}
	}

	public virtual void FadeOut(object obj)
	{
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "Count"), 0))
		{
			return;
		}
		MonoBehaviour.print("fade out afte return");
		for (int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(obj, "Count"))); i++)
		{
			// An entry whose alpha already equals targetFadeOut exactly is left alone.
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, string.Empty, new object[]
			{
				i
			}), "material"), "color"), "a"), this.targetFadeOut))
			{
				continue;
			}
			float alpha = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, string.Empty, new object[]
			{
				i
			}), "material"), "color"), "a")), this.targetFadeOut, this.fadeDuration * Time.deltaTime);
			object slice = RuntimeServices.GetSlice(obj, string.Empty, new object[]
			{
				i
			});
			object material = UnityRuntimeServices.GetProperty(slice, "material");
			object color = UnityRuntimeServices.GetProperty(material, "color");
			RuntimeServices.SetProperty(color, "a", alpha);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
			{
				new UnityRuntimeServices.MemberValueTypeChange(material, "color", color),
				new UnityRuntimeServices.MemberValueTypeChange(slice, "material", material),
				new UnityRuntimeServices.SliceValueTypeChange(obj, i, slice)
			});
			MonoBehaviour.print("fade out inside else");
		}
	}
}
