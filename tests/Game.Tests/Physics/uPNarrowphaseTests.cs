/*
 * Checks the contact data the narrowphase dispatcher returns for pairs of default-sized colliders:
 * spheres of radius 1, a capsule of radius 0.5, and unit boxes and cylinders. The normal points
 * from the second shape toward the first, and contact points are offsets from each shape's centre.
 * Swapping the arguments therefore flips the normal and swaps the offsets. Overlap and Sweep
 * return null when the shapes do not meet. Make and Near are shared with the contact-constraint
 * and trigger tests.
 */
using UnityEngine;
using uPhysics;
using uPhysics.Collision;
using Xunit;

public class uPNarrowphaseTests
{
    /// <summary>
    /// No size is set, so each shape keeps the default dimensions that every expected number here
    /// relies on.
    /// </summary>
    internal static T Make<T>(Vector3 position) where T : uPCollider
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = position;
        return go.AddComponent<T>();
    }

    internal static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        // Compares the length of the difference vector, so the tolerance bounds the error in any
        // direction.
        Assert.True((expected - actual).magnitude <= tolerance, "expected " + expected + ", got " + actual);
    }

    /// <summary>
    /// How far the two contact points overlap along the normal.
    /// </summary>
    static float Depth(ContactData c, uPCollider a, uPCollider b)
    {
        // Adding each offset to its centre gives a world point, and B's point minus A's, projected
        // on the normal, is positive when the shapes overlap. For boxes at x = 0 and 0.8, that is
        // (0.3 - 0.5) * -1 = 0.2.
        return Vector3.Dot(c.normal, b.shape.center + c.contactB - (a.shape.center + c.contactA));
    }

    [Fact]
    public void SpheresAndSphereCapsuleTouchAlongTheLineOfCentres()
    {
        EngineHost.Reset();
        uPCollider a = Make<uPSphereCollider>(Vector3.zero);
        uPCollider b = Make<uPSphereCollider>(new Vector3(0.9f, 1.2f, 0f));
        ContactData c = NarrowphaseDispatcher.Overlap(a.shape, b.shape);
        // Centres 1.5 apart along (0.6, 0.8, 0) overlap by 0.5, and each contact lies one radius
        // from its centre.
        Vector3 n = new Vector3(-0.6f, -0.8f, 0f);
        Near(n, c.normal);
        Near(-n, c.contactA);
        Near(n, c.contactB);
        // These centres are about 2.08 apart, beyond the radius sum of 2.
        Assert.Null(NarrowphaseDispatcher.Overlap(a.shape, Make<uPSphereCollider>(new Vector3(1.2f, 1.7f, 0f)).shape));

        // Radii 1 and 0.5, the capsule upright 1.4 away along z.
        uPCollider capsule = Make<uPCapsuleCollider>(new Vector3(0f, 0.3f, 1.4f));
        c = NarrowphaseDispatcher.Overlap(a.shape, capsule.shape);
        Near(new Vector3(0f, 0f, -1f), c.normal);
        Near(new Vector3(0f, 0f, 1f), c.contactA);
        // The capsule's point (0, 0, 0.9), from its centre.
        Near(new Vector3(0f, -0.3f, -0.5f), c.contactB);
        // The axis is 1.6 away here, beyond the radius sum of 1.5.
        Assert.Null(NarrowphaseDispatcher.Overlap(a.shape, Make<uPCapsuleCollider>(new Vector3(0f, 0.3f, 1.6f)).shape));
        // Asked capsule first, the same contact is answered from the capsule's side.
        c = NarrowphaseDispatcher.Overlap(capsule.shape, a.shape);
        Near(new Vector3(0f, 0f, 1f), c.normal);
        Near(new Vector3(0f, -0.3f, -0.5f), c.contactA);
        Near(new Vector3(0f, 0f, 1f), c.contactB);
    }

    [Fact]
    public void SweepsMeetOnlyWhatTheMoveReaches()
    {
        EngineHost.Reset();
        uPCollider a = Make<uPSphereCollider>(Vector3.zero);
        uPCollider b = Make<uPSphereCollider>(new Vector3(5f, 0f, 0f));
        // Moving 10 toward b, a touches it at x = 3; moving away it never does.
        ContactData c = NarrowphaseDispatcher.Sweep(a.shape, b.shape, new Vector3(10f, 0f, 0f));
        Near(new Vector3(-1f, 0f, 0f), c.normal);
        Near(new Vector3(1f, 0f, 0f), c.contactA);
        Assert.Null(NarrowphaseDispatcher.Sweep(a.shape, b.shape, new Vector3(-10f, 0f, 0f)));

        // A capsule 3 away moving 2 toward the sphere meets it, answered from the capsule's side.
        uPCollider capsule = Make<uPCapsuleCollider>(new Vector3(0f, 0.3f, 3f));
        c = NarrowphaseDispatcher.Sweep(capsule.shape, a.shape, new Vector3(0f, 0f, -2f));
        // The capsule touches at z = 1.5, within the move to z = 1.
        Near(new Vector3(0f, 0f, 1f), c.normal);
        Near(new Vector3(0f, -0.3f, -0.5f), c.contactA);
        Near(new Vector3(0f, 0f, 1f), c.contactB);
    }

    [Fact]
    public void BoxAndCylinderPairsMeetThroughGjkAndMpr()
    {
        EngineHost.Reset();
        uPCollider box = Make<uPBoxCollider>(Vector3.zero);
        uPCollider other = Make<uPBoxCollider>(new Vector3(0.8f, 0.1f, 0f));
        ContactData c = NarrowphaseDispatcher.Overlap(box.shape, other.shape);
        // Overlap is 0.2 along x and 0.9 along y, so the shallower x axis gives the normal. These
        // pairs get looser tolerances than the sphere cases.
        Near(new Vector3(-1f, 0f, 0f), c.normal, 0.01f);
        Assert.Equal(0.2f, Depth(c, box, other), 2);
        Assert.Null(NarrowphaseDispatcher.Overlap(box.shape, Make<uPBoxCollider>(new Vector3(1.2f, 0f, 0f)).shape));

        // Centres on one line with the first supports: unit boxes at x = 3 and 3.8.
        uPCollider left = Make<uPBoxCollider>(new Vector3(3f, 0f, 0f));
        uPCollider right = Make<uPBoxCollider>(new Vector3(3.8f, 0f, 0f));
        c = NarrowphaseDispatcher.Overlap(left.shape, right.shape);
        Near(new Vector3(-1f, 0f, 0f), c.normal);
        Assert.Equal(0.2f, Depth(c, left, right), 3);
        // The contacts are corners on the facing sides: +x for A and -x for B.
        Near(new Vector3(0.5f, 0.5f, 0.5f), c.contactA);
        Near(new Vector3(-0.5f, 0.5f, 0.5f), c.contactB);

        uPCollider cylinder = Make<uPCylinderCollider>(new Vector3(0f, 0f, 0.5f));
        other = Make<uPCylinderCollider>(new Vector3(0.9f, 0.3f, 0.5f));
        c = NarrowphaseDispatcher.Overlap(cylinder.shape, other.shape);
        Near(new Vector3(-1f, 0f, 0f), c.normal, 0.01f);
        // Centres 0.9 apart in x, with radii of 0.5, overlap by 0.1.
        Assert.Equal(0.1f, Depth(c, cylinder, other), 2);
        Assert.Null(NarrowphaseDispatcher.Overlap(cylinder.shape, Make<uPCylinderCollider>(new Vector3(1.1f, 0f, 0.5f)).shape));

        // A cylinder standing on the box's top face, 0.1 deep.
        c = NarrowphaseDispatcher.Overlap(box.shape, Make<uPCylinderCollider>(new Vector3(0.2f, 1.4f, 0f)).shape);
        Near(new Vector3(0f, -1f, 0f), c.normal, 0.01f);
    }
}
