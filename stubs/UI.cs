// Stand-in for the Unity engine's UI, not the engine itself: the Text and Image that the game's
// scripts call. A Text's new value and an Image's new fill are printed.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = string.Empty;

        public string text
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                if (gameObject.inScene && !Engine.loading) Engine.Print("text " + name + ": " + value);
            }
        }
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set
            {
                value = Mathf.Clamp01(value);
                if (fill == value) return;
                fill = value;
                if (gameObject.inScene && !Engine.loading) Engine.Print("fill " + name + ": " + value.ToString("0.00"));
            }
        }
    }
}
