/*
 * Applies the options menu every frame. The sound slider sets the global listener volume. The
 * graphics slider is snapped to whole numbers 0 to 5, each selecting one QualityLevel and showing
 * its name.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsSystem : MonoBehaviour
{
	public Slider GraphicsSlider, SoundSlider;
	public Text GraphicsText;
	public int GraphValue;
	public virtual void Start() 
	{
		
	}
	public virtual void Update () {
		AudioListener.volume = SoundSlider.value;
		// Rounding snaps the slider itself: 2.6 becomes 3 and selects Good, while a value outside
		// 0 to 5 changes nothing.
		GraphicsSlider.value = Mathf.Round(GraphicsSlider.value);
		GraphValue = (int)GraphicsSlider.value;
		if(GraphValue == 0)
		{
			QualitySettings.currentLevel = QualityLevel.Fastest;
			GraphicsText.text = "Fastest";
		}
		if(GraphValue == 1)
		{
			QualitySettings.currentLevel = QualityLevel.Fast;
			GraphicsText.text = "Fast";
		}
		if(GraphValue == 2)
		{
			QualitySettings.currentLevel = QualityLevel.Simple;
			GraphicsText.text = "Simple";
		}
		if(GraphValue == 3)
		{
			QualitySettings.currentLevel = QualityLevel.Good;
			GraphicsText.text = "Good";
		}
		if(GraphValue == 4)
		{
			QualitySettings.currentLevel = QualityLevel.Beautiful;
			GraphicsText.text = "Beautiful";
		}
		if(GraphValue == 5)
		{
			QualitySettings.currentLevel = QualityLevel.Fantastic;
			GraphicsText.text = "Fantastic";
		}
	}
}
