/*
 * Resets a pooled enemy between uses by polling two flags each frame. On death it refills life on
 * whichever enemy components are present and hands the object back to the pool. On respawn it
 * clears their DieTemp markers.
 */
using UnityEngine;

public class poolEnemy : MonoBehaviour {

    public bool ThisBorn;
    public bool ThisDie;


    public GameObject self;

	// Update is called once per frame
	void Update () {
        if (ThisDie)
        {

            if (GetComponent<Enemy1>() != null)
            {
                transform.GetComponent<Enemy1>().Life = transform.GetComponent<Enemy1>().LifeLimit;
            }

            if (GetComponent<EnemyAround>() != null)
            {
                transform.GetComponent<EnemyAround>().Life = transform.GetComponent<EnemyAround>().LifeLimit;
            }

            if (GetComponentInChildren<EnemyShiled>() != null)
            {
                GetComponentInChildren<EnemyShiled>().Life = GetComponentInChildren<EnemyShiled>().LifeLimit;
            }

            // Cleared before the hand-off, so the next frame does not return the same object to
            // the pool again.
            ThisDie = false;

            self = gameObject;
            GameObject.Find("PoolItem").GetComponent<PoolItem>().IntoPool(self);
        }

        // Checked after the death branch, so if both flags are set in one frame, the object is
        // returned and its DieTemp markers are cleared in the same call.
        if (ThisBorn)
        {
            if (GetComponent<Enemy1>() != null)
            {
                transform.GetComponent<Enemy1>().DieTemp = false;
            }

            if (GetComponent<EnemyAround>() != null)
            {
                transform.GetComponent<EnemyAround>().DieTemp = false;
            }

            if (GetComponentInChildren<EnemyShiled>() != null)
            {
                GetComponentInChildren<EnemyShiled>().DieTemp = false;
            }
            ThisBorn = false;
            
        }
	}

}
