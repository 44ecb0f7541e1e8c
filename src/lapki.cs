/*
 * Switches a set of hinge joints between two poses every delayTimer seconds. Start collects the
 * HingeJoint of each entry in parts, so parts and hjs match by index. Update flips spec whenever
 * Timer fires. SetOne then writes spring targets with opposite signs for even and odd indices.
 */
using UnityEngine;
public class lapki : MonoBehaviour
{
  internal bool spec;
  public float delayTimer = 1f;
  /// <summary>
  /// The first switch happens once game time reaches 1 second.
  /// </summary>
  internal float nextTrue = 1f;
  public Rigidbody[] parts;
  internal HingeJoint[] hjs;
  public int podniesiona = 45;
  public int opuszczona = 35;
  public virtual void Update()
  {
    if (Timer())
      {
      spec = !spec;
      SetOne(spec);
    }
  }
  public virtual bool Timer()
  {
    if (Time.time >= nextTrue)
      {
      nextTrue = Time.time + delayTimer;
      return true;
    }
    return false;
  }
  public virtual void Start()
  {
    // If a part has no HingeJoint, GetComponent returns null and its slot in hjs stays null.
    hjs = new HingeJoint[parts.Length];
    for (var i = 0;
     i < parts.Length; i++)
      {
      hjs[i] = (HingeJoint)parts[i].GetComponent(typeof(HingeJoint));
    }
  }
  public virtual void SetOne(bool special)
  {
    for (var i = 0;
     i < parts.Length; i++)
      {
      if (special)
        {
        var sign = 1;
        // In the raised pose, even indices get -podniesiona and odd ones +podniesiona, which is
        // -45 and 45 with the defaults.
        if (i % 2 == 0)
          sign = -1;
        var raisedTarget = podniesiona * sign;
        var raisedSpring = hjs[i].spring;
        raisedSpring.targetPosition = raisedTarget;
        hjs[i].spring = raisedSpring;
      }
      else
        {
        var sign = -1;
        // The lowered pose reverses the pattern: even indices get +opuszczona and odd ones
        // -opuszczona, which is 35 and -35.
        if (i % 2 == 0)
          sign = 1;
        var loweredTarget = opuszczona * sign;
        var loweredSpring = hjs[i].spring;
        loweredSpring.targetPosition = loweredTarget;
        hjs[i].spring = loweredSpring;
      }
    }
  }
  public virtual void SetTwo()
  {
  }
  public virtual void Main()
  {
  }
}
