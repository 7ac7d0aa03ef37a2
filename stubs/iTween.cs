// Stand-in for the iTween animation library: ValueTo for colours and ShakeRotation, each run by a
// component on the target until its time is up.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	Color from, to;
	string onupdate;
	LoopType looptype;
	bool isShake;
	Vector3 amount;
	Quaternion startRotation;
	float time, elapsed;

	/// <summary>Each frame for args["time"] seconds, sends args["onupdate"] the colour between args["from"] and args["to"].</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = (Color)args["from"];
		tween.to = (Color)args["to"];
		tween.time = (float)args["time"];
		tween.onupdate = (string)args["onupdate"];
		if (args.Contains("looptype"))
			tween.looptype = (LoopType)args["looptype"];
	}

	/// <summary>Turns the target randomly within plus or minus amount degrees for time seconds, then back.</summary>
	public static void ShakeRotation(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.isShake = true;
		tween.amount = amount;
		tween.time = time;
		tween.startRotation = target.transform.localRotation;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float factor = Mathf.Clamp01(elapsed / time);
		if (isShake)
			transform.localRotation = factor < 1 ? startRotation * Quaternion.Euler(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z)) : startRotation;
		else
			gameObject.SendMessage(onupdate, Color.Lerp(from, to, factor));
		if (factor < 1)
			return;
		if (isShake || looptype == LoopType.none)
		{
			Destroy(this);
			return;
		}
		elapsed = 0;
		if (looptype == LoopType.pingPong)
		{
			Color first = from;
			from = to;
			to = first;
		}
	}
}
