/*
 * Spins a ring's visual, resets the ring to a small scale with a random spin direction when it is
 * reused, and shrinks it away once it has been passed. The static flags isExtremeLow and
 * isFakeShadow choose quality options, which are applied on every Reset. Awake caches the
 * renderer, the TweenScale and the transform that Reset and PlayExpandEffect rely on.
 */
using UnityEngine;

public class Ring : MonoBehaviour
{
    public int type = 1;
    /// <summary>
    /// Multiplier on a 20°/s spin; CalculateRandomSpeed sets it to 0.75–1 in either direction,
    /// giving 15–20°/s.
    /// </summary>
    float RotationSpeed = 1;

    float largeScale = 0.8f;
    float mediumScale = 0.6f;
    float smallScale = 0.5f;

    public Transform Render;
    public static bool isFakeShadow;
    public static bool isExtremeLow;

    public GameObject fakeShadowHigh;
    public GameObject fakeShadowLow;

    public BoxCollider trackCollider;

    Transform localTransform;

    [HideInInspector] public bool isTaken;

    public static float GlobalScale = 0.79f;

    Renderer ringRender;

    TweenScale ts;

    void Awake()
    {
        ringRender = Render.GetComponent<Renderer>();
        ts = GetComponent<TweenScale>();
        localTransform = transform;
    }

    public void DoOpitimizeSetting()
    {
        if (isExtremeLow)
            Render.GetComponent<TweenScale>().enabled = false;
        else
            Render.GetComponent<TweenScale>().enabled = true;

        if (isFakeShadow)
        {
            fakeShadowHigh.SetActive(false);
            fakeShadowLow.SetActive(true);
        }
        else
        {
            fakeShadowHigh.SetActive(true);
            fakeShadowLow.SetActive(false);
        }
    }
	/// <summary>
	/// Always applies the small size, 0.5 × 0.79 ≈ 0.395 on each axis, with the tween disabled.
	/// </summary>
	void RandomScale(){
		ts.enabled = false;

		localTransform.localScale = new Vector3(smallScale * GlobalScale, smallScale * GlobalScale, smallScale * GlobalScale);
		type = 3;
	}

    void Update()
    {
        Render.Rotate(0, 0, 20 * RotationSpeed * Time.smoothDeltaTime);
    }

    /// <summary>
    /// Marks the ring used and disables its track collider, even when
    /// GameData.isOptimize_RingTweneScale turns the shrink off. The shrink runs from the small size
    /// to 0 over 0.45 s; it is delayed 1.45 s after a perfect pass and starts at once otherwise.
    /// </summary>
    public void PlayExpandEffect(bool isTween)
    {
        trackCollider.enabled = false;
        isTaken = true;

        if (GameData.isOptimize_RingTweneScale)
            return;


        if (isTween)
            ts.delay = 0;
        else
            ts.delay = 1.45f;

        ts.duration = 0.45f;
        float m_mul = 0;

        ts.from.Set(smallScale * GlobalScale,smallScale * GlobalScale,smallScale * GlobalScale);
        ts.to.Set(smallScale * m_mul * GlobalScale,smallScale * m_mul * GlobalScale,smallScale * m_mul * GlobalScale);
        ts.ResetToBeginning();
        ts.PlayForward();

    }

    void SetTweenVariables()
    {
    }

    void CalculateRandomSpeed()
    {
        int rand = Random.Range(0, 2);
        if (rand == 0)
            RotationSpeed = Random.Range(-1.0f, -0.75f);
        else
            RotationSpeed = Random.Range(0.75f, 1f);
    }

    /// <summary>
    /// Prepares a reused ring: it applies the quality options, size, spin and material 0, clears
    /// isTaken and turns the collider back on, so the ring can score again.
    /// </summary>
    public void Reset()
    {
        DoOpitimizeSetting();
        RandomScale();
        isTaken = false;
        CalculateRandomSpeed();
        trackCollider.enabled = true;
        ringRender.material = NGUI_Manager._instance._3d.RingMaterial[0];


    }
}
