// Replacement for iTween, the tween library this game calls (outside code that can't be had here):
// written from its callers, with only Hash, ValueTo, MoveTo, RotateTo and ScaleTo. A tween is a
// component on the tweened object; keys match without case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeOutExpo }

	private Hashtable args;
	private string kind;
	private Vector3 from, to;
	private float time, elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable hashtable = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hashtable [args [i]] = args [i + 1];
		}
		return hashtable;
	}

	// from, to and time; onupdate names the method sent the current value each frame
	public static void ValueTo (GameObject target, Hashtable args) { Launch (target, args, "value"); }

	// position, local with islocal (this stand-in keeps local positions only)
	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, "position"); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, "rotation"); }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, "scale"); }

	static void Launch (GameObject target, Hashtable args, string kind) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = new Hashtable (args, StringComparer.OrdinalIgnoreCase);
		tween.kind = kind;
		tween.time = Convert.ToSingle (tween.args ["time"]);
		if (kind == "value") {
			tween.from = new Vector3 (Convert.ToSingle (tween.args ["from"]), 0, 0);
			tween.to = new Vector3 (Convert.ToSingle (tween.args ["to"]), 0, 0);
		} else {
			Transform t = target.transform;
			tween.from = kind == "position" ? t.localPosition : kind == "rotation" ? t.eulerAngles : t.localScale;
			tween.to = (Vector3)tween.args [kind];
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < time) {
			// easeOutExpo
			Apply (Vector3.LerpUnclamped (from, to, 1 - (float)Math.Pow (2, -10 * elapsed / time)));
			return;
		}
		// the end value is set exactly, then oncomplete is sent
		Apply (to);
		Destroy (this);
		if (args ["oncomplete"] != null) {
			GameObject target = (GameObject)(args ["oncompletetarget"] ?? gameObject);
			target.SendMessage ((string)args ["oncomplete"]);
		}
	}

	void Apply (Vector3 value) {
		if (kind == "value") {
			gameObject.SendMessage ((string)args ["onupdate"], value.x);
		} else if (kind == "position") {
			transform.localPosition = value;
		} else if (kind == "rotation") {
			transform.eulerAngles = value;
		} else {
			transform.localScale = value;
		}
	}
}
