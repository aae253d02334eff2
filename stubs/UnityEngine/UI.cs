// A stand-in for the Unity engine: a canvas group's alpha and a text that can be shown.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { }
}
