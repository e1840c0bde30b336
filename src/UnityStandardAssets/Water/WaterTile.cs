/*
 * Links a water tile to the PlanarReflection and WaterBase that render it. Start fills any
 * reference left empty in the inspector, looking on the parent first and on the tile itself only
 * if it has no parent. Each time a camera is about to render the tile, both components receive the
 * tile's transform and that camera.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// Start and OnWillRenderObject also run in the editor outside play mode, so the tile keeps its
    /// references there too.
    /// </summary>
    [ExecuteInEditMode]
    public class WaterTile : MonoBehaviour
    {
        public PlanarReflection reflection;
        public WaterBase waterBase;


        public void Start()
        {
            AcquireComponents();
        }


        void AcquireComponents()
        {
            if (!reflection)
            {
                if (transform.parent)
                {
                    reflection = transform.parent.GetComponent<PlanarReflection>();
                }
                else
                {
                    reflection = transform.GetComponent<PlanarReflection>();
                }
            }

            if (!waterBase)
            {
                if (transform.parent)
                {
                    waterBase = transform.parent.GetComponent<WaterBase>();
                }
                else
                {
                    waterBase = transform.GetComponent<WaterBase>();
                }
            }
        }


        /// <summary>
        /// Unity calls this once for each camera that renders this object; a missing component is
        /// skipped.
        /// </summary>
        public void OnWillRenderObject()
        {
            if (reflection)
            {
                reflection.WaterTileBeingRendered(transform, Camera.current);
            }
            if (waterBase)
            {
                waterBase.WaterTileBeingRendered(transform, Camera.current);
            }
        }
    }
}
