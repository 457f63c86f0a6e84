using UnityEngine;
using uPhysics;
using uPhysics.Collision;
using uPhysics.Dynamics.Constraints;
using Xunit;

public class uPContactConstraintTests
{
    static uPCollider Body(Vector3 position, float elasticity, PhysicMaterialCombine combine, Vector3 velocity)
    {
        GameObject go = new GameObject("Body");
        go.transform.position = position;
        uPRigidbody body = go.AddComponent<uPRigidbody>();
        uPCollider collider = go.AddComponent<uPSphereCollider>();
        collider.physicsMaterial = new PhysicsMaterial { elasticity = elasticity, elasticityCombine = combine };
        // A unit mass takes the velocity from an impulse at its centre.
        body.ApplyImpulse(velocity, Vector3.zero);
        return collider;
    }

    /// <summary>
    /// Spheres closing at 10 bounce apart at 10 times the combined elasticity, and the position
    /// passes push them out of each other.
    /// </summary>
    [Theory]
    [InlineData(PhysicMaterialCombine.Average, 6f)]
    [InlineData(PhysicMaterialCombine.Multiply, 3.2f)]
    public void CollidingBodiesArePushedApart(PhysicMaterialCombine combine, float separatingSpeed)
    {
        EngineHost.Reset();
        uPCollider a = Body(Vector3.zero, 0.8f, combine, new Vector3(5f, 0f, 0f));
        uPCollider b = Body(new Vector3(1.5f, 0f, 0f), 0.4f, PhysicMaterialCombine.Average, new Vector3(-5f, 0f, 0f));
        uPRigidbody bodyA = a.GetComponent<uPRigidbody>(), bodyB = b.GetComponent<uPRigidbody>();

        ContactConstraint contact = new ContactConstraint();
        contact.BuildContact(NarrowphaseDispatcher.Overlap(a.shape, b.shape), a.shape, b.shape, bodyA, bodyB);
        contact.PreProcess(0.02f);
        contact.ProcessVelocity(0.02f);
        for (int i = 0; i < 50 && !contact.ProcessPosition(0.02f); i++)
        {
        }

        uPNarrowphaseTests.Near(new Vector3(-separatingSpeed / 2f, 0f, 0f), bodyA.GetVelocityAtRelativePoint(Vector3.zero));
        uPNarrowphaseTests.Near(new Vector3(separatingSpeed / 2f, 0f, 0f), bodyB.GetVelocityAtRelativePoint(Vector3.zero));
        // Out of the 0.5 overlap to within the solver's tolerance.
        Assert.InRange(b.transform.position.x - a.transform.position.x, 1.99f, 2f);

        // Recycled and built for a new pair, it holds only the new contact.
        uPCollider c = Body(a.transform.position + new Vector3(0f, 1.5f, 0f), 0.4f, combine, Vector3.zero);
        contact.Recycle();
        contact.BuildContact(NarrowphaseDispatcher.Overlap(a.shape, c.shape), a.shape, c.shape, bodyA, c.GetComponent<uPRigidbody>());
        Assert.Single(contact.points);
        uPNarrowphaseTests.Near(Vector3.up, contact.points[0].offsetA);
    }
}
