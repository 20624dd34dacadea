// Stand-in for the NGUI widget kit (global namespace): labels, sprites, textures, panels, sliders and tweens.
// Widgets keep their values; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public int width = 100;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

/// <summary>Runs from its start value to its end value (or back) over duration, on unscaled time as NGUI does.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float factor;
	bool forward = true;

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	void Update()
	{
		float step = duration > 0 ? EngineHost.FrameStep / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Apply(factor);
		if (factor == (forward ? 1f : 0f)) enabled = false;
	}

	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	public float value = 1f;
	protected override void Apply(float f)
	{
		value = Mathf.Lerp(from, to, f);
		if (GetComponent<UIPanel>() != null) GetComponent<UIPanel>().alpha = value;
	}
}
