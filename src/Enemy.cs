/*
 * Drives an enemy that walks a looping waypoint route and, once the player is within 7 units,
 * switches to the "pursuing" state, turns toward the player and steps closer. Within 1.5 units it
 * plays the attack animation and schedules a blood overlay after 1 second and a fail step after
 * 1.5 seconds. The fail step shows a rewarded video dialogue when TJSDKBridge reports an ad, and
 * otherwise fails the level. Revive clears the fail flag and the pending calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{

	public Transform player;
	public Transform head;
	public string state = "petrol";
	private Animator anim;
	public float rotspeed = 0.2f;
	public float speed = 1.5f;
	public AudioClip hitSound;
	public AudioClip Enemysound;
	public AudioSource soundenemy;
	float accuracywp = 5f;
	public GameObject bloodimg;
	public GameObject[] waypoint;
	/// <summary>
	/// Index into waypoint; it wraps back to 0 after the last point.
	/// </summary>
	int currentwp;
	public bool var;
	/// <summary>
	/// Set by Fail so the dialogue or level fail fires only once; only Revive clears it.
	/// </summary>
	bool isFail;
	void Start()
	{

		anim = GetComponent<Animator>();

	}
	void Update()
	{
		// Skips all movement and chasing while the game is paused.
		if (Time.timeScale == 0)
		{
			return;
		}
		Vector3 directions = player.position - transform.position;
		// Ignores height so the angle is measured on the horizontal plane.
		directions.y = 0;
		float angle = Vector3.Angle(directions, head.up);

		if (this.waypoint.Length > 0 && state != "pursuing")
		{
			this.anim.SetBool("isIdle", false);
			this.anim.SetBool("isWalking", true);

			// A waypoint counts as reached within accuracywp (5) units, so with 3 waypoints the
			// index runs 0, 1, 2, 0.
			if (Vector3.Distance(this.waypoint[currentwp].transform.position, transform.position) < accuracywp)
			{
				currentwp++;

				if (currentwp >= waypoint.Length)
				{
					currentwp = 0;
				}
			}
			directions = this.waypoint[currentwp].transform.position - transform.position;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(directions), rotspeed * Time.deltaTime);

			this.transform.Translate(0f, 0f, Time.deltaTime * speed);
		}
		if (Vector3.Distance(player.position, transform.position) < 7)
		{
			if (angle < 360 || state == "pursuing")
			{

				Debug.Log("player.position:" + player.position);
				Debug.Log("transform.position:" + transform.position);
				if (state != "pursuing")
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(Enemysound);
				}
				state = "pursuing";
				Vector3 direction =(player.position - transform.position);
				direction.y = 0;
				// A Slerp factor of 1 turns the enemy to face the player at once.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 1f);

				if (direction.magnitude > 1.5f)
				{
					// Moves a fixed 0.03 units each frame, not scaled by deltaTime.
					transform.Translate(0, 0, 0.03f);
					anim.SetBool("isWalking", true);
					anim.SetBool("isAttacking", false);
				}
				else
				{
					anim.SetBool("isAttacking", true);
					anim.SetBool("isWalking", false);
					// Both calls are scheduled again on every attacking frame; the isFail and
					// activeSelf checks keep their effects from repeating.
					Invoke("bloodimgs", 1f);
					Invoke("Fail", 1.5f);
				}
			}
			else
			{
				anim.SetBool("isWalking", true);
				anim.SetBool("isAttacking", false);
				state = "petrol";
			}
		}
		else
		{
			anim.SetBool("isWalking", true);
			anim.SetBool("isAttacking", false);
			state = "petrol";
		}
	}

    public void Revive()
    {
        isFail = false;
        // Cancels the scheduled calls so a pending fail does not fire right after reviving.
        CancelInvoke("Fail");
        CancelInvoke("bloodimgs");
        bloodimg.SetActive(false);
    }
	void Fail()
	{
        if (TJSDKBridge.HasChannelAD() || TJSDKBridge.HasSelfAD())
        {
            if (!isFail)
            {
                isFail = true;
                GameManager.instance.RewardedVideoDialogueShow();
            }
        }
        else if (!isFail)
        {
            isFail = true;
            GameManager.instance.LevelFail();
        }

	}
	void bloodimgs()
	{

		// The hit sound plays only when the overlay first appears.
		if (!bloodimg.activeSelf)
		{
			soundenemy.PlayOneShot(hitSound);
		}

		bloodimg.SetActive(true);
	}
}
