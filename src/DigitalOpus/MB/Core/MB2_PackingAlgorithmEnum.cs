/*
 * Selects between Unity's PackTextures and the library's own texture packer.
 */
namespace DigitalOpus.MB.Core
{
    public enum MB2_PackingAlgorithmEnum
    {
        UnitysPackTextures,
        MeshBakerTexturePacker
    }
}
