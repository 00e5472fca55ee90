// Stand-in for NGUI's widgets: a UISprite is drawn while enabled, a UITexture shows its mainTexture while its object is active
using UnityEngine;

public class UISprite : MonoBehaviour
{
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
