// Stand-in for the Unity engine's WaitForFixedUpdate: a coroutine resumes at the next physics step.
namespace UnityEngine
{
    public class WaitForFixedUpdate
    {
    }
}
