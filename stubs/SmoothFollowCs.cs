// Stand-in for the bike asset's camera-follow script (GALVELIO.MotoBike.SmoothFollowCs). src/ uses
// it only as a field type (NewStartCam._MainCamm), so it is an empty class.
using UnityEngine;

namespace GALVELIO.MotoBike
{
	public class SmoothFollowCs : MonoBehaviour
	{
	}
}
