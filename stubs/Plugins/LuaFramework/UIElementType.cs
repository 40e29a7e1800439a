// Stand-in for the LuaFramework core: the type codes of ILuaUI.getUIElement.
namespace LuaFramework
{
    /// <summary>
    /// The codes match LuaCommonUI.getUIElement's switch: 0 and 1 give the GameObject, 2 the
    /// Sprite, 3 the Text, 4 the Image, 5 the Button, 6 the Transform.
    /// </summary>
    public static class UIElementType
    {
        public const int GAMEOBJET = 0;
        public const int TRANSFORM = 1;
        public const int SPRITE = 2;
        public const int TEXT = 3;
        public const int IAMGE = 4;
        public const int BUTTON = 5;
        public const int RECTTRANSFORM = 6;
    }
}
