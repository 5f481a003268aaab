// One scene with all six behaviours, run for some seconds; below, the host's part.
using static System.Console;
using UnityEngine;

var forward = new Vector3(0, 0, 1);
var soldier = Scene.Soldier();
var sprite = Scene.Sprite();
WriteLine($"sprite before: scale {sprite.localScale}, position {sprite.localPosition}");
var spinner = Scene.Spinner(false, true, false);
// Timed returns the child, so its parent is the destructor's object; with detaching on, the child
// is printed below as still in the scene.
var child = Scene.Timed(true);
var timed = child.transform.parent.gameObject;
var patrol = Scene.Patrol(true);
var walker = patrol.transform;
var animation = patrol.GetComponent<Animation>();
// Runs 50 frames of 0.02 s, so Time.time reaches 1; the next Run(4) brings it to 5.
Scene.Run(1);
WriteLine($"1s: soldier at {soldier.transform.position}; patrol at {walker.position}, walk {animation.IsPlaying("walk")}");
Scene.Run(4);
// The soldier test expects this count to be 1 by 5 s.
var truck = GameObject.FindWithTag("Army Manager").GetComponent<ArmyPersonsOnTruck>().howManyManCounter;
WriteLine($"5s: soldier removed {!Engine.scene.Contains(soldier.gameObject)}, truck count {truck}, clone active {soldier.myClone.activeSelf}");
WriteLine($"sprite after: scale {sprite.localScale}, position {sprite.localPosition}, {Screen.orientation}");
WriteLine($"spinner faces {spinner.transform.rotation * forward}");
WriteLine($"timed: removed {!Engine.scene.Contains(timed)}, child stayed {Engine.scene.Contains(child)}");
// Called by hand, since Engine.Frame only calls Awake, Start and Update.
Scene.Gizmo().OnDrawGizmos();
WriteLine($"gizmo lines {string.Join(", ", Gizmos.lines)}");
// Puts the Player 3 along x from the walker before the last second runs.
GameObject.FindWithTag("Player").transform.position = walker.position + new Vector3(3, 0, 0);
Scene.Run(1);
WriteLine($"player near: patrol at {walker.position}, idle {animation.IsPlaying("idle")}, faces {walker.rotation * forward}");

/// <summary>
/// Every object built here joins Engine.scene as it is made, so scenes stack up until that list is
/// cleared.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Tagged p and p2 for the soldier; later waypoints for the gizmo and the patrol.
    /// </summary>
    public static readonly Vector3 p = new(4, 0, 0), p2 = new(4, 0, 4);

    public static GameObject Make(Vector3 position = default, string tag = "Untagged")
    {
        var go = new GameObject { tag = tag };
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// Starting at half a step keeps float rounding from adding a frame: 1 s gives t = 0.01 to
    /// 0.99, which is 50 frames, and 0.02 s gives one.
    /// </summary>
    public static void Run(float seconds)
    {
        for (float t = 0.01f; t < seconds; t += 0.02f)
            Engine.Frame(0.02f);
    }

    public static AICheckingMoving Soldier()
    {
        Make(p, "p");
        Make(p2, "p2");
        Make(p2, "Army Manager").AddComponent<ArmyPersonsOnTruck>();
        var soldier = Make();
        soldier.AddComponent<CharacterController>();
        soldier.AddComponent<Animator>();
        var ai = soldier.AddComponent<AICheckingMoving>();
        ai.moveSpeed = 2;
        // The clone waits inactive at p2; the soldier test expects it active after 5 s.
        ai.myClone = Make(p2);
        ai.myClone.SetActive(false);
        return ai;
    }

    public static Transform Sprite()
    {
        (Screen.width, Screen.height) = (1024, 768);
        Make(default, "MainCamera").AddComponent<Camera>();
        var sprite = Make(new Vector3(2, 1, 0));
        sprite.AddComponent<SpriteRenderer>();
        return sprite.AddComponent<Multires>().transform;
    }

    public static ObjectRotation Spinner(bool x, bool y, bool z)
    {
        var spinner = Make().AddComponent<ObjectRotation>();
        (spinner.speed, spinner.x, spinner.y, spinner.z) = (90, x, y, z);
        return spinner;
    }

    public static GameObject Timed(bool detachChildren)
    {
        var timed = Make().AddComponent<TimedObjectDestructor>();
        timed.detachChildren = detachChildren;
        var child = Make();
        child.transform.parent = timed.transform;
        return child;
    }

    public static WayPointGizmo Gizmo()
    {
        var gizmo = Make().AddComponent<WayPointGizmo>();
        // Waypoint 0 is the gizmo's own transform at the origin, so the chain starts at zero.
        gizmo.waypoints = new[] { gizmo.transform, Make(p).transform, Make(p2).transform };
        return gizmo;
    }

    // Slot 0 becomes the walker.
    public static oneWayPoint Patrol(bool loop)
    {
        // The Player starts 20 back on z, away from the route.
        Make(new Vector3(0, 0, -20), "Player");
        var walker = Make();
        walker.AddComponent<Rigidbody>();
        walker.AddComponent<Animation>();
        var patrol = walker.AddComponent<oneWayPoint>();
        patrol.loop = loop;
        patrol.Waypoint = new[] { null, Make(p).transform, Make(p2).transform };
        return patrol;
    }
}
