/*
 * Runs the intro crash scene unless LogoAnimation.skipIntro is set. When the enemy hits the
 * Bridge, its collision animation plays once. When it hits the Tower, the platforms and mop are
 * handed to physics, the fall structures are pushed right for one second, the mop is pushed until
 * DestroyMop, and sounds are scheduled. The static canMove and callCamera flags are set for other
 * scripts to read.
 */
using UnityEngine;

public class enemyCrushed : MonoBehaviour {
	
	tk2dSpriteAnimator spEnemy;
	bool once = false;
	bool collisionPlatform = false;
	public static bool canMove = true;
	public static bool callCamera = false;
	private bool pushMop;
	private tk2dSpriteAnimator mopSprite;


	// Use this for initialization
	void Start () {

		spEnemy = GameObject.Find ("enemySprite").GetComponent<tk2dSpriteAnimator>();
		mopSprite = GameObject.Find("mopSprite").GetComponent<tk2dSpriteAnimator>();
	}
	
	void OnCollisionEnter2D (Collision2D col) {
		if(!LogoAnimation.skipIntro){
			// once and the IsPlaying check keep the animation from restarting on repeated Bridge
			// contacts.
			if (col.collider.tag == "Bridge" &&  !spEnemy.IsPlaying("enemyCollision") && !once) {
				once = true;
				spEnemy.Play("enemyCollision");
			}

			// collisionPlatform makes this whole sequence run on the first Tower contact only.
			if (col.collider.tag == "Tower" && !collisionPlatform) {
				collisionPlatform = true;
				canMove = false;
				GameObject.Find ("inestablePlatform").transform.gameObject.AddComponent<Rigidbody2D>();
				GameObject.Find ("inestablePlatform2").transform.gameObject.AddComponent<Rigidbody2D>();
				GameObject.Find("FallStructures").GetComponent<Rigidbody2D>().gravityScale = 0.5f;
				
				mopSprite.transform.gameObject.AddComponent<Rigidbody2D>();
				mopSprite.GetComponent<Rigidbody2D>().freezeRotation = true;
				mopSprite.GetComponent<Rigidbody2D>().freezeRotation = true;

				pushMop = true;
				mopSprite.Play("mopFalling");
				// Moves the structure every 0.01 seconds until cancelStructureMoving stops it
				// after 1 second.
				InvokeRepeating("moveStructure", 0.01f, 0.01f);
				
				Invoke("PlayTrashDiveSound",1.5f);
				Invoke("PlayTrashOutSound",7.5f);
				
				Invoke ("cancelStructureMoving", 1f);
				callCamera = true;
				
				GameAudio.SFXPlay("MainScene_crash");
				spEnemy.Play("enemyPlatform");
			}
		}
	}

	void moveStructure(){
		GameObject.Find("FallStructures").transform.Translate(Vector2.right * 0.5f * Time.deltaTime);
	}
	
	void cancelStructureMoving(){
		CancelInvoke ("moveStructure");
	}

	void Update(){
		if (!LogoAnimation.skipIntro) {
			if (pushMop) {
				mopSprite.transform.Translate (Vector2.right * 0.01f);
				// Update calls Invoke every frame while pushMop is true, queuing repeated calls
				// until DestroyMop clears the flag and cancels the queued ones.
				Invoke("TriggerObject", 1f);
				Invoke("DestroyMop", 2f);
			}
		}
	}

	/// <summary>
	/// Ends the push: clears pushMop so Update stops queueing calls, removes the mop's physics body
	/// and cancels the queued calls.
	/// </summary>
	void DestroyMop(){
		pushMop = false;
		Destroy(mopSprite.GetComponent<Rigidbody2D>());
		CancelInvoke("TriggerObject");
		CancelInvoke("DestroyMop");
	}

	/// <summary>
	/// Lets the mop pass through colliders for one second, after which RemoveTrigger makes it solid
	/// again.
	/// </summary>
	void TriggerObject(){
		mopSprite.GetComponent<CircleCollider2D>().isTrigger = true;
		Invoke ("RemoveTrigger", 1f);
	}

	void RemoveTrigger(){
		mopSprite.GetComponent<CircleCollider2D>().isTrigger = false;
	}

	void PlayTrashDiveSound(){
		GameAudio.SFXPlay("MainScene_trash1");
	}
	
	void PlayTrashOutSound(){
		GameAudio.SFXPlay("MainScene_trash2");
	}
}
