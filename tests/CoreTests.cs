using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Recorder : MonoBehaviour
{
    public static List<string> calls = new List<string>();
    public Recorder partner;
    public Transform child;
    public int count = 1;
    private int hidden = 7;
    void Awake() { calls.Add("Awake"); }
    void Start() { calls.Add("Start"); }
    void Update() { calls.Add("Update"); }
    public void SetHidden(int v) { hidden = v; }
    public int Hidden { get { return hidden; } }
    public IEnumerator Wait(float seconds) { calls.Add("waiting"); yield return new WaitForSeconds(seconds); calls.Add("waited"); }
}

public class CoreTests : Scene
{
    public CoreTests() { Recorder.calls.Clear(); }

    [Fact]
    public void Messages_run_Awake_on_creation_then_Start_before_the_first_Update()
    {
        Obj("r", Vector3.zero, typeof(Recorder));
        Assert.Equal(new[] { "Awake" }, Recorder.calls);
        Host.Frames(2);
        Assert.Equal(new[] { "Awake", "Start", "Update", "Update" }, Recorder.calls);
    }

    [Fact]
    public void WaitForSeconds_counts_scaled_time()
    {
        var r = Obj("r", Vector3.zero, typeof(Recorder)).GetComponent<Recorder>();
        Time.timeScale = 0.5f;
        r.StartCoroutine(r.Wait(1f));
        Host.Frames(10, 0.1f);
        Assert.DoesNotContain("waited", Recorder.calls);
        Host.Frames(11, 0.1f);
        Assert.Contains("waited", Recorder.calls);
    }

    [Fact]
    public void Instantiate_copies_public_fields_and_points_references_at_the_copies()
    {
        GameObject a = Obj("a", Vector3.zero, typeof(Recorder));
        GameObject b = Obj("b", Vector3.one, typeof(Recorder));
        b.transform.parent = a.transform;
        var ra = a.GetComponent<Recorder>();
        ra.partner = b.GetComponent<Recorder>();
        ra.child = b.transform;
        ra.count = 5;
        ra.SetHidden(9);
        var copy = (GameObject)Object.Instantiate(a, new Vector3(10, 0, 0), Quaternion.identity);
        var rc = copy.GetComponent<Recorder>();
        Assert.Equal(5, rc.count);
        Assert.Equal(7, rc.Hidden);
        Assert.Same(copy.transform.Find("b"), rc.child);
        Assert.Same(rc.child.GetComponent<Recorder>(), rc.partner);
        Assert.Equal(new Vector3(11, 1, 1), rc.child.position);
        Assert.Equal("a(Clone)", copy.name);
    }

    [Fact]
    public void Destroy_takes_effect_at_the_end_of_the_frame_and_never_on_a_transform()
    {
        GameObject a = Obj("a", Vector3.zero, typeof(Recorder));
        Object.Destroy(a);
        Assert.True(a);
        Assert.NotNull(GameObject.Find("a"));
        Host.Frame();
        Assert.False(a);
        Assert.Null(GameObject.Find("a"));
        GameObject b = Obj("b", Vector3.zero);
        Object.Destroy(b.transform);
        Host.Frame();
        Assert.True(b.transform);
    }
}
