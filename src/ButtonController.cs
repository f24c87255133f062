/*
 * Makes a GUITexture act as a screen button. Mouse enter, exit, down and up either swap its
 * texture or set a hover scaling amount, and releasing it runs the configured action. Start zeroes
 * the transform scale so that pixelInset sizes the texture. Each Update then rebuilds that inset
 * and the viewport position from the design-space rect `scale`. Pause and resume buttons also show
 * or hide themselves every frame based on Time.timeScale.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class ButtonController : MonoBehaviour
{
	public float zOrder;
	/// <summary>
	/// OnMouseUp handles the chosen action; CallFuntion sends SceneNameOrURL as a message name to
	/// ClassReference.
	/// </summary>
	public enum ButtonActions
	{
		OpenURL,
		LoadScene,
		PauseGame,
		ResumeGame,
		CallFuntion,
		None
	}
	Vector3 normalVector;
	Vector3 hoverVector;
	public Texture normalTexture, hoverTexture;
	public GameObject ClassReference;
	public string SceneNameOrURL;
	public bool doAdditionalWork;

	public float designWidth = 960;
	public float designHeight = 640;

	/// <summary>
	/// Button rect in design units against designWidth by designHeight: x and y place the button,
	/// width and height size it, and all are scaled by screen height.
	/// </summary>
	public Rect scale = new Rect(0, 0, 100, 100);

	public ButtonActions action = ButtonActions.None;

	public bool alterTimeScale = true;

	public bool UseHoverImage = false;

	public bool UseHoverScale = true;
	public float HoverScaleFactor = 0.1f;
	/// <summary>
	/// Holds either 0 or HoverScaleFactor; Update widens the pixelInset by this fraction.
	/// </summary>
	public float scaling;

	public Transform mTransform()
	{
		return transform;
	}

	public GUITexture mGUITexture()
	{
		return GetComponent<GUITexture>();
	}

	/// <summary>
	/// Hover scaling and hover image are kept exclusive: enabling one disables the other, while
	/// disabling one leaves the other unchanged.
	/// </summary>
	public void SetUseHoverScale(bool v)
	{
		UseHoverScale = v;
		if (UseHoverScale)
			UseHoverImage = false;
	}

	public void SetUseHoverImage(bool v)
	{
		UseHoverImage = v;
		if (UseHoverImage)
			UseHoverScale = false;
	}

	/// <summary>
	/// Start sets the scale to zero, so this vector stays zero and the visible growth comes from
	/// `scaling` instead.
	/// </summary>
	public void SetHoverScaleFactor(float scale)
	{
		HoverScaleFactor = scale;
		hoverVector = new Vector3(normalVector.x * (1 + HoverScaleFactor), normalVector.y * (1 + HoverScaleFactor), normalVector.z);
	}

	void OnMouseEnter()
	{
		if (UseHoverImage)
			GetComponent<GUITexture>().texture = hoverTexture;
		else if (UseHoverScale)
		{
			transform.localScale = hoverVector;
			scaling = HoverScaleFactor;
		}
	}

	void OnMouseExit()
	{
		if (UseHoverImage)
			GetComponent<GUITexture>().texture = normalTexture;
		else if (UseHoverScale)
		{
			transform.localScale = normalVector;
			scaling = 0;
		}
	}

	void OnMouseDown()
	{
		if (UseHoverImage)
		{
			GetComponent<GUITexture>().texture = hoverTexture;
		}
		else if (UseHoverScale)
		{
			transform.localScale = hoverVector;
			scaling = HoverScaleFactor;
		}
	}

	/// <summary>
	/// Restores the normal look first, then runs the action; for pause and resume, the optional
	/// message goes to ClassReference before Time.timeScale changes.
	/// </summary>
	void OnMouseUp()
	{
		if (UseHoverImage)
		{
			GetComponent<GUITexture>().texture = normalTexture;
		}
		else if (UseHoverScale)
		{
			transform.localScale = normalVector;
			scaling = 0;
		}
		switch (action)
		{
			case ButtonActions.LoadScene:
				Application.LoadLevel(SceneNameOrURL);
				break;
			case ButtonActions.OpenURL:
				Application.OpenURL(SceneNameOrURL);
				break;
			case ButtonActions.CallFuntion:
				ClassReference.SendMessage(SceneNameOrURL);
				break;
		    case ButtonActions.PauseGame:
                if (doAdditionalWork)
					ClassReference.SendMessage(SceneNameOrURL);
                if (alterTimeScale)
                    Time.timeScale = 0;
                break;
		    case ButtonActions.ResumeGame:
                if (doAdditionalWork)
					ClassReference.SendMessage(SceneNameOrURL);
                if (alterTimeScale)
                    Time.timeScale = 1;
                break;
		    case ButtonActions.None:
				break;
		}
	}
	// Use this for initialization
	void Start()
	{
		// A zero scale makes pixelInset set the GUITexture size in pixels; Update replaces the
		// inset set here on every frame.
		transform.position = new Vector3(0, 0, 0);
		transform.localScale = new Vector3(0, 0, 0);
		normalTexture = GetComponent<GUITexture>().texture;
		normalVector = transform.localScale;
		hoverVector = new Vector3(normalVector.x * (1 + HoverScaleFactor), normalVector.y * (1 + HoverScaleFactor), normalVector.z);
		GetComponent<GUITexture>().pixelInset = new Rect( GetValue(scale.x), GetValue(scale.y), GetValue(scale.width), GetValue(scale.height) );
	}

	// Update is called once per frame
	void Update()
    {
        if (action == ButtonActions.PauseGame)
        {
            // Only exact timeScale values 0 and 1 change visibility; any other value leaves the
            // texture as it is.
            if (Time.timeScale == 0 && GetComponent<GUITexture>().enabled)
                GetComponent<GUITexture>().enabled = false;
            else if (Time.timeScale == 1 && !GetComponent<GUITexture>().enabled)
                GetComponent<GUITexture>().enabled = true;
        }
        else if (action == ButtonActions.ResumeGame)
        {
            if (Time.timeScale == 0 && !GetComponent<GUITexture>().enabled)
                GetComponent<GUITexture>().enabled = true;
            else if (Time.timeScale == 1 && GetComponent<GUITexture>().enabled)
                GetComponent<GUITexture>().enabled = false;
        }

		// Centers the inset on the transform position and grows it by `scaling`: with a screen
		// height of 1280 and designHeight 640, a width of 100 becomes 200 pixels, and with scaling
		// 0.1 the inset starts at x = -10 and is 220 wide.
		mGUITexture().pixelInset = new Rect(-(GetValue(scale.width) * scaling) / 2, -(GetValue(scale.height) * scaling) / 2, GetValue(scale.width) + GetValue(scale.width) * scaling, GetValue(scale.height) + GetValue(scale.height) * scaling);

		// Dividing by the screen size turns pixels into the viewport position that GUITexture
		// uses.
		mTransform().position = new Vector3(GetX(scale.x) / GetMainGameViewSize().x, GetValue(scale.y) / GetMainGameViewSize().y, zOrder);
    }

	/// <summary>
	/// On screens wider than the design aspect, adds half the extra width: for a 960 by 640 design
	/// on a 2000 by 1000 screen, diff is 1.333 and addX is 666.7, so x 100 becomes 156.25 + 333.3 =
	/// 489.6.
	/// </summary>
	float GetX(float value)
	{
		float designAspect = designWidth / designHeight;
		float realAspect = GetMainGameViewSize().x / GetMainGameViewSize().y;

		float diff = realAspect / designAspect;

		Debug.Log("diff: " + (diff - 1) * GetMainGameViewSize().x / 2);

		float addX = 0f;

		if (diff > 1)
		{
			addX = (diff - 1) * GetMainGameViewSize().x;
		}
		
		return (value * GetMainGameViewSize().y / designHeight) + (addX / 2);
	}

	float GetY(float value)
	{
		float designAspect = designWidth / designHeight;
		float realAspect = GetMainGameViewSize().x / GetMainGameViewSize().y;

		float diff = realAspect / designAspect;

		Debug.Log("diffy: " + diff);

		float addY = 0f;

		addY = (diff - 1) * GetMainGameViewSize().y;

		return (value * GetMainGameViewSize().y / designHeight);
	}

	/// <summary>
	/// Scales a design length to pixels by the ratio of screen height to designHeight.
	/// </summary>
	float GetValue(float value)
	{
		return (value * GetMainGameViewSize().y / designHeight);
	}

	public static Vector2 GetMainGameViewSize()
	{
		return new Vector2(Screen.width, Screen.height);
	}
}
