// Stand-in for NGUI's TweenTransform: moves an object from where it stands to another transform's position,
// rotation and scale over the given seconds (unscaled time, as NGUI tweens by default), then disables itself.
using UnityEngine;

public class TweenTransform : MonoBehaviour {

	Transform to;
	float duration, factor, lastTime;
	Vector3 fromPos, fromScale;
	Quaternion fromRot;

	public static TweenTransform Begin (GameObject go, float duration, Transform to) {
		TweenTransform tween = go.GetComponent<TweenTransform>();
		if (tween == null) tween = go.AddComponent<TweenTransform>();
		tween.to = to;
		tween.duration = duration;
		tween.factor = 0f;
		tween.lastTime = Time.realtimeSinceStartup;
		tween.fromPos = go.transform.position;
		tween.fromRot = go.transform.rotation;
		tween.fromScale = go.transform.localScale;
		tween.enabled = true;
		return tween;
	}

	void Update () {
		float now = Time.realtimeSinceStartup;
		factor = duration > 0f ? Mathf.Min(1f, factor + (now - lastTime) / duration) : 1f;
		lastTime = now;
		transform.position = Vector3.Lerp(fromPos, to.position, factor);
		transform.rotation = Quaternion.Slerp(fromRot, to.rotation, factor);
		transform.localScale = Vector3.Lerp(fromScale, to.localScale, factor);
		if (factor >= 1f) enabled = false;
	}
}
