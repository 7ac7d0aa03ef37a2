/*
 * Runs a level of pooled track sections laid end to end along x at 24-unit spacing, with one
 * shared instance. ResetSetup shuffles the section order into the static randomList and shows the
 * first two. Each GenerateSection call then advances SectionOffSet and SectionIndex and places the
 * next listed section through a coroutine. When the list is used up it is reshuffled. Separately,
 * the wall and enemy materials cycle through GameData.CloudColors, tweened by iTween.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class HoleManager : MonoBehaviour {

	/// <summary>
	/// Backing field for _instance. Awake sets it to the first instance and destroys any later one.
	/// </summary>
	static HoleManager m_instance;

	public bool isTestMode;

	public static int enemyTickCont = 0;

	public GameObject[] Sections;
	[HideInInspector] public SectionParent[] sectionParent;

	public static int TestingRandomCounter = 51;
	public static int wallMatIndex = 0;
	public static int SectionIndex = 0;
	public static int SectionOffSet = 0;
	/// <summary>
	/// Order in which Sections indices are shown. SectionOffSet indexes into it.
	/// </summary>
	public static List<int> randomList = new List<int>()
	{
	};

	bool isSpwanEnemy;
	bool isFlip = false;

	public Player _player;

	public Material UppearWallMaterial;
	public Material UppearInnerMaterial;
	public Material BottomWallMaterial;
	public Material BottomInnerMaterial;
	public Material EnemyMaterial;

	Color currentColorTemp;
	Color targetColorTemp;

	public static HoleManager _instance
	{
		get
		{
			if(! m_instance){
				// With no instance yet, a bare one is created on a new GameObject.
				m_instance = new GameObject ("HoleManager").AddComponent<HoleManager>();

			}

			return m_instance;
		}
	}

	void Awake()
	{
		if (m_instance == null) {
			m_instance = this;

		} else if (m_instance != this) {
			Destroy(gameObject);
		}

		DontDestroyOnLoad (gameObject);


		// Caches each section's SectionParent so the sr and sb resets need no lookup later.
		sectionParent = new SectionParent[Sections.Length];
		for (int i = 0; i < Sections.Length; i++)
		{
			sectionParent [i] = Sections [i].GetComponent<SectionParent> ();
		}

		isTestMode = false;
	}

	// Use this for initialization
	void Start () {
		wallMatIndex = 0;
		InitilizeRandomMateial ();
		ResetSetup ();
	}


	/// <summary>
	/// Places and shows the section first, then resets sr and then sb, 0.1 seconds apart. It is
	/// started by name, so ResetSetup's StopCoroutine by name can cancel it.
	/// </summary>
	IEnumerator GeneateSectionSequel(int targetSection)
	{
		_instance.Sections [targetSection].transform.localPosition = new Vector3 (SectionIndex*24, 0f, 0f);

		_instance.Sections [targetSection].SetActive (true);

		yield return new WaitForSeconds (0.1f);
		_instance.sectionParent [targetSection].sr.ResetAll ();
		yield return new WaitForSeconds (0.1f);
		_instance.sectionParent [targetSection].sb.ResetAll ();
		yield return new WaitForSeconds (0.1f);
	}

	public void GenerateSection()
	{
		if (isTestMode)
		{
			return;
		}

		SectionOffSet++;
		SectionIndex++;
		// After the last entry the offset wraps to 0 and the list is refilled.
		if (SectionOffSet == randomList.Count) {
			SectionOffSet = 0;

			if (isTestMode)
			{
				randomList.Clear ();

				randomList.Add(0);
				randomList.Add(1);
				randomList.Add(2);
			}
			else
			{
				GenerateRandom_Without (Sections.Length - 1, Sections.Length);
			}


		}


		int target = randomList [SectionOffSet];

		StartCoroutine("GeneateSectionSequel", target);


	}

	/// <summary>
	/// Needs at least two entries in randomList. Those first two stay in place, and Count-2 values
	/// from 0..Limit not yet in the list are added. For example, with 4 sections and [2,0,..], it
	/// adds 1 and 3 in random order.
	/// </summary>
	public List<int> GenerateRandom_Without(int Limit, int Count)
	{
		int currentFirstSegmentIndex = randomList [0];
		int currentSecondSegmentIndex = randomList [1];

		randomList.Clear ();

		randomList.Add (currentFirstSegmentIndex);
		randomList.Add (currentSecondSegmentIndex);

		for (int i = 0; i < Count-2; i++)
		{
			// The integer Random.Range excludes its maximum, so this yields 0..Limit.
			int targetToAdd = UnityEngine.Random.Range (0, Limit+1);

			while (randomList.Contains (targetToAdd)) {
				targetToAdd = UnityEngine.Random.Range (0, Limit+1);
			}

			randomList.Add (targetToAdd);
		}

		return 	randomList;
	}

	public List<int> GenerateRandom(int Limit, int Count)
	{
		randomList.Clear();

		if (Count > Limit + 1)
		{
			// ResetSetup passes Count equal to Limit+1, which takes the else branch and gives a
			// full shuffle of 0..Limit.
			for (int i = 0; i <= Limit+1; i++)
			{

				int targetToAdd = UnityEngine.Random.Range (0, Limit + 1);

				while (randomList.Contains (targetToAdd)) {
					targetToAdd = UnityEngine.Random.Range (0, Limit + 1);
				}

				randomList.Add (targetToAdd);
			}

			for (int i = Limit + 2; i < Count; i++)
			{
				int targetToAdd = UnityEngine.Random.Range (0, Limit + 1);

				randomList.Add (targetToAdd);
			}
		}
		else
		{
			for (int i = 0; i < Count; i++)
			{

				int targetToAdd = UnityEngine.Random.Range (0, Limit + 1);

				while (randomList.Contains (targetToAdd)) {
					targetToAdd = UnityEngine.Random.Range (0, Limit + 1);
				}

				randomList.Add (targetToAdd);
			}
		}

		return 	randomList;

	}
		

	public void ResetSetup()
	{
		StopCoroutine ("GeneateSectionSequel");
		SectionOffSet = 0;
		SectionIndex = 0;

		if (isTestMode)
		{
			return;
		}

		GenerateRandom (Sections.Length - 1, Sections.Length);

		for (int i = 0; i < Sections.Length; i++)
		{
			_instance.Sections [i].SetActive (false);
		}


		// The first two listed sections start at x 0 and 24.
		for (int i = 0; i < 2; i++)
		{
			_instance.Sections [randomList [i]].SetActive (true);
			_instance.sectionParent [randomList [i]].sb.ResetAll ();
			_instance.sectionParent [randomList [i]].sr.ResetAll ();

			_instance.Sections [randomList [i]].transform.localPosition = new Vector3 (i*24, 0f, 0f);

		}

	}


	/// <summary>
	/// Only the upper wall, bottom wall and enemy colours are set; the inner materials are left as
	/// they are.
	/// </summary>
	public void InitilizeRandomMateial()
	{
		UppearWallMaterial.color = GameData.CloudColors [wallMatIndex];
		BottomWallMaterial.color = GameData.CloudColors [wallMatIndex];
		EnemyMaterial.color = GameData.CloudColors [wallMatIndex];
	}


	public void RandomizeWallMaterial()
	{

		currentColorTemp = GameData.CloudColors [wallMatIndex];

		wallMatIndex++;

		// Wraps the index, so with 3 colours index 2 moves to 0.
		if (wallMatIndex == GameData.CloudColors.Length) {
			wallMatIndex = 0;
		}

		targetColorTemp = GameData.CloudColors [wallMatIndex];

		Hashtable hash = new Hashtable ();
		hash.Add ("from", currentColorTemp);
		hash.Add ("to", targetColorTemp);
		hash.Add ("time", 2f);
		hash.Add ("looptype", iTween.LoopType.none);
		// Each frame, iTween calls OnColorUpdated by name with the interpolated colour over the 2
		// seconds.
		hash.Add ("onupdate", "OnColorUpdated");


		iTween.ValueTo (gameObject, hash);

	}

	void OnColorUpdated(Color resultColor)
	{
		UppearWallMaterial.color = resultColor;
		BottomWallMaterial.color = resultColor;
		EnemyMaterial.color = resultColor;
	}



}
