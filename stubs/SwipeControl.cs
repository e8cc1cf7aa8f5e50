// Stand-in for the SwipeControl swipe-carousel script: a small working replacement written from its
// callers in src/ (Example3DObjectCharacter, OnMouseDowns). A mouse drag that starts inside the
// mouse rect steps currentValue by one for each partWidth pixels moved (left = next item), kept
// within 0..maxValue; smoothValue eases toward currentValue each frame.
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	public static SwipeControl mee;

	// When false, Start runs Setup; callers that set the values themselves skip it.
	public bool skipAutoSetup;

	// Edge clicks that switch items are not offered here; the only caller turns them off.
	public bool clickEdgeToSwitch;

	public int maxValue;

	public int currentValue;

	public int startValue;

	// Pixels of drag per step.
	public int partWidth = 100;

	public float smoothValue;

	private Rect mouseRect;

	private bool dragging;

	private float dragX;

	private void Awake()
	{
		mee = this;
	}

	private void Start()
	{
		if (!skipAutoSetup)
		{
			Setup();
		}
	}

	public void SetMouseRect(Rect rect)
	{
		mouseRect = rect;
	}

	public void Setup()
	{
		currentValue = Mathf.Clamp(startValue, 0, maxValue);
		smoothValue = currentValue;
	}

	private void Update()
	{
		Vector3 m = Input.mousePosition;
		if (Input.GetMouseButtonDown(0) && mouseRect.Contains(m))
		{
			dragging = true;
			dragX = m.x;
		}
		if (dragging)
		{
			// Whole parts moved since the last step; the rest carries over to the next frame.
			int steps = (int)((dragX - m.x) / partWidth);
			currentValue = Mathf.Clamp(currentValue + steps, 0, maxValue);
			dragX -= steps * partWidth;
		}
		if (Input.GetMouseButtonUp(0))
		{
			dragging = false;
		}
		smoothValue = Mathf.Lerp(smoothValue, currentValue, Time.deltaTime * 8f);
	}
}
