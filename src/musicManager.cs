/*
 * Plays background music by stage and fades it in and out, following the tank or the main camera.
 * Start draws six distinct clips for the regular stages from BGM_A_prefab and one of the first two
 * BGM_B_prefab clips. Each frame Update picks the clip for MainManager.CurrentStage and calls
 * SwitchMusic. Outside a safe room, SwitchMusic starts the clip when playback is stopped, or asks
 * for a fade out when turn2 is set and the stage is not 0. Vol moves the volume; reaching exactly
 * 0 stops playback and sets temp, so the next SwitchMusic starts the clip now chosen.
 */
using System.Collections.Generic;

using UnityEngine;

public class musicManager : MonoBehaviour
{
	public GameObject Player;

	public AudioClip BGM1;

	public AudioClip BGM2;

	public AudioClip BGM_Boss1;

	public AudioClip BGM_Boss2;

	public AudioClip[] BGM_A_prefab;

	public int MuNum;

	public AudioClip[] BGM_A;

	public AudioClip[] BGM_B_prefab;

	public AudioClip[] BGM_B;

	public AudioClip BGM_Now;

	private float PauseTime;

	public float Time;

	public static bool Hajime;

	public static bool TurnOff_;

	public float Volume;

	public bool temp;

	public List<int> mNumberList = new List<int>();

	public static List<int> List;

	public List<int> mNumberList2 = new List<int>();

	public static List<int> List2;

	public int rangeNubers;

	public static int TypeNum_;

	private void Set_A()
	{
		TypeNum_ = 6;
		checkNumber_A();
		List = mNumberList;
		BGM_A[0] = BGM_A_prefab[List[0]];
		BGM_A[1] = BGM_A_prefab[List[1]];
		BGM_A[2] = BGM_A_prefab[List[2]];
		BGM_A[3] = BGM_A_prefab[List[3]];
		BGM_A[4] = BGM_A_prefab[List[4]];
		BGM_A[5] = BGM_A_prefab[List[5]];
	}

	public void checkNumber_A()
	{
		// Loops while Count is at most TypeNum_, so it collects seven distinct indices and needs
		// MuNum of at least 7 to end; only the first six are used.
		while (mNumberList.Count <= TypeNum_)
		{
			rangeNumber_A();
			if (!mNumberList.Contains(rangeNubers))
			{
				mNumberList.Add(rangeNubers);
			}
		}
	}

	public void rangeNumber_A()
	{
		rangeNubers = Random.Range(0, MuNum);
	}

	private void Set_B()
	{
		TypeNum_ = 1;
		checkNumber_B();
		List2 = mNumberList2;
		BGM_B[0] = BGM_B_prefab[List2[0]];
	}

	public void checkNumber_B()
	{
		// With TypeNum_ 1 it keeps drawing 0 or 1 until it has both, so List2[0] is either one at
		// random.
		while (mNumberList2.Count <= TypeNum_)
		{
			rangeNumber_B();
			if (!mNumberList2.Contains(rangeNubers))
			{
				mNumberList2.Add(rangeNubers);
			}
		}
	}

	public void rangeNumber_B()
	{
		rangeNubers = Random.Range(0, 2);
	}

	private void Start()
	{
		Set_A();
		Set_B();
		Volume = 0.5f;
		temp = true;
		Hajime = true;
	}

	private void Update()
	{
		if (GameObject.Find("tank") != null)
		{
			Player = GameObject.Find("tank");
		}
		else
		{
			Player = GameObject.Find("Main Camera");
		}
		transform.position = Player.transform.position;
		Vol();
		// Runs after Vol has set the source volume, so a fade in settles where (v + 0.1) / 1.115 =
		// v, about 0.87, and the source plays near 0.97 rather than at the 1.2 cap.
		Volume /= 1.115f;
		if (MainManager.CurrentStage == 0f)
		{
			BGM_Now = BGM1;
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 1f)
		{
			BGM_Now = BGM2;
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 3f)
		{
			BGM_Now = BGM_A[0];
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 4f)
		{
			BGM_Now = BGM_A[1];
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 5f)
		{
			BGM_Now = BGM_A[2];
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 6f)
		{
			BGM_Now = BGM_Boss1;
			PauseTime = 0.45f;
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 7f)
		{
			BGM_Now = BGM_A[3];
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 8f)
		{
			BGM_Now = BGM_A[4];
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 9f)
		{
			BGM_Now = BGM_A[5];
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 10f)
		{
			BGM_Now = BGM_Boss2;
			PauseTime = 0.45f;
			SwitchMusic();
		}
		if (MainManager.CurrentStage == 11f)
		{
			BGM_Now = BGM_B[0];
			SwitchMusic();
		}
	}

	private void SwitchMusic()
	{
		if (!GameObject.Find("Roommanager").GetComponent<RoomManager>().IsSafe)
		{
			if (!temp && MainManager.turn2 && MainManager.CurrentStage != 0f)
			{
				TurnOff();
			}
			if (temp)
			{
				Volume = 0.01f;
				Hajime = true;
				Invoke("TurnOn", PauseTime);
			}
		}
		else if (MainManager.CurrentStage == 0f && temp)
		{
			Volume = 0.01f;
			Hajime = true;
			TurnOn();
		}
	}

	private void TurnOff()
	{
		Hajime = false;
	}

	private void TurnOn_()
	{
		Hajime = true;
		TurnOff_ = false;
		PauseTime = 0f;
	}

	private void TurnOn()
	{
		// SwitchMusic queues a TurnOn every frame while temp waits out PauseTime; only the first
		// starts the clip, so the later ones do not restart it.
		if (!temp)
		{
			return;
		}
		GetComponent<AudioSource>().clip = BGM_Now;
		GetComponent<AudioSource>().Play();
		temp = false;
	}

	private static bool _state;

	private void Vol()
	{
		if (Hajime && !TurnOff_)
		{
			Time += UnityEngine.Time.deltaTime;
			if (Time > 0.2f)
			{
				_state = true;
				Time = 0f;
			}
			// _state is only ever set true, so after the first 0.2 seconds this step applies every
			// frame.
			if (_state)
			{
				Volume += 0.1f;
			}
			if (Volume >= 1.2f)
			{
				Volume = 1.2f;
			}
		}
		if (!Hajime)
		{
			Time += UnityEngine.Time.deltaTime;
			if (Time > 0.2f)
			{
				_state = true;
				Time = 0f;
			}
			if (_state)
			{
				Volume -= 0.05f;
			}
			if (Volume < 0f)
			{
				Volume = 0f;
			}
		}
		if (TurnOff_)
		{
			// While ducked, the volume is held at 0.4 and TurnOn_ is queued on each such frame;
			// the first one clears TurnOff_ five seconds later.
			if (Volume <= 0.4f)
			{
				Volume = 0.4f;
				Invoke("TurnOn_", 5f);
			}
			else
			{
				Volume -= 0.1f;
			}
		}
		if (Volume == 0f)
		{
			GetComponent<AudioSource>().Stop();
			temp = true;
		}
		GetComponent<AudioSource>().volume = Volume;
	}
}
