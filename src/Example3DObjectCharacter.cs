/*
 * Lays out the obj transforms as a horizontal carousel driven by a SwipeControl. Start sets the
 * swipe range to one step per item, starting at value 4. Update then places and scales every item
 * each frame from the swipe's smoothValue, so the item nearest that value is the largest. obj must
 * hold at least one item, since Start reads obj[0].
 */
using UnityEngine;

public class Example3DObjectCharacter : MonoBehaviour
{
	public static Example3DObjectCharacter mee;

	public SwipeControl swipeCtrl;

	public float minXPos;

	public float maxXPos = 115f;

	private float xDist;

	private float xDistFactor;

	public Transform[] obj = new Transform[0];

	private float swipeSmoothFactor = 1f;

	public float increaseSize = 1.5f;

	private float rememberYPos;

	private float xPos;

	private float size;

	private float zOffset;

	private float yOffset;

	private float aa = 0.5f;

	private float sca;

	private void Start()
	{
		mee = this;
		xDist = maxXPos - minXPos;
		xDistFactor = 1f / xDist;
		if (!swipeCtrl)
		{
			swipeCtrl = gameObject.AddComponent<SwipeControl>();
		}
		swipeCtrl.skipAutoSetup = true;
		swipeCtrl.clickEdgeToSwitch = false;
		swipeCtrl.SetMouseRect(new Rect(0f, 0f, Screen.width, Screen.height));
		// Values run from 0 to item count - 1, so each swipe value matches one item index.
		swipeCtrl.maxValue = obj.Length - 1;
		swipeCtrl.currentValue = swipeCtrl.maxValue;
		swipeCtrl.startValue = 4;
		swipeCtrl.partWidth = Screen.width / swipeCtrl.maxValue;
		swipeCtrl.Setup();
		swipeSmoothFactor = 1f / swipeCtrl.maxValue;
		rememberYPos = obj[0].position.y;
	}

	private void Update()
	{
		for (int i = 0; i < obj.Length; i++)
		{
			// Spacing is xDist / maxValue, and the item at smoothValue lands on minXPos. With
			// minXPos 0, maxXPos 115 and six items, spacing is 23, and item 2 at smoothValue 2 is
			// at 2 * 23 - 46 = 0.
			xPos = minXPos + i * (xDist * swipeSmoothFactor) - swipeCtrl.smoothValue * swipeSmoothFactor * xDist;
			// Scale falls off linearly with distance from the centred item and reaches 0 at four
			// items away. For example, at distance 1 with increaseSize 1.5, size is 4.5.
			size = increaseSize * (4f - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0f, 4f));
			// The centred item dips by 0.3, items one step away sit at 0, and items two or more
			// away rise by 0.3.
			yOffset = -0.3f * (1f - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0f, 2f));
			zOffset = 0.005f * (110f - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0f, 4f));
			obj[i].transform.position = new Vector3(xPos, yOffset + 5f, zOffset - 100f);
			// x and y scale are a tenth of the z scale.
			obj[i].transform.localScale = new Vector3(size / 10f, size / 10f, size);
		}
	}
}
