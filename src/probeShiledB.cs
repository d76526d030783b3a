/*
 * Each frame Magnet draws nearby enemy bullets in, and FindClosestEnemyBullet picks a target.
 * While that target is within Range, the pivot's probe script is turned off, the pivot jumps onto
 * the bullet, the probe's AutoCam speed goes from 3 to 6 and the charge sprite grows. Otherwise
 * the probe script resumes and the sprite shrinks back.
 */
using UnityEngine;

public class probeShiledB : MonoBehaviour
{
    public float Range;
    public Transform target;
    private GameObject ClosestEnemyBullet;

    public Vector3 Ang;
    public float distance;
    public float scal;

    // Use this for initialization
    void Start()
    {
        scal = 2f;
        distance = 6f;
    }

    // Update is called once per frame
    void Update()
    {
        Magnet();
        transform.FindChild("probe").transform.FindChild("charge").localScale = new Vector3(scal, scal, scal);

        if (scal <= 2f)
        {
            scal = 2f;
        }
        if (scal >= 3.5f)
        {
            scal = 3.5f;
        }

        FindClosestEnemyBullet();

        // ClosestEnemyBullet persists between frames, so with no tagged bullets the previous pick
        // is reused if it still exists and is active. Otherwise distance falls back to 6.
        if (ClosestEnemyBullet != null && ClosestEnemyBullet.active)
        {
            target = ClosestEnemyBullet.transform;

            Ang = target.position - transform.position;
            distance = Mathf.Sqrt(Ang.x*Ang.x + Ang.y*Ang.y);
        }
        else {distance = 6f;}

        if (distance < Range)
        {
            transform.FindChild("pivot").GetComponent<probe>().enabled = false;
            transform.FindChild("pivot").transform.position = target.position;
            transform.FindChild("probe").GetComponent<AutoCam>().m_MoveSpeed = 6f;
            // scal moves 0.3 per frame between 2 and 3.5, so from 2 it reaches 3.5 after five
            // frames.
            scal = Mathf.Min(scal + 0.3f, 3.5f);
        }
        else
        {
            transform.FindChild("pivot").GetComponent<probe>().enabled = true;
            transform.FindChild("probe").GetComponent<AutoCam>().m_MoveSpeed = 3f;
            scal = Mathf.Max(scal - 0.3f, 2f);
        }
    }

    GameObject FindClosestEnemyBullet()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("bulletE");
        float closestDistance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < closestDistance)
            {
                if (!go.GetComponent<BulletEnemy>().IsFire)
                {
                    ClosestEnemyBullet = go;
                    closestDistance = curDistance;
                }
            }
        }
        return ClosestEnemyBullet;
    }

    void Magnet()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("bulletE");
        var position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            // The force points toward the shield with magnitude 100 divided by the distance. A
            // bullet 0.5 units away (squared 0.25) gets 200, and only bullets closer than about
            // 0.71 are affected.
            if (curDistance < 0.5f)
            {
                go.GetComponent<Rigidbody2D>().AddForce(-diff * (100f / curDistance));
            }
        }
    }
}
