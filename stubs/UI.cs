// Stand-in for Unity's UI (UnityEngine.UI): a Text's text and a Slider's value. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
