// Stand-in for the Unity engine's UI Text: holds what the scripts set.
using UnityEngine;

namespace UnityEngine.UI;

public class Text : Behaviour
{
	public string text = "";
	public Color color;
}
