/*
 * Builds a window from its size, border, frame and glass settings by calling Primitives.Window
 * with this GameObject. Unlike the other primitives, nothing is assigned to the MeshFilter here.
 */
using UnityEngine;

namespace SOLRABEX.Core {
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXWindow : MonoBehaviour, IPrimitive {
        public float width = 1;
        public float height = 3;
        public float depth = 0.3f; 
        public float borderWidth = 0.3f;
        public float windowDepth = 0.2f;      
        public float windowWidth = 0.2f;
        public float glassWidth  = 0.1f;
        /// <summary>
        /// Selects the WindowType variant that is passed through to Primitives.Window.
        /// </summary>
        public WindowType type;
        
        public void Build() {
            var filter = GetComponent<MeshFilter>();
            var mesh = filter.sharedMesh;
            if (mesh == null) {
                mesh = new Mesh();
            }
            // The arguments follow the callee's parameter order, with type and gameObject placed
            // before the border and glass values.
            Primitives.Window(width, height, depth, type, gameObject,
                borderWidth, windowDepth, windowWidth, glassWidth);
        }
    }
}
