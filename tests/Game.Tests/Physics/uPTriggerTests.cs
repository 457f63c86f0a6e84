/*
 * Checks the trigger dispatcher's yes/no tests for default-sized colliders. BoundTrigger asks
 * whether two shapes overlap, and OriginTrigger asks whether a world point lies inside a shape.
 * Each pair of points sits just inside and just outside a surface.
 */
using UnityEngine;
using uPhysics;
using uPhysics.Collision;
using Xunit;

public class uPTriggerTests
{
    [Fact]
    public void TurnedBoxesOverlapUntilAnAxisSeparatesThem()
    {
        EngineHost.Reset();
        uPCollider box = uPNarrowphaseTests.Make<uPBoxCollider>(Vector3.zero);
        // Turned 45 degrees about y and 45 about x, a unit cube reaches 0.854 along x.
        uPCollider near = uPNarrowphaseTests.Make<uPBoxCollider>(new Vector3(1.3f, 0f, 0f));
        uPCollider far = uPNarrowphaseTests.Make<uPBoxCollider>(new Vector3(1.4f, 0f, 0f));
        near.transform.rotation = far.transform.rotation = Quaternion.Euler(45f, 45f, 0f);
        Assert.True(TriggerDispatcher.BoundTrigger(box.shape, near.shape));
        // The turned cube's near side reaches x = 1.4 - 0.854 = 0.546, past the fixed box's face
        // at 0.5. The result is false in either argument order.
        Assert.False(TriggerDispatcher.BoundTrigger(box.shape, far.shape));
        Assert.False(TriggerDispatcher.BoundTrigger(far.shape, box.shape));
    }

    [Fact]
    public void PointsAreFoundInsideEachShape()
    {
        EngineHost.Reset();
        uPCollider box = uPNarrowphaseTests.Make<uPBoxCollider>(Vector3.zero);
        box.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
        // In the box's turned frame, (0.65, 0, 0) is about 0.46 along each horizontal axis, so it
        // lies inside. The second point lies about 0.64 along a single axis, so it lies outside.
        Assert.True(TriggerDispatcher.OriginTrigger(box.shape, new Vector3(0.65f, 0f, 0f)));
        Assert.False(TriggerDispatcher.OriginTrigger(box.shape, new Vector3(0.45f, 0f, 0.45f)));

        uPCollider sphere = uPNarrowphaseTests.Make<uPSphereCollider>(new Vector3(5f, 0f, 0f));
        Assert.True(TriggerDispatcher.OriginTrigger(sphere.shape, new Vector3(5.6f, 0.7f, 0f)));
        Assert.False(TriggerDispatcher.OriginTrigger(sphere.shape, new Vector3(5.8f, 0.7f, 0f)));

        // Height 2 and radius 0.5 put the cap centres at y = -0.5 and 0.5.
        uPCollider capsule = uPNarrowphaseTests.Make<uPCapsuleCollider>(Vector3.zero);
        Assert.True(TriggerDispatcher.OriginTrigger(capsule.shape, new Vector3(0.3f, 0.85f, 0f)));
        // Radial distance alone is within 0.5, but these points sit 0.35 above the top cap centre.
        // That puts them 0.46 and 0.53 from it, so the rounded end decides.
        Assert.False(TriggerDispatcher.OriginTrigger(capsule.shape, new Vector3(0.4f, 0.85f, 0f)));

        // The cylinder has no dedicated test, so GJK answers.
        uPCollider cylinder = uPNarrowphaseTests.Make<uPCylinderCollider>(Vector3.zero);
        Assert.True(TriggerDispatcher.OriginTrigger(cylinder.shape, new Vector3(0.3f, 0.95f, 0.3f)));
        // The first point lies about 0.42 from the axis. The second lies 0.57 from it, outside the
        // 0.5 radius even though it is within a unit box.
        Assert.False(TriggerDispatcher.OriginTrigger(cylinder.shape, new Vector3(0.4f, 0.5f, 0.4f)));
    }
}
