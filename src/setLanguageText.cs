/*
 * Finds the Text or TextMesh on its object and calls setText each time the object is enabled,
 * straight away or after half a second when needDelay is set. languageSetupEventHandler always
 * waits half a second before calling setText. The key in txtAttribute defaults to the object's
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class setLanguageText : MonoBehaviour
{
	public string txtAttribute = string.Empty;

	public bool isScalabel = true;

	private Text txtRef;

	private TextMesh TextReff;

	private string textFrmXml;

	public bool isButton;

	public bool needDelay;

	private int myIntFontSize;

	private void Awake()
	{
	}

	private void Start()
	{
		if (txtAttribute.Equals(string.Empty))
		{
			txtAttribute = gameObject.name;
		}
		if (gameObject.GetComponent<Text>())
		{
			txtRef = GetComponent<Text>();
		}
		else if (gameObject.GetComponent<TextMesh>())
		{
			TextReff = GetComponent<TextMesh>();
		}
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		// In Unity, OnEnable runs before Start on the first enable, so the component lookup is
		// done here as well.
		if (txtRef == null && gameObject.GetComponent<Text>())
		{
			txtRef = GetComponent<Text>();
		}
		else if (TextReff == null && gameObject.GetComponent<TextMesh>())
		{
			TextReff = GetComponent<TextMesh>();
		}
		// Keeps the component's font size as it was on enable.
		if (txtRef != null)
		{
			myIntFontSize = txtRef.fontSize;
		}
		if (TextReff != null)
		{
			myIntFontSize = TextReff.fontSize;
		}
		if (!needDelay)
		{
			setText();
		}
		else
		{
			Invoke("setText", 0.5f);
		}
	}

	public void setText()
	{
	}

	public void languageSetupEventHandler()
	{
		Invoke("setText", 0.5f);
	}
}
