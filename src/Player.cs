/*
 * Drives the player in a one-button flight game: while the button is held it turns toward -45°
 * around z, otherwise toward -135°, and each frame it moves along its own local up axis. Trigger
 * contacts go through OnTriggerEnter, which scores rings through Trigger_Ring_Point, ends the run
 * on platforms, collects coins and asks for new sections. The scoring state (bonusSequence,
 * multiplierScore and the effect pool indices) is static and shared, so ResetPlayer has to run
 * before a new run to clear the streak and the speed ramp. Game over is delayed with Invoke so the
 * crash effects can play first.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	/// <summary>
	/// Turn rate toward the target angle; ResetPlayer overwrites it with GameData.Set_Speed1 / 100.
	/// </summary>
	float rotSpeed = 7;
	/// <summary>
	/// Set each frame to 1 / cos of the tilt away from -90°, so a tilted step still covers the same
	/// x distance.
	/// </summary>
	float speedFactor = 1f;

	public static float Speed = 1;
	public static float InitialSpeed = 1;
	/// <summary>
	/// Base speed; ResetPlayer sets it from GameData.Set_GlobalSpeed / 100, and Update sets
	/// GlobalSpeed to this minus 0.1.
	/// </summary>
	float startSpeed =1.2f;
	float startRotationSpeed = 1.0f;
	Vector3 initialPos;

	/// <summary>
	/// Speed ramp: ResetPlayer drops it to 0.43, and Update adds 0.18 per second while it is below
	/// 1.05, which takes about 3.4 s.
	/// </summary>
	public static float GlobalSpeedFactor = 0.95f;

	public static float GlobalSpeed = 1;

	bool isPressed;

	public static float currentTrailFactor = 0.7f;

    public static bool isEngineStrted;

    /// <summary>
    /// Eases toward 1 each frame; every press or release drops it to 0.7, so each new turn starts
    /// gently.
    /// </summary>
    float rotationIncreaserFactor = 0.6f;

	/// <summary>
	/// Seconds since the run started; input waits until 0.35 s and turning until 0.4 s.
	/// </summary>
	public static float levelTimer;

    public bool isGodMode;
    public bool isStraightMode;

    /// <summary>
    /// Count of consecutive perfect ring passes, capped at GameData.targetBonusSequence; it sets
    /// the score multiplier and the size of the effect.
    /// </summary>
    public static int bonusSequence;
    public static int multiplierScore;
    public GameObject bonusParticle;
    public ParticleSystem bonusParticleOneShot;

    public static bool isHoopCollision;

    public static int ringEffectIndex;

	Transform localTransform;

    /// <summary>
    /// Pool of expand effects, reused round-robin through expandIndex.
    /// </summary>
    public GameObject[] expandEffect;
    public static int expandIndex;

	void Start () {
        NGUI_Manager._instance._3d.trailParticleSys.Stop();
		localTransform = transform;
		// The spawn position that ResetPlayer restores.
		initialPos = transform.localPosition;
	}

    /// <summary>
    /// Runs 0.75 s after a platform hit, so the shake and the collision particles show before the
    /// game-over screen.
    /// </summary>
    void DelayGameover()
    {
        NGUI_Manager._instance._3d.trailParticleSys.Stop();
        GameLogic._instance.GameOver();
    }

    public void HoopColliderChange()
    {
        isHoopCollision = !isHoopCollision;
        Debug.Log("ishoop" + isHoopCollision);
    }

    /// <summary>
    /// Scores one ring pass. A pass is perfect only when the caller says so and the vertical gap
    /// between player and ring is under GameData.Set_Speed2 / 100. Perfect passes grow the streak
    /// and play a pooled expand effect; any other pass resets the streak. The ring is marked taken
    /// first, so a second trigger on the same ring scores nothing.
    /// </summary>
    public void Trigger_Ring_Point(GameObject col, bool isPerfect)
    {
        Ring ring = col.GetComponent<Ring>();
        if (ring.isTaken)
            return;

        float yOffset = Mathf.Abs(localTransform.position.y - col.transform.position.y);
        ring.isTaken = true;

        if (isPerfect && yOffset < GameData.Set_Speed2 / 100f)
		{
           

            // This pass is the one that completes the streak, so the bonus particles start now.
            if (bonusSequence == GameData.targetBonusSequence - 1)
            {
                bonusParticle.SetActive(true);
                bonusParticleOneShot.Play();
            }

                

            if (bonusSequence < GameData.targetBonusSequence)
                bonusSequence++;

            if(!GameData.isOptimize_RingExpandEffect)
            {
                // Takes the next pooled effect and advances the index, wrapping to 0 at the end of
                // the array.
                GameObject effect = expandEffect[expandIndex];
                RingParticle ringPart = effect.GetComponent<RingParticle>();
                expandIndex++;
                if (expandIndex == expandEffect.Length)
                    expandIndex = 0;

                TweenScale particleTS = ringPart.ts;
                TweenColor particleTC = ringPart.tc;
                // The burst grows with the streak: at bonusSequence 1 the extra scale is 0, and it
                // rises linearly from there.
                float expandMultiplier = 6.1953f * (bonusSequence - 1) / GameData.targetBonusSequence;
                float durationN = (8 - bonusSequence) / GameData.targetBonusSequence * 0.35f;
                // At a full streak the burst is bigger, sized as if the streak were two higher,
                // and it takes the next colour from GameData.RingColors, cycling through the list.
                if (bonusSequence == GameData.targetBonusSequence)
                {

                    expandMultiplier = 6.1953f * (bonusSequence + 3 - 1) / GameData.targetBonusSequence;
                    Color effectColor = RDGlobal.Color_DarkenLight(GameData.RingColors[ringEffectIndex],1.5f);
                    particleTC.from.r = effectColor.r;
                    particleTC.from.g = effectColor.g;
                    particleTC.from.b = effectColor.b;

                    particleTC.to.r = effectColor.r;
                    particleTC.to.g = effectColor.g;
                    particleTC.to.b = effectColor.b;
                    particleTC.to.a = 0.2509804f;
                    particleTC.duration = 0.8f - durationN;
                    particleTC.ResetToBeginning();
                    particleTC.PlayForward();
                    ringEffectIndex++;
                    if (ringEffectIndex == GameData.RingColors.Length)
                        ringEffectIndex = 0;

                }
                else
                {
                    particleTC.from = Color.white;
                    particleTC.to = Color.white;
                    particleTC.to.a = 0.2509804f;
                    particleTC.ResetToBeginning();
                    particleTC.PlayForward();
                }


                // Only x and y grow; z stays at the base 2.80497.
                particleTS.to.Set(2.80497f + expandMultiplier, 2.80497f + expandMultiplier, 2.80497f);
                particleTS.ResetToBeginning();
                particleTS.PlayForward();
                // Parents the effect to the ring at its centre, offset -0.372 on the ring's local
                // z and turned 180° about y.
                effect.transform.parent = col.transform;

                effect.transform.localRotation = Quaternion.Euler(0, -180, 0);
                effect.transform.localPosition = new Vector3(0, 0, -0.372f);

                effect.transform.localScale = new Vector3(2.80497f, 2.80497f, 2.80497f);
            }
			// The ring shrinks after a 1.45 s delay, so it stays visible behind the burst.
			ring.PlayExpandEffect(false);
           
		}
		else
		{
			// Imprecise or non-perfect pass: the ring shrinks at once, and the streak and the
			// bonus particles are cleared.
			ring.PlayExpandEffect(true);
            bonusParticle.SetActive(false);
			bonusSequence = 0;
		}



        // Each ring scores 1 + multiplierScore: 1 with no streak, 2 while a streak runs, 4 once
        // the streak reaches the target. The ring sound is chosen by the streak length.
        if (bonusSequence >= GameData.targetBonusSequence)
        {
            multiplierScore = 3;
        }
        else if(bonusSequence >= 1)
        {
            multiplierScore = 1;
        }
        else
        {
            multiplierScore = 0;
        }
        

        GameData.currentScore += 1 + multiplierScore;
		AudioManager._instance.Play_Effect_RingEffect(bonusSequence);
		NGUI_Manager._instance.ScoreUpdate(GameData.currentScore);
        NGUI_Manager._instance.gameplay.scoreIndicator.text = "+" + (multiplierScore + 1).ToString();

        // A short delay comes before the floating +N label is placed.
        if (!GameData.isOptimize_BonusScoreEffect)
            Invoke("ShowScoreEffects", 0.07f);
    }

    /// <summary>
    /// Projects the player's world position through the main camera to screen space and back
    /// through the HUD camera, so the +N label sits over the player; the label then rises from 50
    /// to 150 units above that local position while its alpha tween replays.
    /// </summary>
    void ShowScoreEffects()
    {
        Vector3 localScorePos = NGUI_Manager._instance.gameplay.Maincam.WorldToScreenPoint(transform.position);

        Vector3 ringScorePos = NGUI_Manager._instance.gameplay.HUDCam.ScreenToWorldPoint(new Vector3(localScorePos.x , localScorePos.y));
        NGUI_Manager._instance.gameplay.scoreIndicator.parent.gameObject.transform.position = ringScorePos;
        Vector3 scoreLocalPos = NGUI_Manager._instance.gameplay.scoreIndicator.parent.gameObject.transform.localPosition;


        NGUI_Manager._instance.gameplay.scoreIndicator_tp.from.Set(scoreLocalPos.x,scoreLocalPos.y + 50 ,scoreLocalPos.z);
        NGUI_Manager._instance.gameplay.scoreIndicator_tp.to.Set(scoreLocalPos.x, scoreLocalPos.y + 150, scoreLocalPos.z);

        NGUI_Manager._instance.gameplay.scoreIndicator_tp.ResetToBeginning();
        NGUI_Manager._instance.gameplay.scoreIndicator_tp.PlayForward();

        NGUI_Manager._instance.gameplay.scoreIndicator_ta.ResetToBeginning();
        NGUI_Manager._instance.gameplay.scoreIndicator_ta.PlayForward();
    }

	/// <summary>
	/// Sorts trigger contacts by tag or name. Nothing happens before the run starts or after a
	/// crash, because the crash branch clears GameData.isStarted. Tags are checked before the name,
	/// so a platform or Ring collider never reaches the SectionWall branch.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
        if (!GameData.isStarted)
            return;

        if (col.tag == "platform" || col.tag == "Ring")
        {

            // God mode ignores both platforms and ring bodies.
            if (isGodMode)
                return;



            if (col.tag == "Ring")
            {
                // Touching the ring body itself never counts as a perfect pass.
                Trigger_Ring_Point(col.gameObject, false);


            }
            else
            {

                // Crash: stops the streak visuals, audio and background particles, hides the
                // character and schedules game over; CancelInvoke leaves only one DelayGameover
                // pending.
                bonusParticle.SetActive(false);
                NGUITools.SetActiveSelf(NGUI_Manager._instance.gameplay._2xScore.gameObject, false);

                AudioManager._instance.PauseGameClip();
				NGUI_Manager._instance._3d.BGFastParticleSystem.Pause();
                iTween.ShakeRotation(NGUI_Manager._instance.gameplay.Maincam.gameObject, new Vector3(0, 0, 2), 0.55f);
                this.CancelInvoke("DelayGameover");
                this.Invoke("DelayGameover", 0.75f);
                NGUI_Manager._instance._3d.CollisionPartSys.transform.position = transform.position;
                NGUI_Manager._instance._3d.CollisionPartSys.Play(true);
                NGUI_Manager._instance._3d.Cubes[Characters_cls.ScurrentSelected].SetActive(false);
                AudioManager._instance.Play_Effect_Collision();
                GameData.isStarted = false;
            }





        }
        else if (col.name == "SectionWall")
        {
            HoleManager._instance.GenerateSection();
        }
        else if (col.tag == "coin")
        {
            GameData.coinCount++;
            NGUI_Manager._instance.CoinUpdate();
            GameObject particle = Instantiate(NGUI_Manager._instance._3d.coinParticle) as GameObject;
            particle.transform.position = transform.position;
            particle.transform.rotation = Quaternion.identity;
            AudioManager._instance.Play_Effect_CoinEffect();
            // The coin is deactivated, so it can't be collected again.
            col.gameObject.SetActive(false);
        }
        else if (col.tag == "RingTrack")
        {
            // Breaks the streak without scoring and without ending the run.
            bonusSequence = 0;
            multiplierScore = 0;
            bonusParticle.SetActive(false);
            NGUITools.SetActiveSelf(NGUI_Manager._instance.gameplay._2xScore.gameObject, false);
        }
        else if (col.tag == "FakeRng")
        {
            // The FakeRng collider's parent holds the Ring component; in this class it is the only
            // path to a perfect pass.
            Trigger_Ring_Point(col.transform.parent.gameObject, true);
        }
	}

    void dealyEngineAudio()
    {
        // Starts the trail particles; this is invoked once, 0.02 s after the 0.35 s start delay.
        NGUI_Manager._instance._3d.trailParticleSys.Play();
    }

	/// <summary>
	/// Restores spawn state for a new run: it clears the streak, restarts the speed ramp at 0.43
	/// and the trail factor at 2, and reloads speed and turn rate from the GameData settings
	/// (Set_GlobalSpeed 150 gives startSpeed 1.5 and GlobalSpeed 1.4).
	/// </summary>
	public void ResetPlayer()
	{
        bonusSequence = 0;
        multiplierScore = 0;
       
		GlobalSpeedFactor = 0.43f;
		NGUI_Manager._instance._3d.Cubes[Characters_cls.ScurrentSelected].SetActive(true);
        currentTrailFactor = 2f;


		transform.localPosition = initialPos;
		levelTimer = 0;
		isPressed = false;


        startSpeed = GameData.Set_GlobalSpeed / 100f;
        rotSpeed = GameData.Set_Speed1 / 100f;
	}

	void Update () {

		if (!GameData.isStarted)
			return;
		GlobalSpeed = (startSpeed - 0.1f);
		// The weight grows with time, so after 10 s the factor stays at 1.
		currentTrailFactor = Mathf.Lerp (currentTrailFactor, 1, levelTimer * 0.1f);
		rotationIncreaserFactor = Mathf.Lerp (rotationIncreaserFactor, 1, Time.deltaTime * 3.1f);
		// The trail length varies between 0.234 and 0.246 s.
		NGUI_Manager._instance._3d.playerTrail.time = Random.Range (0.195f, 0.205f) * 1.2f;
		levelTimer += Time.deltaTime;
		// Background streaks play at 0.1 speed just after a reset (0.43 - 0.33) and at about 0.72
		// once the ramp is done.
		NGUI_Manager._instance._3d.BGFastParticleSystem.playbackSpeed = (GlobalSpeedFactor - 0.33f) ;
		if (GlobalSpeedFactor < 1.05f) {
			GlobalSpeedFactor += Time.deltaTime * 0.18f;
		}
		// For the first 0.35 s the player reads no input and doesn't move.
		if (levelTimer < 0.35f)
			return;
        if (levelTimer > 0.35f && !isEngineStrted)
        {
            isEngineStrted = true;
            Invoke("dealyEngineAudio", 0.02f);
        }

		if (Input.GetMouseButtonDown(0))
		{
			isPressed = true;
            rotationIncreaserFactor = 0.7f;
		}

		if (Input.GetMouseButtonUp(0))
		{
			isPressed = false;
            rotationIncreaserFactor = 0.7f;
		}
		//need to rotate
        if (levelTimer > 0.4f)
        {
            if (isPressed)
            {
                // The lerp step multiplies turn rate, ramp and speed, so faster runs also turn
                // faster.
                localTransform.rotation = Quaternion.Lerp(localTransform.rotation, Quaternion.Euler(0, 0, -45), Time.smoothDeltaTime * rotSpeed * GlobalSpeedFactor * GlobalSpeed * rotationIncreaserFactor);
            }
            else
                localTransform.rotation = Quaternion.Lerp(localTransform.rotation, Quaternion.Euler(0, 0, -135), Time.smoothDeltaTime * rotSpeed * GlobalSpeedFactor * GlobalSpeed * rotationIncreaserFactor);

            // Worked example: at -45°, eulerAngles.z is 315, 90 + 315 = 405, cos 45° ≈ 0.707, so
            // speedFactor ≈ 1.414; at -90° it is 1. Local up at -45° is about (0.707, 0.707), and
            // scaled by 1.414 it becomes (1, 1), so the x part of each step matches level flight.
            speedFactor = Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(90 + localTransform.rotation.eulerAngles.z));
            speedFactor = 1 / speedFactor;
            localTransform.Translate(Vector3.up * 3.4f * speedFactor * Time.smoothDeltaTime * GlobalSpeedFactor * 1.1f * GlobalSpeed, Space.Self);
        }
	}
}
