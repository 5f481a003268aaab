// One test for each job, with its branches; one class, so each runs alone.
using UnityEngine;
using Xunit;

public class JobTests
{
    static readonly Vector3 right = new(1, 0, 0), forward = new(0, 0, 1);

    /// <summary>
    /// xUnit makes a new instance per test, so the scene is cleared each time; Time, Screen,
    /// Gizmos.lines and pending invokes are static and carry over.
    /// </summary>
    public JobTests() => Engine.scene.Clear();

    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.05f);

    [Fact]
    public void SoldierGetsOnTheTruck()
    {
        var ai = Scene.Soldier();
        Scene.Run(1);
        // After 1 s the soldier is walking, still on z = 0, and facing within about 37° of +x, the
        // direction of p.
        Assert.True(ai.GetComponent<Animator>().GetBool("walk") && ai.transform.position.z == 0 && (ai.transform.rotation * forward).x > 0.8f);
        Scene.Run(4);
        Assert.True(ai.myClone.activeSelf && ai.transform.position.z > 3);
        Assert.Equal(1, GameObject.FindWithTag("Army Manager").GetComponent<ArmyPersonsOnTruck>().howManyManCounter);
        Assert.DoesNotContain(ai.gameObject, Engine.scene);
    }

    [Fact]
    public void SpriteFittedToTheScreen()
    {
        var sprite = Scene.Sprite();
        Scene.Run(0.02f);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        // From a start of x = 2, the x scale and the x offset both shrink by 0.8.
        Near(new Vector3(0.8f, 1, 1), sprite.localScale);
        Near(new Vector3(1.6f, 1, 0), sprite.localPosition);
    }

    [Fact]
    public void ObjectSpinsAboutEachFlaggedAxis()
    {
        var xy = Scene.Spinner(true, true, false);
        var none = Scene.Spinner(false, false, false);
        xy.speed = 4500;
        // One 0.02 s frame at speed 4500 is 90, and the checks match a quarter turn about both y
        // and x.
        Scene.Run(0.02f);
        Near(right, xy.transform.rotation * forward);
        Near(forward, xy.transform.rotation * new Vector3(0, 1, 0));
        Near(forward, none.transform.rotation * forward);
    }

    [Fact]
    public void TimedObjectsAreRemovedWithTheirChildrenUnlessDetached()
    {
        Scene.Timed(false);
        var detached = Scene.Timed(true);
        Scene.Run(0.9f);
        // After 45 frames both destructors and both children remain.
        Assert.Equal(4, Engine.scene.Count);
        Scene.Run(0.2f);
        // After 55 frames only the detached child is left; the other went with its parent.
        Assert.Equal(new[] { detached }, Engine.scene);
    }

    [Fact]
    public void GizmoDrawsAnOpenWhiteChain()
    {
        Scene.Gizmo().OnDrawGizmos();
        // Three waypoints give two white lines, with no line closing back to the first.
        Assert.Equal(new[] { (Vector3.zero, Scene.p, Color.white), (Scene.p, Scene.p2, Color.white) }, Gizmos.lines);
    }

    [Fact]
    public void PatrolWalksToEachWaypointAndStartsOver()
    {
        var patrol = Scene.Patrol(true);
        var body = patrol.GetComponent<Rigidbody>();
        Scene.Run(0.5f);
        Near(right * 4, body.velocity);
        Near(right, patrol.transform.rotation * forward);
        Assert.True(patrol.GetComponent<Animation>().IsPlaying("walk"));
        // By 1.3 s it heads +z, toward p2.
        Scene.Run(0.8f);
        Assert.True(body.velocity.z > 3.5f);
        Scene.Run(0.6f);
        // By 1.9 s it moves along -z, on its way round again.
        Assert.True(body.velocity.z < -3.5f);
    }

    [Fact]
    public void PatrolWithoutLoopStopsAfterTheLastAndStandsForThePlayer()
    {
        var patrol = Scene.Patrol(false);
        Scene.Run(2);
        var at = patrol.transform.position;
        // Without loop it ends past z = 3, stopped and facing +z.
        Assert.True(at.z > 3 && patrol.GetComponent<Rigidbody>().velocity == Vector3.zero && (patrol.transform.rotation * forward).z > 0.9f);
        // With the Player 5.9 along x, the patrol should face it and idle 0.1 s later.
        GameObject.FindWithTag("Player").transform.position = at + right * 5.9f;
        Scene.Run(0.1f);
        Near(right, patrol.transform.rotation * forward);
        Assert.True(patrol.GetComponent<Animation>().IsPlaying("idle"));
    }
}
