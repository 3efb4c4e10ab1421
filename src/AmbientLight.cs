using UnityEngine;

public class AmbientLight : MonoBehaviour
{
	public Color dayColor;
	public Color introColor;

	// Knob 0 is the day colour, knob 1 the intro colour.
	public void UpdateLight (float knob)
	{
		RenderSettings.ambientLight = Color.Lerp(dayColor, introColor, knob);
	}
}
