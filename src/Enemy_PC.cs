/*
 * A patrolling enemy walks between waypoints until it notices the player, judged by both distance
 * and view angle. Once it has noticed, it stands in place turning toward the player and fires
 * bullets on a jittered timer. If the player comes within hideDistance it sinks into the ground on
 * another layer. Once the player is at least stopHidingDistance away it plays the surfacing clip
 * and waits for StoppedHiding. TakeDamage removes health and, on death, spawns coins, an optional
 * heart and a death-noise object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy_PC : MonoBehaviour {

	public float health;
	public List<Transform> waypointList = new List<Transform>();
	public float minDistanceBeforeNextWaypoint = 0.5f;
	public float minDistanceBeforeIgnoringPlayer = 20f;
	/// <summary>
	/// Index into waypointList; Start reads it at once, so the list must be non-empty and the index
	/// in range.
	/// </summary>
	public int currentWaypoint;
	public float minAngleToWaypoint;
	public float walkSpeed;
	public SmoothLookAt_PC smoothLookAtScript;
	public float minAngleBeforeNoticingPlayer;
	public float minDistanceBeforeNoticingPlayer;
	public Player_PC player;
	public Transform exclaimPrefab;
	public bool seesPlayer;
	public float nextShotCountdown;
	public float baseTimeBetweenShots = 1f;
	/// <summary>
	/// Each interval is baseTimeBetweenShots plus a random value in ±giveOrTake; with 1 and 0.125 a
	/// shot comes every 0.875 to 1.125 seconds.
	/// </summary>
	public float giveOrTake = 0.125f;
	public Transform bulletPrefab;
	public Transform bulletSpawnPoint;
	public float bulletForce = 100f;
	public Transform goldPrefab;
	public Transform deathNoisePrefab;
	public bool dropsHeart;
	public Transform heartPrefab;
	/// <summary>
	/// Each of the maxCoins coins rolls separately against this; with 0.667 and 5 coins about 3.3
	/// coins drop on average.
	/// </summary>
	public float likelihoodOfDroppingGold = 0.667f;
	public float attentionJumpForce = 100f;

	// Use this for initialization
	void Start () {
		smoothLookAtScript = GetComponent<SmoothLookAt_PC>();
		smoothLookAtScript.target = waypointList[currentWaypoint];
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;

		// Hiding starts at or below hideDistance and ends at or beyond stopHidingDistance, so the
		// second must be larger or the enemy would flip between the two states; with hideDistance
		// 4 and stopHidingDistance 3, the value becomes 6.
		if(stopHidingDistance < hideDistance){
			Debug.LogWarning("stopHidingDistance to small, adjusting!");
			stopHidingDistance = hideDistance * 1.5f;
		}

		//disable sounds for the level editor
		if(Application.loadedLevel == 0){
			audio.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// While delaying is set, Update does nothing but count startDelay down; when it runs out
		// the rigidbody's rotation is frozen, its motion cleared and gravity switched on.
		if(delaying){
			startDelay -= Time.deltaTime;
			if(startDelay <= 0){
				//restore all this crap
				rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				rigidbody.angularVelocity = Vector3.zero;
				rigidbody.velocity = Vector3.zero;
				rigidbody.useGravity = true;
				delaying = false;
			}else{
				return;
			}
		}
		if(!seesPlayer){
			float distToPlayer = (player.transform.position - transform.position).magnitude;
			if(distToPlayer <= minDistanceBeforeNoticingPlayer){
				// Vector3.Angle is unsigned (0 to 180), so minAngleBeforeNoticingPlayer is half
				// the cone; 45 gives a 90 degree field of view.
				float angle = Vector3.Angle(transform.forward, player.transform.position - transform.position);
				if(angle <= minAngleBeforeNoticingPlayer){
					Transform newExclaimPrefab = Instantiate(exclaimPrefab, transform.position + new Vector3(0,2,0), exclaimPrefab.rotation) as Transform;
					newExclaimPrefab.parent = transform;
					//stop rotation and lock XZ
					smoothLookAtScript.target = player.transform;
					// Freezing X and Z position keeps the noticing enemy in place, so the upward
					// force only makes it hop while it turns to face the player.
					rigidbody.velocity = rigidbody.angularVelocity = Vector3.zero;
					rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
					seesPlayer = true;
					audio.Play();
					rigidbody.AddForce(Vector3.up * attentionJumpForce);
					//set the level up shot countdown
					nextShotCountdown = baseTimeBetweenShots + Random.Range(-giveOrTake, giveOrTake);
					
					// Skips the patrol code for this frame.
					return;
				}
			}
		}else{
			// While the surfacing animation plays the enemy does nothing; its end event clears
			// stoppingHiding through StoppedHiding.
			if(stoppingHiding){return;}
			float distToPlayer = (player.transform.position - transform.position).magnitude;
			if(hiding){
				
				if(distToPlayer >= stopHidingDistance){
					hidingAnimation.Play(stopHidingAnimation.name);
					audio.Stop();
					audio.Play();
					//stop sinking
					rigidbody.useGravity = false;
					//stop rotation and lock XZ
					rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
					//reset colliders with siliing animation
					stoppingHiding = true;
					hiding = false;
				}
				// While hidden the enemy neither shoots nor loses interest in the player.
				return;
			}
			// This branch does not return, so on the frame the enemy starts to hide the ignore
			// check and the shot countdown below still run.
			if(distToPlayer <= hideDistance){
				//put the mesh in the floor, account for the mesh being moved up
				transform.position += hidingAnimation.transform.localPosition;
				hidingAnimation.transform.localPosition = Vector3.zero;
				//play silly animation
				hidingAnimation.Play();
				//play the sinky sound
				audio.Stop();
				audio.PlayOneShot(hidingSound);
				//sink
				rigidbody.useGravity = true;
				//remove colliders
				gameObject.layer = sinkingLayer;
				// Only the root and its first child change layer; StoppedHiding moves the same two
				// objects back to normalLayer.
				transform.GetChild(0).gameObject.layer = sinkingLayer;
				//remove the xz lock
				smoothLookAtScript.sameHeight = true;
				hiding = true;
			}
			// Clearing seesPlayer and retargeting the current waypoint lets patrol resume on the
			// next frame.
			if(distToPlayer >= minDistanceBeforeIgnoringPlayer){
				seesPlayer = false;
				smoothLookAtScript.target = waypointList[currentWaypoint];
			}
			//update shot countdown
			nextShotCountdown -= Time.deltaTime;
			if(nextShotCountdown <= 0){
				Transform newBullet = Instantiate(bulletPrefab, bulletSpawnPoint.position, bulletPrefab.rotation) as Transform;
				newBullet.rigidbody.AddForce(bulletForce * transform.forward);
				nextShotCountdown = baseTimeBetweenShots + Random.Range(-giveOrTake, giveOrTake);
				// The integer overload excludes its upper bound, so this yields 0 or 1 and each
				// firing clip plays half the time.
				if(Random.Range(0,2) == 1){
					audio.PlayOneShot(firingSound);
				}else{
					audio.PlayOneShot(firingSound2);
				}
			}
			return;
		}
		//on waypoint
		float angleToWaypoint = Vector3.Angle(transform.forward, smoothLookAtScript.target.position - transform.position);
		// The enemy only walks once it faces within minAngleToWaypoint of its target.
		if(angleToWaypoint <= minAngleToWaypoint){
			//walk forward
			rigidbody.MovePosition(transform.position + (transform.forward * Time.deltaTime * walkSpeed));
		}
		//waypoint
		float distFromWaypoint = (smoothLookAtScript.target.position - transform.position).magnitude;
		// Reaching a waypoint advances the index and wraps; with 3 waypoints, index 2 becomes 3
		// and then 0.
		if(distFromWaypoint <= minDistanceBeforeNextWaypoint){
			currentWaypoint++;
			if(currentWaypoint >= waypointList.Count){
				currentWaypoint = 0;
			}
			smoothLookAtScript.target = waypointList[currentWaypoint];
		}
	}

	public void StoppedHiding(){
		stoppingHiding = false;
		//restore colliders
		gameObject.layer = normalLayer;
		transform.GetChild(0).gameObject.layer = normalLayer;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so transform.position is still valid for the
	/// drops spawned after it.
	/// </summary>
	public void TakeDamage(float damage){
		health -= damage;
		if(health <= 0){
			//i'm dead, should probably play a nooise
			Destroy(gameObject);
			//drop random gold, up to max coins gold
			for(int i = maxCoins; i > 0; i--){
				float diceRoll = Random.Range(0f,1f);
				if(diceRoll <= likelihoodOfDroppingGold){
					Debug.Log("Dropping gold");
					Instantiate(goldPrefab,transform.position,goldPrefab.rotation);
				}
			}
			//drop heart if the class was told to
			if(dropsHeart){
				Instantiate(heartPrefab,transform.position,heartPrefab.rotation);
			}
			//die noise
			Transform newDeathNoise = Instantiate(deathNoisePrefab, transform.position, transform.rotation) as Transform;
			// The death-noise object's look-at target is set to the main camera.
			newDeathNoise.GetComponent<SmoothLookAt_PC>().target = Camera.main.transform;
		}
	}
	
	//monster hiding vvariables
	public float hideDistance;
	public float stopHidingDistance;
	public AudioClip hidingSound;
	public AudioClip firingSound;
	public AudioClip firingSound2;
	public Animation hidingAnimation;
	public AnimationClip stopHidingAnimation;
	public int normalLayer = 8;
	public int sinkingLayer = 18;
	public int maxCoins = 5;
	//state variables
	public bool hiding;
	public bool stoppingHiding;
	public float startDelay;
	/// <summary>
	/// While set, Update only counts down startDelay.
	/// </summary>
	public bool delaying;
}
