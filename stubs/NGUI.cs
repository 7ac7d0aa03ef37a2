// Stand-in for the NGUI UI library: the widgets, tweens and helpers that the game calls. Nothing is
// drawn; widgets keep their text, colour and value, and tweens change them over time.
using System;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	/// <summary>The nearest UIRect above this one.</summary>
	public UIRect parent
	{
		get
		{
			UIRect rect = null;
			for (Transform node = transform.parent; node != null && rect == null; node = node.parent)
				rect = node.GetComponent<UIRect>();
			return rect;
		}
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	float sliderValue;
	public float value { get { return sliderValue; } set { sliderValue = Mathf.Clamp01(value); } }
}

/// <summary>
/// Plays while enabled: after delay it goes from its start to its end over duration, then
/// disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1;
	public Action onFinished;
	float elapsed;

	public void ResetToBeginning()
	{
		elapsed = 0;
		Sample(0);
	}

	public void PlayForward() { enabled = true; }

	protected void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float factor = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
		Sample(factor);
		if (factor < 1)
			return;
		enabled = false;
		if (onFinished != null)
			onFinished();
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

/// <summary>Colours the widget, or else the renderer's material.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float factor)
	{
		Color value = Color.Lerp(from, to, factor);
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.color = value;
		else
			GetComponent<Renderer>().material.color = value;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	protected override void Sample(float factor) { GetComponent<UIWidget>().alpha = from + (to - from) * factor; }
}

public static class NGUITools
{
	public static void SetActiveSelf(GameObject go, bool state) { go.SetActive(state); }
}

public static class Localization
{
	/// <summary>The name of the language the text is shown in.</summary>
	public static string language;
}
