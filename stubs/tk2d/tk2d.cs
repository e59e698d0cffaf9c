// Stand-in for the 2D sprite add-on (tk2d): sprites keep the name of the sprite they show, animators
// the clip they play, text meshes their text and camera anchors their camera. Nothing is drawn.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition();
	public int SortingOrder;

	public void SetSprite(string spriteName)
	{
		CurrentSprite = new tk2dSpriteDefinition { name = spriteName };
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string playing;

	public void Play(string clipName)
	{
		playing = clipName;
	}

	public bool IsPlaying(string clipName)
	{
		return playing == clipName;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dCameraAnchor : MonoBehaviour
{
	public Camera AnchorCamera;
}
