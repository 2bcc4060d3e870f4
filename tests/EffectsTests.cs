/*
 * Exercises small scene components in test scenes of their own: blast fragments released by a
 * timer or by the player's trigger, followers that copy a target, the previous-items store, and
 * two math helpers. Each test builds its objects inside Play.Scene, steps frames through Play at
 * 60 per second and then checks state. The blast test sets zero gravity so that fragment
 * velocities reflect only the blast's push.
 */
using UnityEngine;
using Xunit;

public class EffectsTests
{
    /// <summary>
    /// Builds a blast whose ExPoint is itself, with one inactive kinematic child body at x = 1 and
    /// afterS of 0.5 s, so a push away from the blast point should give the fragment a positive x
    /// velocity.
    /// </summary>
    static ExploationForce Blast(bool selfDestruct)
    {
        ExploationForce blast = new GameObject("Blast").AddComponent<ExploationForce>();
        blast.ExPoint = blast.gameObject;
        blast.isSelfDistruct = selfDestruct;
        blast.afterS = 0.5f;
        GameObject fragment = new GameObject("Fragment");
        fragment.transform.position = new Vector3(1, 0, 0);
        fragment.transform.parent = blast.transform;
        fragment.AddComponent<Rigidbody>().isKinematic = true;
        fragment.SetActive(false);
        return blast;
    }

    [Fact]
    public void BlastsReleaseTheirFragmentsOnTimeOrWhenThePlayerTouches()
    {
        Play.Scene(() => { });
        Physics.gravity = Vector3.zero;
        ExploationForce timed = Blast(true);
        ExploationForce touched = Blast(false);
        touched.transform.position = new Vector3(0, 0, 50);
        touched.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        touched.gameObject.AddComponent<PlayerHitblast>().EF = touched;
        // GetComponentInChildren without true skips inactive children, so fragment starts as null
        // while the timed fragment is hidden; the other lookup passes true to reach the inactive
        // body.
        Rigidbody fragment = timed.GetComponentInChildren<Rigidbody>(), other = touched.GetComponentsInChildren<Rigidbody>(true)[0];
        // 0.4 s is 24 frames, still short of the 0.5 s delay.
        Play.Seconds(0.4f);
        Assert.Null(fragment);

        fragment = timed.GetComponentsInChildren<Rigidbody>(true)[0];
        // 0.2 s more makes 0.6 s, past the delay, so the self-destructing blast has woken and
        // pushed its fragment, while the trigger-only blast 50 units away, with no player present,
        // has not.
        Play.Seconds(0.2f);
        Assert.True(fragment.gameObject.activeSelf);
        Assert.True(fragment.velocity.x > 0);
        Assert.False(other.gameObject.activeSelf);

        // A tagged kinematic player with a collider, placed on the trigger blast, sets off its
        // trigger within two steps and releases the second fragment.
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.transform.position = touched.transform.position;
        player.AddComponent<BoxCollider>();
        player.AddComponent<Rigidbody>().isKinematic = true;
        Play.Steps(2);
        Assert.True(other.gameObject.activeSelf);
        Assert.True(other.velocity.x > 0);
    }

    [Fact]
    public void SmallComponentsFollowTheirTargets()
    {
        Play.Scene(() => { });
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(0, 0, 1);
        target.transform.rotation = Quaternion.Euler(0, 0, 90);
        // After 0.05 s (3 frames) the orb is expected halfway to the target at z = 1, and at 0.15
        // s on it; the camera copies the target's 90 degree roll and the line's first point takes
        // the target's position.
        MoveOrb orb = new GameObject("Orb").AddComponent<MoveOrb>();
        orb.Target = target.transform;
        CameraRotation view = new GameObject("Camera").AddComponent<CameraRotation>();
        view.Target = target.transform;
        LineRenderer line = new GameObject("Line").AddComponent<LineRenderer>();
        line.gameObject.AddComponent<LineRenderOriginePoint>().OrginePoint = target;
        Play.Seconds(0.05f);

        Assert.Equal(new Vector3(0, 0, 0.5f), orb.transform.position);
        Play.Seconds(0.1f);
        Assert.Equal(target.transform.position, orb.transform.position);
        Assert.Equal(0, Quaternion.Angle(target.transform.rotation, view.transform.rotation));
        Assert.Equal(target.transform.position, line.GetPosition(0));
    }

    [Fact]
    public void PreviousItemsStayOnlyAfterARestart()
    {
        // The previous-items list and isRestarted are static and outlive scene loads, so the load
        // after a restart keeps the one item and sets isReload.
        Play.Scene(() => new GameObject("Items").AddComponent<PreviosSpawnItems>());
        PreviosSpawnItems.PreviousItems.Add(new clsPreviosItem());
        PreviosSpawnItems.isRestarted = true;
        Play.Scene(() => new GameObject("Items").AddComponent<PreviosSpawnItems>());
        Play.Steps(1);
        Assert.True(PreviosSpawnItems.Instance.isReload);
        Assert.Single(PreviosSpawnItems.PreviousItems);

        // A following load with no restart flag clears isReload and empties the list.
        Play.Scene(() => new GameObject("Items").AddComponent<PreviosSpawnItems>());
        Play.Steps(1);
        Assert.False(PreviosSpawnItems.Instance.isReload);
        Assert.Empty(PreviosSpawnItems.PreviousItems);
    }

    [Fact]
    public void AnglesAndVectorComparison()
    {
        // (1, 1) gives 45 and (-1, 1) gives -45, to 3 decimals, so the angle grows positive from
        // +y toward +x.
        Assert.Equal(45, CalculateAngle.GetAngle(Vector3.zero, new Vector3(1, 1, 0)), 3);
        Assert.Equal(-45, CalculateAngle.GetAngle(Vector3.zero, new Vector3(-1, 1, 0)), 3);
        // The two cases bracket the cut-off between differences of 0.9 and 1.1 along x.
        Assert.True(Common.ComapreVecter3(new Vector3(10, 0, 0), new Vector3(10.9f, 0, 0), 0.1f));
        Assert.False(Common.ComapreVecter3(new Vector3(10, 0, 0), new Vector3(11.1f, 0, 0), 0.1f));
    }
}
