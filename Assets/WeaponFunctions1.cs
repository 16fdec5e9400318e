/*
 * Drives the local player's gun: each FixedUpdate, on the owning client only, it resolves cached
 * scene references, applies a reload requested through the "Reload" PlayerPrefs flag, refills an
 * empty magazine from the reserve, and fires while TouchControls.Fire1Pressed is set. Rifles fire
 * through Riflefire, which spaces shots by fireRater, while snipers call ShootBullet directly and
 * are then held back by StartSniperTimer. ShootBullet spawns a networked projectile for the
 * shooter's team and sends it a buffered ShootBullet RPC. Each shot adds to recoil, which
 * recoiling bleeds off every tick by tilting the "Recoiler" transform and copying its z angle onto
 * the weapon.
 */
using UnityEngine;
using System;

[Serializable]
public class WeaponFunctions1 : Photon.MonoBehaviour
{
	/// <summary>
	/// Sniper projectile prefabs; only their names are used, as PhotonNetwork.Instantiate resource
	/// names, with the B prefab chosen when the grandparent is tagged "Blue".
	/// </summary>
	public Rigidbody projectileCalR;
	public Rigidbody projectileCalB;
	public Rigidbody projectileBulletR;
	public Rigidbody projectileBulletB;
	/// <summary>
	/// Read by bulletinfo.ShootBullet on the shooter's component to scale every projectile's launch
	/// velocity.
	/// </summary>
	public int BulletSpeed50cal;
	public AudioClip CalSound;
	public AudioClip CalBoltSound;
	public AudioClip BulletSound;
	public AudioClip ReloadSFX;
	/// <summary>
	/// Minimum seconds between rifle shots; at 0.1 a rifle fires at most ten times per second.
	/// </summary>
	public float fireRater = 0.1f;
	public float nextFire;
	public UnityEngine.UI.Text BulletUI;
	/// <summary>
	/// Reserve ammo; MagBullets is the loaded magazine, and the HUD shows them as "Mag / Total".
	/// </summary>
	public float TotalBullets;
	public float MagBullets;
	public bool Reloading = false;
	public Transform recoilMod;
	public GameObject weapon;
	public float maxRecoil_x = 10;
	public float recoilSpeed = 10;
	public float recoil;
	/// <summary>
	/// True while WaitTime still lies ahead, and a sniper shot needs it to be false.
	/// </summary>
	public bool FinishedTimer = true;
	public float WaitTime;
	public bool isSniper;
	public GameObject bullet;
	public GameObject Bullet;
	public GameObject Calibre;
	public Texture texScope;
	public Rect rScope;
	public int checkfire;
	public int ShootEnable;
	public int PressStatus;
	public GameObject ScopeButton;
	/// <summary>
	/// Reloading stays true until Time.time reaches this value.
	/// </summary>
	public float ReloadTime;

	// Use this for initialization
	public virtual void  Start ()
	{
		if (GetComponent<PhotonView>().isMine) {
			if (this.gameObject.tag == "isSniper")
				isSniper = true;
			// Starting ammo is 90 in reserve plus a full magazine: 10 for a sniper, 30 for a
			// rifle.
			TotalBullets = 90;
			if (isSniper)
			MagBullets = 10; 
			else
			MagBullets = 30;
			BulletUI = GameObject.Find ("TextUIA").GetComponent<UnityEngine.UI.Text> ();
			BulletUI.text = MagBullets + " / " + TotalBullets;
		}
	}
	
	// Update is called once per frame
	public virtual void  FixedUpdate ()
	{	
		if (GetComponent<PhotonView>().isMine) {
			// Example: a sniper shot at t = 10 sets WaitTime to 12, so FinishedTimer stays true
			// and blocks shots until t = 12.
			if (!(WaitTime <= Time.time))
				FinishedTimer = true;
			else
				FinishedTimer = false;
					
			// Looks ten parents up for a child named "Recoiler"; recoiling below dereferences
			// recoilMod, so this lookup has to succeed first.
			if (recoilMod == null)
				recoilMod = transform.parent.parent.parent.parent.parent.parent.parent.parent.parent.parent.Find ("Recoiler");
			// A one-shot request for a full refill; clearing the flag afterwards keeps it from
			// running again next tick.
			if (PlayerPrefs.GetInt ("Reload") == 1) {
				if (!isSniper)
					MagBullets = 30; 
				else
					MagBullets = 10;
				TotalBullets = 90;
				BulletUI.text = MagBullets + " / " + TotalBullets;
				PlayerPrefs.SetInt ("Reload", 0);
			}

			if (!weapon)
				weapon = transform.parent.parent.gameObject;

			if (!BulletUI)
				BulletUI = GameObject.Find ("TextUIA").GetComponent<UnityEngine.UI.Text> ();

			 
			recoiling ();
			Bullet = GameObject.FindWithTag ("CalBullet");

			// An automatic reload sets ReloadTime two seconds ahead, so both firing and further
			// reloads are blocked for that time.
			if (!(Time.time >= ReloadTime))
				Reloading = true;
			else
				Reloading = false;
			// Scope, reload, firing and HUD updates are all skipped in the level named "gear".
			if (!(Application.loadedLevelName == "gear")) {

				
				if(!ScopeButton)
					ScopeButton = GameObject.FindWithTag("ScopeButton"); 
				// Once isSniper is true nothing here clears it, so the scope button stays on for
				// this weapon.
				if(this.gameObject.tag=="isSniper"){
					isSniper = true;
					ScopeButton.SetActive(true);

				}

				if(!isSniper){
					ScopeButton.SetActive(false);
				}
				// Automatic reload when the magazine is empty, the reserve holds at least 10
				// rounds and no reload is running: refill, start a two-second reload, play the
				// sound and take the rounds from the reserve.
				if(MagBullets == 0 && isSniper == true && TotalBullets >= 10 && !Reloading){
					MagBullets = 10;
					ReloadTime = Time.time + 2;
					AudioSource.PlayClipAtPoint(ReloadSFX, transform.position);
					TotalBullets -= 10;
				}
				// Example: a rifle starting with 90 in reserve refills three times, leaving 60,
				// then 30, then 0.
				if(MagBullets == 0 && isSniper == false&& TotalBullets >= 10 && !Reloading){
					MagBullets = 30;
					ReloadTime = Time.time + 2;
					AudioSource.PlayClipAtPoint(ReloadSFX, transform.position);
					TotalBullets -= 30;
				}
			// On a 1000 x 500 screen the integer half-width makes x = 500 - 550 = -50, y = 250 -
			// (500 - 650) = 400, with width 200 and height 75.
			rScope.x = Screen.width / 2 - Screen.width * 1.1f / 2;
			rScope.y = Screen.height / 2 - (Screen.height - Screen.height * 1.3f);
			rScope.width = Screen.width*0.2f;
			rScope.height = Screen.height*0.15f;  
	
				
				if(TouchControls.Fire1Pressed){ 
					if (isSniper == false  && MagBullets > 0 && !Reloading)
						Riflefire ();
					
					// The sniper path counts down its own magazine here, whereas Riflefire does
					// its own decrement.
					if(isSniper == true && !FinishedTimer && MagBullets > 0 && !Reloading){
						ShootBullet ();
						StartSniperTimer ();
						MagBullets -= 1;
					}
					
				}
				// The HUD is rewritten every tick, so it reflects any shot or reload made above.
				BulletUI.text = MagBullets + " / " + TotalBullets;
				
				if (Input.GetMouseButton (0)) { 
					
				} else {
					// checkfire drops to 0 whenever the left mouse button is not held.
					checkfire = 0;
				}

			
			
			
				
			}
			
		}
	}
	
	/// <summary>
	/// Pushes WaitTime two seconds ahead, which FixedUpdate turns into FinishedTimer.
	/// </summary>
	public virtual void StartSniperTimer ()
	{

		if (GetComponent<PhotonView>().isMine)
			WaitTime = Time.time + 2;
	}

	/// <summary>
	/// Example: a shot at t = 3.00 sets nextFire to 3.10, so the next shot waits for the first tick
	/// after 3.10; the 0.0001 recoil it adds is used up within one tick of recoiling.
	/// </summary>
	public virtual void Riflefire ()
	{
		if (GetComponent<PhotonView> ().isMine) {
			if (this.gameObject.tag == "isSniper")
				isSniper = true;
		
			if (TouchControls.Fire1Pressed && Time.time > nextFire) {
				nextFire = Time.time + fireRater;
				ShootBullet ();
				MagBullets -= 1;
				recoil += 0.0001f;
			}
		}
	}
	/// <summary>
	/// The team is taken from the grandparent's tag: "Blue" picks the B prefab and any other tag
	/// the R prefab. The projectile spawns at this transform's pose in group 0.
	/// </summary>
	public virtual void ShootBullet ()
	{
		if (GetComponent<PhotonView> ().isMine) {
			if (this.gameObject.tag == "isSniper")
				isSniper = true;
			

			if (isSniper == false) {
				if (transform.parent.parent.tag == "Blue") {
					bullet = PhotonNetwork.Instantiate (projectileBulletB.name, transform.position, transform.rotation, 0);
					// AllBuffered also delivers the RPC to clients who join later; the arguments
					// match bulletinfo.ShootBullet(int, string, Vector3).
					bullet.GetComponent<PhotonView>().RPC("ShootBullet",PhotonTargets.AllBuffered,new object[] {GetComponent<PhotonView>().viewID,PlayerPrefs.GetString("nickname"),bullet.transform.forward});
					playcalsound ();
				} else {
					bullet = PhotonNetwork.Instantiate (projectileBulletR.name, transform.position, transform.rotation, 0);
					bullet.GetComponent<PhotonView>().RPC("ShootBullet",PhotonTargets.AllBuffered,new object[] {GetComponent<PhotonView>().viewID,PlayerPrefs.GetString("nickname"),bullet.transform.forward});
					playcalsound ();
				}
			} else {
				if (transform.parent.parent.tag == "Blue") {
					Calibre = PhotonNetwork.Instantiate (projectileCalB.name, transform.position, transform.rotation, 0);
					// The sniper round also gets its owner set locally right away, before the RPC
					// sets it again.
					Calibre.GetComponent<bulletinfo>().owner = PlayerPrefs.GetString("nickname");
					Calibre.GetComponent<PhotonView>().RPC("ShootBullet",PhotonTargets.AllBuffered,new object[] {GetComponent<PhotonView>().viewID,PlayerPrefs.GetString("nickname"),Calibre.transform.forward});
					playcalsound ();
					// A sniper shot adds 0.05 recoil, which lasts about three ticks at a 0.02 s
					// step.
					recoil += 0.05f;
				} else {
					Calibre = PhotonNetwork.Instantiate (projectileCalR.name, transform.position, transform.rotation, 0);
					Calibre.GetComponent<bulletinfo>().owner = PlayerPrefs.GetString("nickname");
					Calibre.GetComponent<PhotonView>().RPC("ShootBullet",PhotonTargets.AllBuffered,new object[] {GetComponent<PhotonView>().viewID,PlayerPrefs.GetString("nickname"),Calibre.transform.forward});
					playcalsound ();
					recoil += 0.05f;
				}		
			}
		}
	}
	/// <summary>
	/// Both branches need a ParticleSystem on this GameObject; rifles play it through PlayClip.
	/// </summary>
	public virtual void playcalsound ()
	{
		if (isSniper == false) {
			AudioSource.PlayClipAtPoint (BulletSound, transform.position);
			PlayClip();
			AudioSource.PlayClipAtPoint (CalSound, transform.position);
		} else {
			gameObject.GetComponent<ParticleSystem>().Play ();
			AudioSource.PlayClipAtPoint (CalSound, transform.position);
			AudioSource.PlayClipAtPoint (CalBoltSound, transform.position);
		}
	}
	
	
	
	
	/// <summary>
	/// Marked as an RPC but called locally from FixedUpdate every tick.
	/// </summary>
	[PunRPC]
	public	virtual void recoiling(){
		if (!weapon)
			weapon = transform.parent.parent.gameObject;
		 
		// While recoil is positive, the Recoiler eases toward a 5 degree z tilt; with recoilSpeed
		// 10 and a 0.02 s step it covers a fifth of the gap each tick.
		if (recoil > 0) {
			Quaternion maxRecoilSet = Quaternion.Euler (0, 0, 5);

			// Interpolate for a nice smooth recoil move.
			recoilMod.transform.rotation = Quaternion.Slerp (recoilMod.transform.rotation, maxRecoilSet, Time.deltaTime * recoilSpeed);
			// Only the Recoiler's z angle is copied; the weapon keeps its own x and y angles.
			float z = recoilMod.transform.localEulerAngles.z;
			weapon.transform.localEulerAngles = new Vector3 (weapon.transform.localEulerAngles.x, weapon.transform.localEulerAngles.y, z);
			
			/* Decrease recoil over time */
			recoil -= Time.deltaTime;
		} else {
			// Returns to level at half the speed it tilted, and pins recoil at 0 so it cannot go
			// negative.
			if (recoilMod == null)
				recoilMod = transform.parent.parent.parent.parent.parent.parent.parent.parent.parent.parent.Find ("Recoiler");
			/* Fix the recoil to 0% (straight up) */
			recoil = 0;
			
			/* Put the weapon up to normal position */
			Quaternion minRecoilSet = Quaternion.identity;
			recoilMod.transform.rotation = Quaternion.Slerp (recoilMod.transform.rotation, minRecoilSet, Time.deltaTime * recoilSpeed / 2);
			float z = recoilMod.transform.localEulerAngles.z;
			weapon.transform.localEulerAngles = new Vector3 (weapon.transform.localEulerAngles.x, weapon.transform.localEulerAngles.y, z);

		}
	}
	public virtual void PlayClip(){
		gameObject.GetComponent<ParticleSystem>().Play ();
	}
}
