/*
 * Four output modes; bakeIntoPrefab is 0 here but 2 in MB2_OutputOptions, so values of the two
 * enums don't map to each other by cast.
 */
namespace DigitalOpus.MB.Core
{
    public enum MB_OutputOptions
    {
        bakeIntoPrefab,
        bakeMeshsInPlace,
        bakeTextureAtlasesOnly,
        bakeIntoSceneObject,
    }
}
