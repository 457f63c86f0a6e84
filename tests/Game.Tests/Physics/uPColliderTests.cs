/*
 * Tests drive the simulation through EngineHost, resetting it at the start of each test and
 * advancing it in fixed 0.02 s frames through Steps. The k-DOP test checks that the collider has
 * no shape until a mesh filter is added, and that the hull is then cut down to the cube's corners.
 * The other tests check the trigger and collision callbacks for two spheres, and that spawned
 * colliders move on the load balancer's ticks until they are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using uPhysics;
using uPhysics.Collision;
using Xunit;

public class uPColliderTests
{
    [Fact]
    public void KDopColliderBuildsItsShapeFromTheMeshHull()
    {
        EngineHost.Reset();
        // A cube of side 2, its corners listed twice, plus points inside it.
        List<Vector3> points = new List<Vector3>();
        for (int i = 0; i < 16; i++)
        {
            // Bits 0, 1 and 2 of i pick the sign of x, y and z, so i = 5 gives (1, -1, 1); i and i
            // + 8 give the same corner.
            points.Add(new Vector3((i & 1) * 2 - 1, (i >> 1 & 1) * 2 - 1, (i >> 2 & 1) * 2 - 1));
        }
        points.Add(Vector3.zero);
        points.Add(new Vector3(0.5f, 1f, -0.5f));
        Mesh mesh = new Mesh();
        mesh.vertices = points.ToArray();
        GameObject go = new GameObject("Rock");
        go.transform.position = new Vector3(10f, 0f, 0f);
        // The collider waits for a mesh that arrives after it.
        uPkDOPCollider rock = go.AddComponent<uPkDOPCollider>();
        Assert.Null(rock.shape);
        go.AddComponent<MeshFilter>().sharedMesh = mesh;
        uPNarrowphaseTests.Make<uPSphereCollider>(new Vector3(11.6f, 1.5f, 1.5f));
        List<TriggerEvent> stages = new List<TriggerEvent>();
        rock.OnTrigger += delegate(uPCollider other, TriggerEvent stage) { stages.Add(stage); };

        Steps(3);

        // The repeated corners and the two inner points, the origin and (0.5, 1, -0.5), drop out,
        // leaving eight hull vertices.
        Assert.Equal(8, rock.baseMesh.vertices.Length);
        // Direction (1, 0.2, -0.1) is best met by the local corner (1, 1, -1), which the position
        // (10, 0, 0) moves to (11, 1, -1).
        uPNarrowphaseTests.Near(new Vector3(11f, 1f, -1f), rock.shape.SupportMapping(new Vector3(1f, 0.2f, -0.1f)));
        // The rock's corner (11, 1, 1) is inside the unit ball, so the simulation reports them meeting.
        Assert.Contains(TriggerEvent.Enter, stages);
    }

    [Fact]
    public void SimulationReportsCollidersMeetingAndParting()
    {
        EngineHost.Reset();
        uPCollider a = uPNarrowphaseTests.Make<uPSphereCollider>(Vector3.zero);
        uPCollider b = uPNarrowphaseTests.Make<uPSphereCollider>(new Vector3(0f, 1.5f, 0f));
        List<string> seen = new List<string>();
        a.OnTrigger += delegate(uPCollider other, TriggerEvent stage) { seen.Add(stage + " " + (other == b)); };
        // b's contact normal points from a toward b.
        b.OnCollision += delegate(CollisionResult result) { seen.Add("hit " + (result.contact.normal == Vector3.up)); };

        EngineHost.Step();
        // The first step sees the centres 1.5 apart; at 2.5 apart the spheres no longer meet, so
        // the second step reports Exit.
        b.transform.position = new Vector3(0f, 2.5f, 0f);
        EngineHost.Step();

        Assert.Equal(new[] { "Enter True", "hit True", "Exit True" }, seen);
    }

    [Fact]
    public void SpawnedCollidersMoveOneUnitPerLoadBalancerTick()
    {
        EngineHost.Reset();
        GameObject go = new GameObject("Spawner");
        go.AddComponent<ColliderSpawner>().maxObjects = 3;
        Steps(5);
        Transform root = GameObject.Find("Root").transform;
        Assert.Equal(3, root.childCount);
        Vector3[] start = new Vector3[3];
        for (int i = 0; i < 3; i++)
        {
            start[i] = root.GetChild(i).position;
        }

        // A second of frames holds ten 0.1 s ticks.
        Steps(50);

        for (int i = 0; i < 3; i++)
        {
            // Each collider is expected 10 units from its start, to three decimal places.
            Assert.Equal(10f, Vector3.Distance(start[i], root.GetChild(i).position), 3);
        }

        // A destroyed one is no longer moved by the ticks.
        Transform gone = root.GetChild(0);
        Vector3 at = gone.position;
        Object.Destroy(gone.gameObject);
        Steps(50);
        Assert.Equal(at, gone.position);
    }

    static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            // Fifty of these frames make one simulated second.
            EngineHost.Step(0.02f);
        }
    }
}
