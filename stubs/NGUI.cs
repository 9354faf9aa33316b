// Stand-in for NGUI's UILabel and UITexture: plain holders of a label's text and a texture.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
