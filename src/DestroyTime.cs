/*
 * Destroys its GameObject after Timer seconds unless NotTimer is set. It also destroys it 0.1 s
 * after Awake when MainManager.turn is true, and schedules destruction 0.5 s after
 * DoorManager.IsActivated is seen true.
 */
using UnityEngine;

public class DestroyTime : MonoBehaviour
{



	public float Timer;

	public float Alph;

	public bool IsRandom;

	public bool IsTrigger;
    public bool NotTimer;
    public bool IsToPool;


	public void Awake()
	{
          if (IsRandom == true)
            {
                 // The int overload of Random.Range excludes its maximum, so a Timer of 5 becomes
                 // 3, 4, 5 or 6.
                 Timer = Timer + Random.Range(-2, 2);
            }
         if (IsTrigger == true)
           {
                Invoke("trigger", 0.15f);
           }
         if (NotTimer == false)
        {
           Destroy(gameObject, Timer);
        }
        if (MainManager.turn == true)
            {
                Invoke("Die", 0.1f);
            }
    }
    void Update()
    {
        if(DoorManager.IsActivated == true)
        {
            Invoke("Die", 0.5f);
        }
    }
    void Die()
    {
        Destroy(this.gameObject);
    }
    void trigger()
		{
		}
				



}
