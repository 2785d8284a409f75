// Stand-in for the Unity engine's SerializeField: only a mark; the host sets such fields by reflection.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
