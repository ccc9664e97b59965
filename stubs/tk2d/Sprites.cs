// Stand-in for the 2D Toolkit plug-in: sprites, tiled sprites, text meshes and the sprite
// animator keep what they show (the sprite's name, its color, scale and size, the clip).
// Nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	public string spriteName = string.Empty;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public void SetSprite(string name) {
		spriteName = name;
	}
}

public class tk2dSprite : tk2dBaseSprite {
}

public class tk2dTiledSprite : tk2dBaseSprite {
	public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour {
	public string text = string.Empty;
}

// Playing a clip shows its frames on the sprite beside it, named after the clip.
public class tk2dSpriteAnimator : MonoBehaviour {
	public string clipName = string.Empty;

	public void Play(string name) {
		clipName = name;
		Play();
	}

	public void Play() {
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null && clipName != string.Empty) {
			sprite.SetSprite(clipName);
		}
	}

	public void Stop() {
	}
}
