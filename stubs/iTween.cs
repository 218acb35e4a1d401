// A small working replacement for the iTween plug-in, not iTween: MoveTo only, frame by frame.
using UnityEngine;

public class iTween : MonoBehaviour {

	public Vector3 from;
	public Vector3 to;
	public float start;
	public float time;

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		iTween tween = (iTween)target.GetComponent("iTween");
		if (tween == null) {
			tween = target.AddComponent<iTween>();
		}
		tween.from = target.transform.position;
		tween.to = position;
		tween.start = Time.time;
		tween.time = time;
	}

	void Update() {
		float done = (Time.time - start) / time;
		// Moves at a steady rate, unlike iTween, whose default easing is easeOutExpo.
		transform.position = done < 1 ? to - (to - from) * (1 - done) : to;
	}
}
