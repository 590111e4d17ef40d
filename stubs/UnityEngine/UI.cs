// Stand-in for the game engine's UI (UnityEngine.UI): not the engine. Nothing is drawn; the
// example prints what these hold.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
    }
}
