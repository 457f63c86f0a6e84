/*
 * Runs a three-second physics demo: it registers and loads the "physics" scene, then steps the
 * engine one frame at a time. Track runs once after loading and again after each step, so
 * colliders that appear later are still recorded with their position at first sight and given
 * handlers. The handlers raise the shared static counters and append lines to the shared events
 * list, each stamped with m_frame, which the step loop advances. At the end it prints the collider
 * count, the load-balancer ticks, how far each collider moved and the collected events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uPhysics;

namespace Play
{
    /// <summary>
    /// The physics demo: ColliderSpawner's spheres moving on the load-balancer ticks, plus a pair of
    /// spheres that start overlapping and drift apart, run for three seconds. Prints the colliders,
    /// how far each moved and the trigger and collision events the simulation raised.
    /// </summary>
    public static class PhysicsScene
    {
        /// <summary>
        /// With Program.FrameTime this sets the frame count, for example 3 / 0.02 = 150 steps.
        /// </summary>
        const float Seconds = 3f;

        /// <summary>
        /// Frame number that the event handlers stamp on each line; events raised during the first
        /// Track, before stepping, see whatever value is left over.
        /// </summary>
        static int m_frame;
        static int m_stays;
        static int m_collisions;

        public static void Run()
        {
            // The counters are static, so they are cleared here before a new run.
            m_stays = m_collisions = 0;
            EngineHost.Register("physics", Build);
            EngineHost.Load("physics");

            List<string> events = new List<string>();
            Dictionary<uPCollider, Vector3> starts = new Dictionary<uPCollider, Vector3>();
            int ticks = 0;
            // Counts every OnLoadBalance raised from here on, which covers the whole stepping
            // loop.
            uPLoadBalancer.GetLoadBalancer("Default").OnLoadBalance += delegate { ticks++; };

            Track(starts, events);
            for (m_frame = 1; m_frame <= Mathf.RoundToInt(Seconds / Program.FrameTime); m_frame++)
            {
                EngineHost.Step(Program.FrameTime);
                Track(starts, events);
            }

            ColliderSpawner spawner = GameObject.Find("Spawner").GetComponent<ColliderSpawner>();
            // Subtracts 2 because Colliders always returns Pair A and Pair B as well as the
            // spawned ones.
            Console.WriteLine("Colliders: " + starts.Count + " (" + (starts.Count - 2) + " from ColliderSpawner, maxObjects " + spawner.maxObjects + ", and the pair)");
            Console.WriteLine("Load-balancer ticks in " + Seconds + " s: " + ticks);
            foreach (KeyValuePair<uPCollider, Vector3> start in starts)
            {
                Vector3 end = start.Key.transform.position;
                Console.WriteLine(string.Format("  {0}: {1} -> {2}, moved {3:F1}", start.Key.name, start.Value, end, Vector3.Distance(start.Value, end)));
            }
            Console.WriteLine("Events: OnTrigger Stay " + m_stays + " times, OnCollision " + m_collisions + " times; each collider's first Stay and OnCollision and every Enter and Exit:");
            foreach (string line in events)
            {
                Console.WriteLine("  " + line);
            }
        }

        static void Build()
        {
            GameObject spawner = new GameObject("Spawner");
            spawner.AddComponent<ColliderSpawner>().maxObjects = 8;

            // Radius-1 spheres 1.5 apart; B drifts off along x by 0.25 per tick.
            new GameObject("Pair A").AddComponent<uPSphereCollider>();
            GameObject b = new GameObject("Pair B");
            b.transform.position = new Vector3(1.5f, 0f, 0f);
            uPTransform moving = b.AddComponent<uPSphereCollider>().GetComponent<uPTransform>();
            // B starts at x 1.5 and, with both radii 1, overlaps A until the gap passes 2. After 2
            // ticks it is at x 2.0 and touching, and after 3 ticks it is at 2.25 and apart.
            uPLoadBalancer.GetLoadBalancer("Default").OnLoadBalance += delegate { moving.position += new Vector3(0.25f, 0f, 0f); };
        }

        /// <summary>
        /// Notes the start and listens to each collider not seen before.
        /// </summary>
        static void Track(Dictionary<uPCollider, Vector3> starts, List<string> events)
        {
            foreach (uPCollider collider in Colliders())
            {
                // Each collider is subscribed only once; a second Listen would log and count its
                // events twice.
                if (!starts.ContainsKey(collider))
                {
                    starts.Add(collider, collider.transform.position);
                    Listen(collider, events);
                }
            }
        }

        static List<uPCollider> Colliders()
        {
            List<uPCollider> colliders = new List<uPCollider>();
            colliders.Add(GameObject.Find("Pair A").GetComponent<uPCollider>());
            colliders.Add(GameObject.Find("Pair B").GetComponent<uPCollider>());
            // Spawned colliders are taken as the children of "Root"; until that object exists,
            // only the pair is returned.
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                foreach (Transform child in root.transform)
                {
                    colliders.Add(child.GetComponent<uPCollider>());
                }
            }
            return colliders;
        }

        static void Listen(uPCollider collider, List<string> events)
        {
            // These flags are captured per collider, so the log keeps only its first Stay and
            // first collision while the counters still count every one.
            bool stayed = false, collided = false;
            collider.OnTrigger += delegate(uPCollider other, TriggerEvent stage)
            {
                if (stage == TriggerEvent.Stay)
                {
                    m_stays++;
                    if (stayed)
                    {
                        return;
                    }
                    stayed = true;
                }
                events.Add(string.Format("frame {0}: {1} OnTrigger {2} with {3}", m_frame, collider.name, stage, other.name));
            };
            collider.OnCollision += delegate(uPhysics.Collision.CollisionResult result)
            {
                m_collisions++;
                if (collided)
                {
                    return;
                }
                collided = true;
                // The reported contact point is the collider's position plus the contactA offset.
                events.Add(string.Format("frame {0}: {1} OnCollision with {2}, contact point {3}, normal {4}", m_frame, collider.name,
                    result.otherCollider.name, collider.transform.position + result.contact.contactA, result.contact.normal));
            };
        }
    }
}
