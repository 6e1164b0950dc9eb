// Stand-in for 2D Toolkit (tk2d, Unikron Software): sprites and text meshes keep their state (no drawing here; the
// host prints the text meshes), and UI items send their click message when the host taps their collider.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;

	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
}

public class tk2dSprite : tk2dBaseSprite
{
}

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;

	public string text { get { return _text; } set { _text = value ?? ""; } }
	public Color color { get { return _color; } set { _color = value; } }

	// Builds the mesh in tk2d; here the text is shown as it is set.
	public void Commit()
	{
	}

	// The characters of the text, line breaks left out.
	public int NumTotalCharacters()
	{
		return _text.Replace("\n", "").Length;
	}

	public int NumDrawnCharacters()
	{
		// Always the total here; tk2d stops counting at the mesh's character limit, so it can give
		// fewer.
		return NumTotalCharacters();
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	// A click: the host calls it when the player taps the item's collider.
	public void SimulateClick()
	{
		if (!enabled || string.IsNullOrEmpty(SendMessageOnClickMethodName))
		{
			return;
		}
		GameObject target = sendMessageTarget != null ? sendMessageTarget : gameObject;
		target.SendMessage(SendMessageOnClickMethodName);
	}
}

public class tk2dUIUpDownButton : MonoBehaviour
{
	public GameObject upStateGO;
}

public class tk2dUITextInput : MonoBehaviour
{
	public GameObject emptyDisplayLabel;
	public GameObject inputLabel;
	[SerializeField] string text = "";

	// The typed text, shown in inputLabel's text mesh; emptyDisplayLabel is hidden while there is text.
	public string Text
	{
		get { return text; }
		set
		{
			text = value ?? "";
			tk2dTextMesh mesh = inputLabel != null ? inputLabel.GetComponent<tk2dTextMesh>() : null;
			if (mesh != null)
			{
				mesh.text = text;
				mesh.Commit();
			}
			if (emptyDisplayLabel != null)
			{
				emptyDisplayLabel.SetActive(text.Length == 0);
			}
		}
	}
}
