// Stand-in for the Unity engine: the plain components the scripts read and set; nothing renders.
namespace UnityEngine
{
    public class Camera : Behaviour { public float orthographicSize = 5; }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public void SetBool(string name, bool value) { }
    }

    public class SpriteRenderer : Component { public Color color = Color.white; }

    public class Rigidbody2D : Component { public Vector2 velocity; }

    public class CanvasGroup : Behaviour { public float alpha = 1; }

    /// <summary>Art is a blank placeholder: a name and a size.</summary>
    public class Sprite : Object
    {
        public Vector2 size;
        public Sprite(string name, float width, float height) { this.name = name; size = new Vector2(width, height); }
    }
}
