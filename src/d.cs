using System;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class d : MonoBehaviour
{
    public int countSel;

    public int countPrevSel;

    public int countToFadeIn;

    public int countFadedOut;

    public float checkDelay = 0.5f;

    private float nextCheck = 0.5f;

    public System.Collections.ArrayList selected = new System.Collections.ArrayList();

    public System.Collections.ArrayList prevSel = new System.Collections.ArrayList();

    public System.Collections.ArrayList toFadeIn = new System.Collections.ArrayList();

    public int sceneryMaskNumber = 13;

    private System.Collections.ArrayList renderers = new System.Collections.ArrayList();

    public float targetFadeOut = 0.300000011920929f;

    public float fadeDuration = 0.300000011920929f;

    public AudioClip ping;

    public virtual bool Timer()
    {
        int discard;
        if (!(Time.time < nextCheck)) {
            nextCheck = Time.time + checkDelay;
            discard = 1;
        }
        else {
            discard = 0;
        }
        return discard != 0;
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
        int mask = 1 << 13;
        RaycastHit[] array = null;
        array = Physics.RaycastAll(transform.position, Vector3.up, 100, mask);
        RendererOn(selected, true);
        Transpa(selected, false);
        selected.Clear();
        for (int i = 0; i < ((System.Array)array).Length; i++) {
            Renderer h = ((Component)array[i].collider).renderer;
            if (h) selected.Add(h);
        }
        RendererOn(selected, false);
    }

    public virtual void Transpa(object obj, object transpa)
    {
        object o;
        if (RuntimeServices.ToBool(transpa)) {
            System.Collections.IEnumerator enumerator11 = UnityRuntimeServices.GetEnumerator(obj);
            while (enumerator11.MoveNext()) {
                o = enumerator11.Current;
                {
                    object o11;
                    object o12;
                    float fva11;
                    fva11 = targetFadeOut;
                    o11 = UnityRuntimeServices.GetProperty(o, "material");
                    o12 = UnityRuntimeServices.GetProperty(o11, "color");
                    RuntimeServices.SetProperty(o12, "a", fva11);
                    UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(o11, "color", o12), new UnityRuntimeServices.MemberValueTypeChange(o, "material", o11)});
                }
                UnityRuntimeServices.Update(enumerator11, o);
            }
        }
        else if (!RuntimeServices.ToBool(transpa)) {
            System.Collections.IEnumerator enumerator12 = UnityRuntimeServices.GetEnumerator(obj);
            while (enumerator12.MoveNext()) {
                o = enumerator12.Current;
                {
                    object o13;
                    object o14;
                    float fva12;
                    fva12 = 1f;
                    o13 = UnityRuntimeServices.GetProperty(o, "material");
                    o14 = UnityRuntimeServices.GetProperty(o13, "color");
                    RuntimeServices.SetProperty(o14, "a", fva12);
                    UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(o13, "color", o14), new UnityRuntimeServices.MemberValueTypeChange(o, "material", o13)});
                }
                UnityRuntimeServices.Update(enumerator12, o);
            }
        }
    }

    public virtual void AllR3()
    {
        RaycastHit[] array = null;
        array = Physics.RaycastAll(transform.position, Vector3.up);
        prevSel.Clear();
        int i = 0;
        for (; i < selected.Count; i++) {
            prevSel.Add(selected[i]);
        }
        selected.Clear();
        Color col = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
        i = 0;
        for (; i < ((System.Array)array).Length; i++) {
            Renderer rend = ((Component)array[i].collider).renderer;
            if (rend) {
                rend.material.shader = Shader.Find("Transparent/Diffuse");
                selected.Add(rend);
            }
        }
        i = 0;
        for (; i < prevSel.Count; i++) {
            if (selected.Contains(prevSel[i])) {
                prevSel.RemoveAt(i);
                i--;
            }
            else {
                toFadeIn.Add(prevSel[i]);
            }
        }
    }

    public virtual void RendererOn(object obj, bool war)
    {
        System.Collections.IEnumerator enumerator13 = UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator13.MoveNext()) {
            object o = enumerator13.Current;
            RuntimeServices.SetProperty(o, "enabled", war);
            UnityRuntimeServices.Update(enumerator13, o);
        }
    }

    public virtual void ColorSelected(object obj, Color colo)
    {
        System.Collections.IEnumerator enumerator14 = UnityRuntimeServices.GetEnumerator(obj);
        while (enumerator14.MoveNext()) {
            object r = enumerator14.Current;
            {
                Color fva13;
                object o15;
                fva13 = colo;
                o15 = UnityRuntimeServices.GetProperty(r, "material");
                RuntimeServices.SetProperty(o15, "color", fva13);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(r, "material", o15)});
            }
            UnityRuntimeServices.Update(enumerator14, r);
        }
    }

    public virtual void FadeIn()
    {
        if (toFadeIn.Count == 0) return;
        for (int i = 0; i < toFadeIn.Count; i++) {
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(toFadeIn[i], "material"), "color"), "a"), 1f))) {
                toFadeIn.RemoveAt(i);
                i--;
            }
            else {
                float fva14 = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(toFadeIn[i], "material"), "color"), "a")), 1.5f, fadeDuration * Time.deltaTime);
                object o16 = toFadeIn[i];
                object o17;
                object o18;
                o17 = UnityRuntimeServices.GetProperty(o16, "material");
                o18 = UnityRuntimeServices.GetProperty(o17, "color");
                RuntimeServices.SetProperty(o18, "a", fva14);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(o17, "color", o18), new UnityRuntimeServices.MemberValueTypeChange(o16, "material", o17)});
            }
        }
    }

    public virtual void FadeOut(object obj)
    {
        if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(obj, "Count"), 0)) return;
        for (int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(obj, "Count"))); i++) {
            if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, "", new object[] {i}), "material"), "color"), "a"), targetFadeOut)) {
                continue;
            }
            float fva15 = Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(obj, "", new object[] {i}), "material"), "color"), "a")), targetFadeOut, fadeDuration * Time.deltaTime);
            object o19 = RuntimeServices.GetSlice(obj, "", new object[] {i});
            object o20;
            object o21;
            o20 = UnityRuntimeServices.GetProperty(o19, "material");
            o21 = UnityRuntimeServices.GetProperty(o20, "color");
            RuntimeServices.SetProperty(o21, "a", fva15);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(o20, "color", o21), new UnityRuntimeServices.MemberValueTypeChange(o19, "material", o20), new UnityRuntimeServices.SliceValueTypeChange(obj, i, o19)});
            print("fade out inside else");
        }
    }

    public virtual void MakeSound(object sound)
    {
        AudioClip fva16;
        if (!(sound is AudioClip)) sound = RuntimeServices.Coerce(sound, typeof(AudioClip));
        fva16 = ((AudioClip)(sound));
        AudioSource.PlayClipAtPoint(fva16, ((Component)Camera.main).transform.position);
    }

    public new virtual void Main()
    {
    }

    public d()
    {
        checkDelay = 0.5f;
        nextCheck = 0.5f;
        selected = new System.Collections.ArrayList();
        prevSel = new System.Collections.ArrayList();
        toFadeIn = new System.Collections.ArrayList();
        sceneryMaskNumber = 13;
        renderers = new System.Collections.ArrayList();
        targetFadeOut = 0.300000011920929f;
        fadeDuration = 0.300000011920929f;
    }
}
