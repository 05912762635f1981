// Replacement for the UI library (NGUI): labels, sprites, sliders, the position tween and the
// button message, with just the members the game and its host call. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UISlider : MonoBehaviour
{
	private float mValue = 1f;

	/// <summary>
	/// Held within 0..1.
	/// </summary>
	public float sliderValue {
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

/// <summary>
/// Moves the object's localPosition over real time, so it runs while the game is frozen.
/// </summary>
public class TweenPosition : MonoBehaviour
{
	private Vector3 from;
	private Vector3 to;
	private float duration;
	private float startTime;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>();
		if (tween == null) tween = go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.startTime = Time.realtimeSinceStartup;
		return tween;
	}

	private void Update()
	{
		float factor = duration > 0f ? (Time.realtimeSinceStartup - startTime) / duration : 1f;
		if (factor > 1f) factor = 1f;
		transform.localPosition = from + (to - from) * factor;
	}
}

/// <summary>
/// A tapped button sends its function to its target.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	private void OnClick()
	{
		target.SendMessage(functionName);
	}
}

public static class NGUITools
{
	/// <summary>
	/// min to max, both included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
