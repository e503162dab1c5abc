// Stand-in for the Unity engine (not on these machines): the base class of a plug-in and the colour
// type that src/ passes on.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public struct Color32
    {
    }
}
