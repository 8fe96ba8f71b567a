// Stand-in for UnityEngine.Analytics.Gender: the engine is not available here.
namespace UnityEngine.Analytics
{
    public enum Gender
    {
        Male = 0,
        Female = 1,
        Unknown = 2
    }
}
