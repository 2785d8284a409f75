// Stand-in for the Unity engine's UI Image: keeps how full it is, draws nothing.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount { get; set; } = 1f;
    }
}
