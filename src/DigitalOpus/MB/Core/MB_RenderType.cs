/*
 * Distinguishes meshRenderer (0) from skinnedMeshRenderer (1) targets.
 */
namespace DigitalOpus.MB.Core
{
	public enum MB_RenderType
	{
		meshRenderer,
		skinnedMeshRenderer
	}
}
