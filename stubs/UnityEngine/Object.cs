// Stand-in for the Unity engine: UnityEngine.Object (placeholder, grown by the engine stand-in).
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }
}
