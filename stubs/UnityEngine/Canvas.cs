// Stand-in for the Unity engine's Canvas: it holds the UI and draws nothing.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
