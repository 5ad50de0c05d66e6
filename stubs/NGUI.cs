// Stand-in for the NGUI widgets that src/ and the host use: a texture and a label.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
