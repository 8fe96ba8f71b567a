// Stand-in for UnityEngine.Sprite: nothing is drawn, so a sprite is a blank placeholder with a name.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        // HOST: Unity creates sprites from textures; here only the name is kept.
        public static Sprite Create(string p_name) => new Sprite { name = p_name };
    }
}
