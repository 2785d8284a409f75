// Stand-in for the Unity engine's UI Text: keeps its text, draws nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}
