// Stand-ins for the engine's standard assets that the game uses: the touch movement controller,
// which the game only switches on and off, and the water's reflection and water renderer parts,
// which keep the tile and camera of the last tile being rendered. Nothing is drawn here.
using UnityEngine;

public class FPSInputControllerMobile : MonoBehaviour
{
}

namespace UnityStandardAssets.Water
{
	public class PlanarReflection : TileRenderPart
	{
	}

	public class WaterBase : TileRenderPart
	{
	}

	// What the two parts share here: the tile and camera of the last WaterTileBeingRendered call.
	public class TileRenderPart : MonoBehaviour
	{
		public Transform tile;
		public Camera renderingCamera;

		public void WaterTileBeingRendered (Transform tr, Camera currentCam)
		{
			tile = tr;
			renderingCamera = currentCam;
		}
	}
}
