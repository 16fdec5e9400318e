/*
 * Toggles a sniper scope and runs a hold-breath meter while HudCanv is active. Right mouse toggles
 * zoom only when some object tagged "isSniper" exists, and the zoom state switches three renderers
 * and sets camera22's field of view to about 6.67 or 60. Holding Left Alt slows animation2 and
 * plays the breath sound, and letting go starts a five-second recovery; BreathBar follows the time
 * left on BreathTime in both phases.
 */
using UnityEngine;

[System.Serializable]
public class ZoomC : MonoBehaviour {
	
	
	public float zoom = 5;
	
	public int normal = 60;
	public float smooth = 5;
	
	private bool isZoomed;
	public Camera camera22;
	
	public Renderer rend;
	public Renderer rend2;
	public Renderer rend3;
	public Animator animation2;
	public float BreathTime;
	public float BreathTime2;
	public UnityEngine.UI.Slider BreathBar;
	public bool TakingBreath = true;
	public Canvas HudCanv;
	public GameObject isSniper;
	public float BreathLeft;

	
	public virtual void Start(){
		if (HudCanv.isActiveAndEnabled) {
			rend = GetComponent<Renderer>();
			rend.enabled=true;
			BreathBar = GameObject.Find("BreathSlider").GetComponent<UnityEngine.UI.Slider>();

		}
		
	}
	public virtual void Update(){
		if (HudCanv.isActiveAndEnabled) {
			isSniper = GameObject.FindWithTag("isSniper");
			if(Input.GetKeyDown(KeyCode.Mouse1) && isSniper){
				isZoomed=!isZoomed;
				
				
			}
			if (isZoomed== true ) {
				rend.enabled=true;
				rend3.enabled=true;
				rend2.enabled=true;
				camera22.fieldOfView = 6.666667f;
			}
			else {
				rend3.enabled=false;
				rend2.enabled=false;
				rend.enabled=false;
				camera22.fieldOfView = 60;
			}
			// hold left alt pressed event
			if(Input.GetKey(KeyCode.LeftAlt)){
				animation2.speed = 0.05f;
				
				// A new breath starts only when the sound is silent and BreathTime has passed, and
				// it opens a 25-second window.
				if(!GetComponent<AudioSource>().isPlaying && !(Time.time <= BreathTime)){
					BreathTime = Time.time + 25;
					TakingBreath = false;
					BreathLeft =  (BreathTime-Time.time);
					Debug.Log(BreathLeft);
					gameObject.GetComponent<AudioSource>().Play();
					
				}
				
				// While Alt is held the bar runs (BreathTime - 5 - now) * 25 / 20: it starts at 25
				// and reaches 0 after 20 seconds.
				BreathLeft =  ((BreathTime-5)-Time.time);
				BreathBar.value = BreathLeft*25/(20);
				
			}
			// left alt up event
			if(Input.GetKeyUp(KeyCode.LeftAlt) && GetComponent<AudioSource>().isPlaying){
				// Releasing Alt also blocks a new breath for five seconds.
				BreathTime = Time.time + 5;
				TakingBreath = true;
				gameObject.GetComponent<AudioSource>().Stop();
				animation2.speed = 1;
			}
			if(TakingBreath){
				BreathLeft =  (BreathTime-Time.time);
				// During recovery the bar is 20 - (BreathTime - now) * 5: it is -5 on release and
				// rises to 20 after five seconds.
				BreathBar.value = 20-BreathLeft*25/5;
				
				
				
			}
			
			if(!GetComponent<AudioSource>().isPlaying)
				animation2.speed=1;
		}
		
	}

}
