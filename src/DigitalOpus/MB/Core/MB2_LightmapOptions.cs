/*
 * Enumerates four lightmap UV2 handling choices, numbered zero to three in declaration order.
 */
namespace DigitalOpus.MB.Core
{
    public enum MB2_LightmapOptions
    {
        preserve_current_lightmapping,
        ignore_UV2,
        copy_UV2_unchanged,
        generate_new_UV2_layout,
    }
}
