/*
 * Counts down from countDownSeconds and shows the time left as mm:ss on the attached TextMesh. At
 * zero it pauses the game by setting timeScale to 0, and while paused the "load" button loads
 * level 0 and restores timeScale to 1.
 */
using UnityEngine;

[System.Serializable]
public class GUITimer : MonoBehaviour
{
    private TextMesh textMesh;
    public string textTime;
    private float startTime;
    private int restSeconds;
    private int roundedRestSeconds;
    private int displaySeconds;
    private int displayMinutes;
    public int countDownSeconds;
    public GUITimer ()
	{
	}
    public virtual void Start()
	{
	startTime = Time.time;
	textMesh = (TextMesh) this.GetComponent(typeof(TextMesh));
	}
    public virtual void Update()
	{
	var t = Time.time - startTime;
	restSeconds = Mathf.RoundToInt(countDownSeconds - t);
	// The timeScale check makes the pause fire only once, while the game is still running.
	if(restSeconds == 0 && Time.timeScale == 1)	{
Time.timeScale = 0;
	}
	if(Time.timeScale == 0 && Input.GetButtonDown("load"))	{
Application.LoadLevel(0);
Time.timeScale = 1;
	}
	roundedRestSeconds = Mathf.CeilToInt(restSeconds);
	// Example: 125 seconds left gives 125 % 60 = 5 and 125 / 60 = 2, shown as "02:05".
	displaySeconds = roundedRestSeconds % 60;
	displayMinutes = roundedRestSeconds / 60;
	textTime = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
	textMesh.text = textTime;
	}
    public virtual void Main()
	{
	}
}
