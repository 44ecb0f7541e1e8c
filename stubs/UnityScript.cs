// Stand-in for the UnityScript runtime library (UnityScript.Lang): the late-bound calls that
// decompiled UnityScript makes, handed on to Boo's real RuntimeServices (NuGet Boo.Lang). Written for
// this project's scripts.
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

namespace UnityScript.Lang
{
    /// <summary>UnityScript's growable Array of any values.</summary>
    public class Array : ArrayList
    {
        public Array() { }
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) { return a.Length; }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj)
        {
            if (obj == null) return new object[0].GetEnumerator();
            if (obj is IEnumerator e) return e;
            return ((IEnumerable)obj).GetEnumerator();
        }

        /// <summary>Writes a changed value type back into the collection being walked; the stand-in's collections hold references, so nothing is left to write.</summary>
        public static void Update(IEnumerator e, object newValue) { }

        public static object GetProperty(object target, string name) { return RuntimeServices.GetProperty(target, name); }

        /// <summary>Calls a method by name; a coroutine that it returns is started on the behaviour it belongs to.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            object result = RuntimeServices.Invoke(target, name, args);
            if (result is IEnumerator routine && target is MonoBehaviour mb && scriptBaseType.IsInstanceOfType(target))
                return mb.StartCoroutine(routine);
            return result;
        }

        /// <summary>Writes changed value types back up the chain of members they came from, until a reference holds the change; a reference value needs no write-back.</summary>
        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (ValueTypeChange change in changes)
            {
                if (!(change.Value is ValueType)) break;
                change.Propagate();
                if (!(change.Target is ValueType)) break;
            }
        }

        public abstract class ValueTypeChange
        {
            public object Target, Value;
            protected ValueTypeChange(object target, object value) { Target = target; Value = value; }
            internal abstract void Propagate();
        }
        public class MemberValueTypeChange : ValueTypeChange
        {
            public string Member;
            public MemberValueTypeChange(object target, string member, object value) : base(target, value) { Member = member; }
            internal override void Propagate() { RuntimeServices.SetProperty(Target, Member, Value); }
        }
        public class SliceValueTypeChange : ValueTypeChange
        {
            public object Index;
            public SliceValueTypeChange(object target, object index, object value) : base(target, value) { Index = index; }
            internal override void Propagate() { RuntimeServices.SetSlice(Target, "", new[] { Index, Value }); }
        }
    }
}

namespace UnityScript
{
}
