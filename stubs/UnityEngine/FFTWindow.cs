// Stand-in for the Unity engine's FFTWindow.
namespace UnityEngine
{
    public enum FFTWindow
    {
        Rectangular
    }
}
