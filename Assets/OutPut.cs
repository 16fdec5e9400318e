/*
 * Shows one status line for about ten seconds, as a message, warning, error or custom colour. Each
 * call replaces the text and restarts the timer, and Update clears the line once the time has
 * passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutPut : MonoBehaviour
{
	public Text MessageText;
	/// <summary>
	/// Deadline in whole seconds: a call at Time.time 12.7 stores 22, so the text clears once time
	/// exceeds 22.
	/// </summary>
	int Timer;
	public virtual void Update()
	{
		if(Time.time > Timer)
			ResetField();
	}
	public virtual void Message(string Text)
	{
		MessageText.color = new Color(255,255,255);
		MessageText.text = Text;
		Timer = (int)(Time.time+10);
	}
	public virtual void Warning(string Text)
	{
		MessageText.color = new Color(255/255f,102/255f,0);
		MessageText.text = Text;
		Timer = (int)(Time.time+10);
	}
	public virtual void Error(string Text)
	{
		MessageText.color = new Color(255,0,0);
		MessageText.text = Text;
		Timer = (int)(Time.time+10);
	}
	public virtual void Custom(string Text, int r, int g ,int b)
	{
		// r, g and b are taken as 0 to 255 and scaled to Unity's 0 to 1 range.
		MessageText.color = new Color(r/255f,g/255f,b/255f);
		MessageText.text = Text;
		Timer = (int)(Time.time+10);
	}
	public virtual void ResetField()
	{
		MessageText.text = string.Empty;
		MessageText.color = Color.black;
	}
}
