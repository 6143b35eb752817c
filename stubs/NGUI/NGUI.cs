// Stand-in for NGUI, the UI framework: its widgets hold what they show and render nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";

	// With no atlas there is nothing to size.
	public void MakePixelPerfect()
	{
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class TweenAlpha : MonoBehaviour
{
	public void Play()
	{
		enabled = true;
	}
}

public static class NGUITools
{
	// A copy of the prefab under parent.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}
}
