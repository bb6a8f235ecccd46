// Stand-in for NGUI's TweenAlpha: fades the UIWidget on its object to a target alpha, frame by frame.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	UIWidget mWidget;
	float mFrom;
	float mTo;
	float mDuration;
	float mElapsed;

	/// <summary>
	/// Starts fading the widget on go from its current alpha to the given alpha over duration seconds.
	/// Reuses the tween already on go, so a new call replaces a running fade.
	/// </summary>
	static public TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null) tween = go.AddComponent<TweenAlpha>();

		tween.mWidget = go.GetComponent<UIWidget>();
		tween.mFrom = (tween.mWidget != null) ? tween.mWidget.alpha : alpha;
		tween.mTo = alpha;
		tween.mDuration = duration;
		tween.mElapsed = 0f;
		tween.enabled = true;

		// A zero duration applies the alpha at once.
		if (duration <= 0f) tween.Sample(1f);
		return tween;
	}

	void Update ()
	{
		mElapsed += Time.deltaTime;
		Sample((mDuration > 0f) ? Mathf.Clamp01(mElapsed / mDuration) : 1f);
	}

	void Sample (float factor)
	{
		if (mWidget != null) mWidget.alpha = Mathf.Lerp(mFrom, mTo, factor);
		// Finished: the tween stops updating until Begin is called again.
		if (factor >= 1f) enabled = false;
	}
}
