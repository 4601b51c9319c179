/*
 * A graphic that draws no vertices, so it can receive raycasts without rendering anything.
 */
namespace UnityEngine.UI
{
    public class EmptyImage : MaskableGraphic
    {
        protected EmptyImage()
        {
            useLegacyMeshGeneration = false;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }

}
