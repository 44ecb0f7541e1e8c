/*
 * Hides or fades scenery above this object, checking for it on a timer. Every checkDelay seconds
 * AllR2 restores what it hid last time, then casts a ray straight up and hides the renderers it
 * hits. AllR3, FadeIn and FadeOut form a fading path through the same lists: AllR3 refills
 * selected and queues renderers no longer hit into toFadeIn, FadeOut lowers alpha toward
 * targetFadeOut and FadeIn raises it back. Colours are set through dynamic calls, which write the
 * changed Color struct back into the material.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class d : MonoBehaviour
{
    /// <summary>
    /// Counts copied from the lists each frame so they can be watched in the Inspector.
    /// </summary>
    public int countSel;

    public int countPrevSel;

    public int countToFadeIn;

    public int countFadedOut;

    public float checkDelay = 0.5f;

    private float nextCheck = 0.5f;

    /// <summary>
    /// Renderers currently hit by the upward ray.
    /// </summary>
    public System.Collections.ArrayList selected = new System.Collections.ArrayList();

    /// <summary>
    /// Selection from the previous AllR3 pass.
    /// </summary>
    public System.Collections.ArrayList prevSel = new System.Collections.ArrayList();

    /// <summary>
    /// Renderers waiting to return to full opacity.
    /// </summary>
    public System.Collections.ArrayList toFadeIn = new System.Collections.ArrayList();

    public int sceneryMaskNumber = 13;

    private System.Collections.ArrayList renderers = new System.Collections.ArrayList();

    public float targetFadeOut = 0.3f;

    public float fadeDuration = 0.3f;

    public AudioClip ping;

    public virtual bool Timer()
    {
        int due;
        // Fires once Time.time reaches nextCheck, then moves the next check checkDelay seconds
        // ahead; with 0.5 the checks run at about 0.5 s, 1 s, 1.5 s and so on.
        if (!(Time.time < nextCheck)) {
            nextCheck = Time.time + checkDelay;
            due = 1;
        }
        else {
            due = 0;
        }
        return due != 0;
    }

    public new virtual void Update()
    {
        if (Timer()) AllR2();
        countSel = selected.Count;
        countPrevSel = prevSel.Count;
        countToFadeIn = toFadeIn.Count;
    }

    public virtual void AllR2()
    {
        // Only colliders on layer 13 are hit.
        int mask = 1 << 13;
        RaycastHit[] hits = Physics.RaycastAll(transform.position, Vector3.up, 100, mask);
        // The previous selection is shown again and made opaque before the list is rebuilt.
        RendererOn(selected, true);
        Transpa(selected, false);
        selected.Clear();
        for (int i = 0; i < hits.Length; i++) {
            Renderer rend = hits[i].collider.renderer;
            // Hit colliders without a renderer are skipped.
            if (rend) selected.Add(rend);
        }
        RendererOn(selected, false);
    }

    public virtual void Transpa(object obj, object transpa)
    {
        object rend;
        // True sets every renderer's alpha to targetFadeOut, false sets it to 1.
        if (RuntimeServices.ToBool(transpa)) {
            System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
            while (enumerator.MoveNext()) {
                rend = enumerator.Current;
                {
                    object material = UnityRuntimeServices.GetProperty(rend, "material");
                    object color = UnityRuntimeServices.GetProperty(material, "color");
                    RuntimeServices.SetProperty(color, "a", targetFadeOut);
                    // Color is a value type, so the edited copy is written back into the material
                    // and the renderer.
                    UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(material, "color", color), new UnityRuntimeServices.MemberValueTypeChange(rend, "material", material)});
                }
                UnityRuntimeServices.Update(enumerator, rend);
            }
        }
        else if (!RuntimeServices.ToBool(transpa)) {
            System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
            while (enumerator.MoveNext()) {
                rend = enumerator.Current;
                {
                    object material = UnityRuntimeServices.GetProperty(rend, "material");
                    object color = UnityRuntimeServices.GetProperty(material, "color");
                    RuntimeServices.SetProperty(color, "a", 1f);
                    UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(material, "color", color), new UnityRuntimeServices.MemberValueTypeChange(rend, "material", material)});
                }
                UnityRuntimeServices.Update(enumerator, rend);
            }
        }
    }

    public virtual void AllR3()
    {
        // Unbounded ray against all layers.
        RaycastHit[] hits = Physics.RaycastAll(transform.position, Vector3.up);
        prevSel.Clear();
        int i = 0;
        for (; i < selected.Count; i++) {
            prevSel.Add(selected[i]);
        }
        selected.Clear();
        Color col = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
        i = 0;
        for (; i < hits.Length; i++) {
            Renderer rend = hits[i].collider.renderer;
            if (rend) {
                // Each hit material is switched to a transparent shader so its alpha has a visible
                // effect.
                rend.material.shader = Shader.Find("Transparent/Diffuse");
                selected.Add(rend);
            }
        }
        i = 0;
        for (; i < prevSel.Count; i++) {
            // Renderers still hit leave prevSel, and the index is stepped back to allow for the
            // removal; the others are queued to fade in.
            if (selected.Contains(prevSel[i])) {
                prevSel.RemoveAt(i);
                i--;
            }
            else {
                toFadeIn.Add(prevSel[i]);
            }
        }
    }

    /// <summary>
    /// Enables or disables every renderer in the given collection.
    /// </summary>
    public virtual void RendererOn(object obj, bool war)
    {
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext()) {
            object rend = enumerator.Current;
            RuntimeServices.SetProperty(rend, "enabled", war);
            UnityRuntimeServices.Update(enumerator, rend);
        }
    }

    public virtual void ColorSelected(object obj, Color colo)
    {
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator.MoveNext()) {
            object rend = enumerator.Current;
            {
                object material = UnityRuntimeServices.GetProperty(rend, "material");
                RuntimeServices.SetProperty(material, "color", colo);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(rend, "material", material)});
            }
            UnityRuntimeServices.Update(enumerator, rend);
        }
    }

    public virtual void FadeIn()
    {
        if (toFadeIn.Count == 0) return;
        // Entries reaching alpha 1 leave the queue; the index steps back so the next one is not
        // skipped.
        for (int i = 0; i < toFadeIn.Count; i++) {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(toFadeIn[i], "material"), "color"), "a"), 1f))) {
                toFadeIn.RemoveAt(i);
                i--;
            }
            else {
                // Lerps toward 1.5 rather than 1, so alpha passes 1 in finite time: from 0.3 with
                // fadeDuration 0.3 and a 0.02 s frame, t = 0.006 and alpha becomes 0.3072.
                float alpha = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(toFadeIn[i], "material"), "color"), "a")), 1.5f, fadeDuration * Time.deltaTime);
                object rend = toFadeIn[i];
                object material = UnityRuntimeServices.GetProperty(rend, "material");
                object color = UnityRuntimeServices.GetProperty(material, "color");
                RuntimeServices.SetProperty(color, "a", alpha);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(material, "color", color), new UnityRuntimeServices.MemberValueTypeChange(rend, "material", material)});
            }
        }
    }

    public virtual void FadeOut(object obj)
    {
        // Does nothing for an empty collection.
        if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "Count"), 0)) return;
        for (int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(obj, "Count"))); i++) {
            // Renderers whose alpha already equals targetFadeOut exactly are left alone.
            if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, "", new object[] {i}), "material"), "color"), "a"), targetFadeOut)) {
                continue;
            }
            // Moves alpha a fraction fadeDuration * deltaTime of the way toward targetFadeOut each
            // call.
            float alpha = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, "", new object[] {i}), "material"), "color"), "a")), targetFadeOut, fadeDuration * Time.deltaTime);
            object rend = RuntimeServices.GetSlice(obj, "", new object[] {i});
            object material = UnityRuntimeServices.GetProperty(rend, "material");
            object color = UnityRuntimeServices.GetProperty(material, "color");
            RuntimeServices.SetProperty(color, "a", alpha);
            // Writes the new colour back into the material, the renderer and the collection slot.
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(material, "color", color), new UnityRuntimeServices.MemberValueTypeChange(rend, "material", material), new UnityRuntimeServices.SliceValueTypeChange(obj, i, rend)});
            print("fade out inside else");
        }
    }

    public virtual void MakeSound(object sound)
    {
        // Accepts any object and converts it to an AudioClip before playing.
        if (!(sound is AudioClip)) sound = RuntimeServices.Coerce(sound, typeof(AudioClip));
        AudioClip clip = (AudioClip)sound;
        // The clip plays at the camera, so it is heard at full level wherever this object is.
        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
    }

    public new virtual void Main()
    {
    }

    public d()
    {
        // Sets the same defaults as the field initializers.
        checkDelay = 0.5f;
        nextCheck = 0.5f;
        selected = new System.Collections.ArrayList();
        prevSel = new System.Collections.ArrayList();
        toFadeIn = new System.Collections.ArrayList();
        sceneryMaskNumber = 13;
        renderers = new System.Collections.ArrayList();
        targetFadeOut = 0.3f;
        fadeDuration = 0.3f;
    }
}
