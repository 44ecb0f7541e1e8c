/*
 * Makes the child hinge joints twitch to a shared random angle at random intervals. Start turns on
 * each child's spring with a spring value of 200 and a damper of 20. Update picks a new angle
 * whenever Timer fires. FixedUpdate writes that angle to every child spring. Death, called by
 * destroyable, turns the springs off, colours the renderer red and removes this component.
 */
using System;
using UnityEngine;
public class random_twitches : MonoBehaviour
{
  public int minmaxRandomAngle = 60;
  public int randomAngle;
  public float timetime;
  public float triggerTime;
  public float minimumTimeRandom = 0.5f;
  public float maximumTimeRandom = 3f;
  public virtual void Update()
  {
    if (Timer())
      RandomAngle();
  }
  public virtual void Start()
  {
    // Enumerating a Transform visits only its direct children, not deeper descendants.
    var children = transform.GetEnumerator();
    while (children.MoveNext())
      {
      var child = (Transform)children.Current;
      var joint = (HingeJoint)child.GetComponent(typeof(HingeJoint));
      if (joint)
        {
        joint.useSpring = true;
        var springValue = 200;
        var springSettings = joint.spring;
        springSettings.spring = springValue;
        joint.spring = springSettings;
        var damperValue = 20;
        // Reads the struct again after the spring assignment, so writing the damper keeps the
        // spring value.
        var damperSettings = joint.spring;
        damperSettings.damper = damperValue;
        joint.spring = damperSettings;
      }
    }
  }
  public virtual void FixedUpdate()
  {
    PerformTwitches();
  }
  public virtual void RandomAngle()
  {
    // Integer Range excludes its maximum, so with 60 the angle is between -60 and 59.
    randomAngle = UnityEngine.Random.Range(-minmaxRandomAngle, minmaxRandomAngle);
  }
  public virtual void PerformTwitches()
  {
    var children = transform.GetEnumerator();
    while (children.MoveNext())
      {
      var child = (Transform)children.Current;
      var joint = (HingeJoint)child.GetComponent(typeof(HingeJoint));
      if (joint)
        {
        var targetAngle = randomAngle;
        var springSettings = joint.spring;
        springSettings.targetPosition = targetAngle;
        joint.spring = springSettings;
      }
    }
  }
  public virtual bool Timer()
  {
    timetime = Time.time;
    if (Time.time >= triggerTime)
      {
      // triggerTime starts at 0, so the first call fires. Later gaps are float values between 0.5
      // and 3 seconds by default.
      triggerTime = Time.time + UnityEngine.Random.Range(minimumTimeRandom,maximumTimeRandom);
      return true;
    }
    return false;
  }
  public virtual void Death()
  {
    var children = transform.GetEnumerator();
    while (children.MoveNext())
      {
      var child = (Transform)children.Current;
      var joint = (HingeJoint)child.GetComponent(typeof(HingeJoint));
      if (joint)
        joint.useSpring = false;
    }
    if (renderer)
      renderer.material.color = Color.red;
    // Destroys only this component, leaving the GameObject in place with its joints now slack.
    Destroy(this);
  }
  public virtual void Main()
  {
  }
}
