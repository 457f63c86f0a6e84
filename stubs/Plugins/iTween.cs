// Stand-in for the iTween plug-in: MoveTo along a path (the only tween the game uses), run by an iTween component on the moved object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3[] mPoints;        // the spline's control points: an anchor, the nodes, an anchor
    float mTime = 1f;
    float mDelay = 0f;
    float mRunningTime = 0f;
    bool mRunning = false;
    string mOnComplete;
    GameObject mOnCompleteTarget;
    object mOnCompleteParams;

    // Pairs of name, value -> a Hashtable with lower-case names, as iTween.Hash.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashTable = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2)
        {
            hashTable.Add(((string)args[i]).ToLower(), args[i + 1]);
        }
        return hashTable;
    }

    // Moves the object's position along "path" (Vector3[], world space) over "time" seconds (game
    // time) after "delay", then sends "oncomplete" to "oncompletetarget" (the object if not given),
    // with "oncompleteparams" if given. As iTween, a path that does not start at the object's
    // position starts with a move there. Only the "linear" easetype is offered (the one the game uses).
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3[] path = args["path"] as Vector3[];
        if (path == null || path.Length == 0)
        {
            Debug.LogError("iTween Error: MoveTo needs a \"path\" of at least one point");
            return;
        }
        if (args.Contains("easetype") && !"linear".Equals(((string)args["easetype"]).ToLower()))
        {
            Debug.LogWarning("iTween: only the linear easetype is offered here; \"" + args["easetype"] + "\" runs linear");
        }
        iTween tween = target.AddComponent<iTween>();
        tween.mTime = args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        tween.mDelay = args.Contains("delay") ? System.Convert.ToSingle(args["delay"]) : 0f;
        tween.mOnComplete = args["oncomplete"] as string;
        tween.mOnCompleteTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        tween.mOnCompleteParams = args["oncompleteparams"];
        tween.mPoints = ControlPoints(target.transform.position, path);
        tween.mRunning = true;
    }

    // iTween's GenerateMoveToPathTargets: the current position first when the path starts
    // elsewhere, then one extrapolated anchor at each end.
    static Vector3[] ControlPoints(Vector3 current, Vector3[] path)
    {
        bool plotStart = current != path[0];
        int count = path.Length + (plotStart ? 1 : 0);
        Vector3[] points = new Vector3[count + 2];
        int offset = 1;
        if (plotStart)
        {
            points[1] = current;
            offset = 2;
        }
        System.Array.Copy(path, 0, points, offset, path.Length);
        if (count == 1)
        {
            points[0] = points[1];
            points[2] = points[1];
            return points;
        }
        points[0] = points[1] + (points[1] - points[2]);
        points[points.Length - 1] = points[points.Length - 2] + (points[points.Length - 2] - points[points.Length - 3]);
        return points;
    }

    protected void Update()
    {
        if (!mRunning) return;
        mRunningTime += Time.deltaTime;
        float t = mRunningTime - mDelay;
        if (t < 0f) return;
        float percentage = (mTime > 0f) ? t / mTime : 1f;
        if (percentage < 1f)
        {
            transform.position = Interp(percentage);
            return;
        }

        // Complete: at the end of the path, the component goes, then the callback.
        mRunning = false;
        transform.position = Interp(1f);
        Destroy(this);
        if (!string.IsNullOrEmpty(mOnComplete) && mOnCompleteTarget != null)
        {
            if (mOnCompleteParams != null) mOnCompleteTarget.SendMessage(mOnComplete, mOnCompleteParams);
            else mOnCompleteTarget.SendMessage(mOnComplete);
        }
    }

    // iTween's CRSpline.Interp: Catmull-Rom through the nodes, t in 0..1 spread evenly over the sections.
    Vector3 Interp(float t)
    {
        int numSections = mPoints.Length - 3;
        if (numSections < 1) return mPoints[1];
        int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
        float u = t * numSections - currPt;
        Vector3 a = mPoints[currPt];
        Vector3 b = mPoints[currPt + 1];
        Vector3 c = mPoints[currPt + 2];
        Vector3 d = mPoints[currPt + 3];
        return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
                     + (2f * a - 5f * b + 4f * c - d) * (u * u)
                     + (-a + c) * u
                     + 2f * b);
    }
}
