/*
 * On Build, hands the size, the border and door widths, and the DoorType to Primitives.Door
 * together with this GameObject.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXDoor : MonoBehaviour, IPrimitive
    {
        public float width = 1.0f;
        public float height = 3.0f;
        public float depth = 0.3f;
        public float borderWidth = 0.2f;
        public float doorWidth = 0.2f;
        public DoorType type;
        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            // Primitives.Door receives the GameObject itself, and this method assigns no mesh to
            // the filter.
            Primitives.Door(width, height, depth, type, gameObject, borderWidth, doorWidth);
        }
    }

}
