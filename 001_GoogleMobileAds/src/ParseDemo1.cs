using UnityEngine;
using Parse;

/// <summary>
/// Start is empty, so this component does nothing at run time.
/// </summary>
public class ParseDemo1 : MonoBehaviour
{
	private ParseObject mtestObject;

	// Use this for initialization
	void Start ()
	{
	}
}
