/*
 * Runs a boss enemy that waits off to the player's side, starts a fight once the player comes
 * within range, and then cycles through four turret firing patterns on timers. Unity Invoke calls
 * chain the steps: ShootAtPlayer starts pattern1, and each pattern schedules endpattern, which
 * picks a different next pattern. Player hits, fire fields and burn ticks lower currenthitpoint;
 * dropping below half health enrages the boss and starts a repeating avalanche chain. It also
 * changes the player's PlayerStat values for flight, health drain and mana. Reaching zero health
 * calls defeated, which cancels every pending Invoke and ends the run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy4Behav : MonoBehaviour {
	/// <summary>
	/// Horizontal offset from the player's x at which OnEnable places the boss.
	/// </summary>
	public float	startdist;
	Vector2			targetpos;
	float			playerX;
	public GameObject	targetplayer;
	public GameObject	burnfire;
	Rigidbody2D			rb;
	Vector2				targetvelo;
	public float		maxhitpoint;
	float				currenthitpoint;
	/// <summary>
	/// Read from the player's PlayerStat on each enable, so later changes to attackpower only apply
	/// after the boss is re-enabled.
	/// </summary>
	float				playerattackpow;
	bool				invulnerable,
						dead;
	float				disttoplayer;
	public GameObject	pool;
	bool				attacking;
	GameObject			floor;
	public PlayerSkill	charstat;
	int					burncount;
	public float		expval;
	public bool			frostbitten,
						electrocuted;
	public GameObject	healthbar;
	public GameObject	bonuscoin;
	/// <summary>
	/// turret is indexed up to 6 by pattern3 and pattern4, so it needs at least seven entries;
	/// avalanche needs two.
	/// </summary>
	public GameObject[]	turret,
						avalanche;
	public GameObject	shootingpoint;
	ParticleSystem		snowcloud;
	bool				enraged;
	bool				burned;
	bool				thirdpattern;
	/// <summary>
	/// Number (1 to 4) of the last pattern started; endpattern uses it to avoid repeating that
	/// pattern.
	/// </summary>
	int					lastpattern;
	int					electrocutecount;
	/// <summary>
	/// Multiplies every firerate set by a pattern method: 1 normally, 0.8 once enraged, e.g.
	/// pattern1's 0.24 becomes 0.192.
	/// </summary>
	float				enragebonus;
	/// <summary>
	/// Needs two entries, since drops pick index 0 or 1 at random.
	/// </summary>
	public GameObject[]	healthpot;
	int					hitcount;

	Animator			cherylanim;
	public GameObject	cherylparticle;

	void Awake () {
		rb = GetComponent<Rigidbody2D> ();
		// Keeping maxhitpoint at least 1 prevents division by zero in the health bar fill and the
		// avalanche delay, which both divide by it.
		if (maxhitpoint < 1f) maxhitpoint = 1f;
		floor = GameObject.Find ("Floor");
		charstat = GameObject.FindGameObjectWithTag ("SkillManager").GetComponent<PlayerSkill> ();
		hitcount = 0;
		cherylanim = GetComponent<Animator> ();
	}

	/// <summary>
	/// Resets all fight state so a pooled boss can be reused: it is placed startdist beyond the
	/// player and one unit above the floor, stays invulnerable until ShootAtPlayer, and has its
	/// enrage and status effects cleared.
	/// </summary>
	void OnEnable () {
		playerX = targetplayer.transform.position.x;
		targetpos.x = playerX + startdist;
		targetpos.y = floor.transform.position.y + 1f;
		transform.position = targetpos;
		targetvelo.x = 0;
		rb.velocity = targetvelo;
		currenthitpoint = maxhitpoint;
		playerattackpow = targetplayer.GetComponent<PlayerStat> ().attackpower;
		invulnerable = true;
		dead = false;
		attacking = false;
		burncount = 0;
		frostbitten = false;
		electrocuted = false;
		burned = false;
		burnfire.SetActive (false);
		enraged = false;
		electrocutecount = 0;
		enragebonus = 1f;
		cherylparticle.SetActive (false);
		snowcloud = GameObject.Find ("Snow").GetComponent<ParticleSystem> ();
	}

	void OnDisable () {
		if (pool != null) pool.SetActive (false);
	}

	/// <summary>
	/// The position lerp moves the boss 10% of the remaining distance to targetpos each physics
	/// step. The pattern methods move it by changing only targetpos.y.
	/// </summary>
	void FixedUpdate () {
		rb.velocity = Vector2.Lerp (rb.velocity, targetvelo, Time.deltaTime * 3f);
		disttoplayer = gameObject.transform.position.x - targetplayer.transform.position.x;
		gameObject.transform.position = Vector2.Lerp (gameObject.transform.position, targetpos, 0.1f);
		// The attacking flag makes this block run once per enable. It starts the fight when the
		// boss is 16 units or less ahead of the player on x, after which the first volley follows
		// 2 seconds later.
		if (disttoplayer <= 16 && !attacking){
			attacking = true;
			targetplayer.GetComponent<PlayerStat> ().flightspeedmult = 0f;
			targetplayer.GetComponent<PlayerStat> ().invulnerable = false;
			targetplayer.GetComponent<PlayerStat> ().speedblasted = false;
			targetplayer.GetComponent<PlayerStat> ().bossbattle = true;
			targetplayer.GetComponent<PlayerStat> ().healthdegen = 0f;
			// This tripling is later halved on enrage, so after enrage the player keeps 1.5 times
			// the starting mana regen.
			targetplayer.GetComponent<PlayerStat> ().manaregen *= 3f;
			Invoke ("ShootAtPlayer", 2f);
		}

		// Eases the bar 10% toward the health ratio each step instead of jumping, e.g. from 1.0
		// toward 0.5 it reads 0.95, then 0.905.
		healthbar.GetComponent<Image> ().fillAmount = Mathf.Lerp (healthbar.GetComponent<Image> ().fillAmount, currenthitpoint / maxhitpoint, 0.1f);

		if (thirdpattern){
			// During pattern3, turrets 2 and up spin 1.7 degrees about z every physics step,
			// turning their fixed-angle streams into a rotating spiral.
			for (int i = 2; i < turret.Length; i++) {
				turret [i].transform.Rotate (Vector3.forward * 1.7f);
			}
		}

		// Runs once per enable because enraged is only reset in OnEnable. Firing patterns that
		// start after this point fire with the 0.8 enragebonus, and the avalanche chain starts
		// here.
		if (currenthitpoint < maxhitpoint / 2f && !enraged) {
			enraged = true;
			enragebonus = 0.8f;
			pool.SetActive (true);
			enrageavalanche ();
			targetplayer.GetComponent<PlayerStat> ().healthdegen = targetplayer.GetComponent<PlayerStat> ().defaultdegen / 2.5f;
			targetplayer.GetComponent<PlayerStat> ().manaregen /= 2f;
			ParticleSystem.EmissionModule em;
			em = snowcloud.emission;
			em.rateOverTime = 50f;
			ParticleSystem.VelocityOverLifetimeModule vm;
			vm = snowcloud.velocityOverLifetime;
			vm.x = -15f;
		}
	}

	/// <summary>
	/// Launches one of two avalanche objects leftward and reschedules itself, so the chain keeps
	/// running until CancelInvoke in defeated stops it.
	/// </summary>
	void enrageavalanche(){
		Vector2 avelo = new Vector2 ();
		Vector2 avalanchepos = new Vector2 ();
		Vector2 avalanchepos2 = new Vector2 ();
		avelo.x = -10 * Random.Range (0.9f, 1.4f);
		avelo.y = 0f;
		avalanchepos.x = gameObject.transform.position.x + 5f;
		avalanchepos2.x = gameObject.transform.position.x + 8f;
		avalanchepos.y = -3f;
		avalanchepos2.y = 7f;

		// An avalanche that is still active is neither moved nor relaunched, but the rescheduling
		// below still happens.
		if (!avalanche [0].activeSelf)
			avalanche [0].transform.position = avalanchepos;
		if (!avalanche [1].activeSelf)
			avalanche [1].transform.position = avalanchepos2;

		switch(Random.Range(0, 2)){
		case 0:
			if (!avalanche [0].activeSelf) {
				// Case 0 replaces the base speed of -10 times 0.9 to 1.4 with a faster one of
				// -18.5 times 0.9 to 1.1.
				avelo.x = -18.5f * Random.Range (0.9f, 1.1f);
				avalanche [0].SetActive (true);
				avalanche [0].GetComponent<Rigidbody2D> ().velocity = avelo;
			}
			// The delay shrinks as health drops: at half health it is 4 + 3 × 0.5 = 5.5 seconds,
			// and near zero health it is close to 4 seconds.
			Invoke ("enrageavalanche", 4f + 3f * (currenthitpoint / maxhitpoint));
			break;
		case 1:
			if (!avalanche [1].activeSelf) {
				avalanche [1].SetActive (true);
				avalanche [1].GetComponent<Rigidbody2D> ().velocity = avelo;
			}
			Invoke ("enrageavalanche", 4f + 3f * (currenthitpoint / maxhitpoint));
			break;
		}
	}

	/// <summary>
	/// Starts combat: it gathers all turrets at the boss with firing and aiming cleared and removes
	/// invulnerability. It then jumps, charges at 0.75 s and starts pattern1 at 1 s, so the first
	/// pattern is always pattern1.
	/// </summary>
	void ShootAtPlayer(){		
		if (currenthitpoint > 0) {
			Vector2 shootpos = gameObject.transform.position;
			for (int i = 0; i < turret.Length; i++) {
				turret [i].GetComponent<CherylTurret> ().firing = false;
				turret [i].GetComponent<CherylTurret> ().aiming = false;
				turret [i].GetComponent<CherylTurret> ().angle = 0; 
				turret [i].transform.position = shootpos;
			}
			attacking = true;
			invulnerable = false;

			cherylanim.SetTrigger ("Jump");
			targetvelo.x = 0f;
			targetpos.y = 0f;
			Invoke ("chargeanim", 0.75f);
			Invoke ("pattern1", 1f);
		}
	}

	/// <summary>
	/// Shared by the begin methods and endpattern; the charge particle it turns on is turned off
	/// again at the start of the next begin or pattern method.
	/// </summary>
	void chargeanim(){
		cherylanim.SetTrigger ("Charge");
		cherylparticle.SetActive (true);
	}

	void pattern1begin(){
		cherylparticle.SetActive (false);
		cherylanim.SetTrigger ("Jump");
		targetpos.y = 0f;
		Invoke ("chargeanim", 0.75f);
		Invoke ("pattern1", 1f);
	}

	/// <summary>
	/// Two turrets fire non-aimed streams at plus and minus 24 degrees for 5 seconds.
	/// </summary>
	void pattern1(){
		cherylparticle.SetActive (false);
		cherylanim.SetTrigger ("Shoot");
		turret [0].GetComponent<CherylTurret> ().pattern = 1;
		turret [1].GetComponent<CherylTurret> ().pattern = 1;
		turret [0].GetComponent<CherylTurret> ().firing = true;
		turret [1].GetComponent<CherylTurret> ().firing = true;
		turret [0].GetComponent<CherylTurret> ().aiming = false;
		turret [1].GetComponent<CherylTurret> ().aiming = false;
		turret [0].GetComponent<CherylTurret> ().bulletvelo = 9f;
		turret [1].GetComponent<CherylTurret> ().bulletvelo = 9f;
		turret [0].GetComponent<CherylTurret> ().firerate = 0.24f * enragebonus;
		turret [1].GetComponent<CherylTurret> ().firerate = 0.24f * enragebonus;
		turret [0].GetComponent<CherylTurret> ().angle = 24;
		turret [1].GetComponent<CherylTurret> ().angle = -24;
		lastpattern = 1;
		Invoke ("endpattern", 5f);
	}

	/// <summary>
	/// Four aimed turrets fire at speeds 13 to 16 for 7 seconds. This pattern is invoked directly
	/// without a begin step, so the boss stays at the y of -3 set by endpattern, and endpattern
	/// skips the Jump trigger after it.
	/// </summary>
	void pattern2(){
		cherylparticle.SetActive (false);
		cherylanim.SetTrigger ("Shoot");
		turret [0].GetComponent<CherylTurret> ().firing = true;
		turret [1].GetComponent<CherylTurret> ().firing = true;
		turret [2].GetComponent<CherylTurret> ().firing = true;
		turret [3].GetComponent<CherylTurret> ().firing = true;
		turret [0].GetComponent<CherylTurret> ().aiming = true;
		turret [1].GetComponent<CherylTurret> ().aiming = true;
		turret [2].GetComponent<CherylTurret> ().aiming = true;
		turret [3].GetComponent<CherylTurret> ().aiming = true;
		turret [0].GetComponent<CherylTurret> ().bulletvelo = 13f;
		turret [1].GetComponent<CherylTurret> ().bulletvelo = 14f;
		turret [2].GetComponent<CherylTurret> ().bulletvelo = 15f;
		turret [3].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [0].GetComponent<CherylTurret> ().firerate = 0.4f * enragebonus;
		turret [1].GetComponent<CherylTurret> ().firerate = 0.4f * enragebonus;
		turret [2].GetComponent<CherylTurret> ().firerate = 0.4f * enragebonus;
		turret [3].GetComponent<CherylTurret> ().firerate = 0.4f * enragebonus;
		lastpattern = 2;
		Invoke ("endpattern", 7f);
	}

	void pattern3begin(){
		cherylparticle.SetActive (false);
		cherylanim.SetTrigger ("Jump");
		targetpos.y = 0f;
		Invoke ("chargeanim", 0.75f);
		Invoke ("pattern3", 1f);
	}

	/// <summary>
	/// Turrets 2 to 6 keep the 72-degree spread set in endpattern and fire slow, rapid bullets for
	/// 10 seconds while FixedUpdate spins them.
	/// </summary>
	void pattern3(){
		cherylparticle.SetActive (false);
		thirdpattern = true;
		cherylanim.SetTrigger ("Shoot");
		turret [2].GetComponent<CherylTurret> ().firing = true;
		turret [3].GetComponent<CherylTurret> ().firing = true;
		turret [4].GetComponent<CherylTurret> ().firing = true;
		turret [5].GetComponent<CherylTurret> ().firing = true;
		turret [6].GetComponent<CherylTurret> ().firing = true;
		turret [2].GetComponent<CherylTurret> ().aiming = false;
		turret [3].GetComponent<CherylTurret> ().aiming = false;
		turret [4].GetComponent<CherylTurret> ().aiming = false;
		turret [5].GetComponent<CherylTurret> ().aiming = false;
		turret [6].GetComponent<CherylTurret> ().aiming = false;
		turret [2].GetComponent<CherylTurret> ().bulletvelo = 6f;
		turret [3].GetComponent<CherylTurret> ().bulletvelo = 6f;
		turret [4].GetComponent<CherylTurret> ().bulletvelo = 6f;
		turret [5].GetComponent<CherylTurret> ().bulletvelo = 6f;
		turret [6].GetComponent<CherylTurret> ().bulletvelo = 6f;
		turret [2].GetComponent<CherylTurret> ().firerate = 0.14f * enragebonus;
		turret [3].GetComponent<CherylTurret> ().firerate = 0.14f * enragebonus;
		turret [4].GetComponent<CherylTurret> ().firerate = 0.14f * enragebonus;
		turret [5].GetComponent<CherylTurret> ().firerate = 0.14f * enragebonus;
		turret [6].GetComponent<CherylTurret> ().firerate = 0.14f * enragebonus;
		lastpattern = 3;
		Invoke ("endpattern", 10f);
	}

	void pattern4begin(){
		cherylparticle.SetActive (false);
		cherylanim.SetTrigger ("Jump");
		targetpos.y = 0f;
		Invoke ("chargeanim", 0.75f);
		Invoke ("pattern4", 1f);
	}

	/// <summary>
	/// Stacks every turret in a column 1.5 units ahead of the boss, from y = -3 (i = 0) rising 1.3
	/// per turret to 4.8 (i = 6). Even and odd turrets then fire in alternating bursts.
	/// </summary>
	void pattern4(){
		cherylparticle.SetActive (false);
		cherylanim.SetTrigger ("Shoot");
		turret [0].GetComponent<CherylTurret> ().pattern = 4;
		turret [1].GetComponent<CherylTurret> ().pattern = 4;
		Vector2 pos = new Vector2 ();
		pos.x = gameObject.transform.position.x + 1.5f;
		for (int i = 0; i < turret.Length; i++) {
			pos.y = -3f +(i * 1.3f);
			turret [i].transform.position = pos;
		}
		// Even turrets start on and odd turrets off; the switch methods then run each group on for
		// 1 second and off for 2.
		turret [0].GetComponent<CherylTurret> ().firing = true;
		turret [1].GetComponent<CherylTurret> ().firing = false;
		turret [2].GetComponent<CherylTurret> ().firing = true;
		turret [3].GetComponent<CherylTurret> ().firing = false;
		turret [4].GetComponent<CherylTurret> ().firing = true;
		turret [5].GetComponent<CherylTurret> ().firing = false;
		turret [6].GetComponent<CherylTurret> ().firing = true;
		turret [0].GetComponent<CherylTurret> ().aiming = false;
		turret [1].GetComponent<CherylTurret> ().aiming = false;
		turret [2].GetComponent<CherylTurret> ().aiming = false;
		turret [3].GetComponent<CherylTurret> ().aiming = false;
		turret [4].GetComponent<CherylTurret> ().aiming = false;
		turret [5].GetComponent<CherylTurret> ().aiming = false;
		turret [6].GetComponent<CherylTurret> ().aiming = false;
		turret [0].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [1].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [2].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [3].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [4].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [5].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [6].GetComponent<CherylTurret> ().bulletvelo = 16f;
		turret [0].GetComponent<CherylTurret> ().firerate = 0.1f * enragebonus;
		turret [1].GetComponent<CherylTurret> ().firerate = 0.1f * enragebonus;
		turret [2].GetComponent<CherylTurret> ().firerate = 0.1f * enragebonus;
		turret [3].GetComponent<CherylTurret> ().firerate = 0.1f * enragebonus;
		turret [4].GetComponent<CherylTurret> ().firerate = 0.1f * enragebonus;
		turret [5].GetComponent<CherylTurret> ().firerate = 0.1f * enragebonus;
		turret [6].GetComponent<CherylTurret> ().firerate = 0.1f * enragebonus;
		lastpattern = 4;
		Invoke ("endpattern", 8f);
		// Even turrets go off at 1 s and back on at 3 s; odd turrets come on at 1.5 s and off at
		// 2.5 s. The two groups therefore never fire at the same time until endpattern cancels the
		// cycle at 8 s.
		Invoke ("switchofffire1", 1f);
		Invoke ("switchonfire2", 1.5f);
	}

	/// <summary>
	/// Each switch method schedules its opposite before changing turrets, so the on and off calls
	/// keep each other going indefinitely. Only endpattern's or defeated's CancelInvoke stops them.
	/// </summary>
	void switchonfire1(){
		Invoke ("switchofffire1", 1f);
		for (int i = 0; i < turret.Length; i+=2) {
			turret [i].GetComponent<CherylTurret> ().firing = true;
		}
	}

	void switchofffire1(){
		Invoke ("switchonfire1", 2f);
		for (int i = 0; i < turret.Length; i+=2) {
			turret [i].GetComponent<CherylTurret> ().firing = false;
		}
	}

	void switchonfire2(){
		Invoke ("switchofffire2", 1f);
		for (int i = 1; i < turret.Length; i+=2) {
			turret [i].GetComponent<CherylTurret> ().firing = true;
		}
	}

	void switchofffire2(){
		Invoke ("switchonfire2", 2f);
		for (int i = 1; i < turret.Length; i+=2) {
			turret [i].GetComponent<CherylTurret> ().firing = false;
		}
	}

	/// <summary>
	/// Stops all firing, resets the turrets to the shooting point and drops the boss to y -3. It
	/// then schedules a different pattern 3 seconds later.
	/// </summary>
	void endpattern(){
		if (lastpattern != 2)
			cherylanim.SetTrigger ("Jump");
		Invoke ("chargeanim", 1.2f);
		CancelInvoke ("switchonfire1");
		CancelInvoke ("switchonfire2");
		CancelInvoke ("switchofffire1");
		CancelInvoke ("switchofffire2");
		Vector2 shootpos = shootingpoint.transform.position;
		for (int i = 0; i < turret.Length; i++) {
			turret [i].GetComponent<CherylTurret> ().firing = false;
			turret [i].GetComponent<CherylTurret> ().aiming = false;
			turret [i].GetComponent<CherylTurret> ().angle = 0; 
			turret [i].transform.position = shootpos;
		}
		targetpos.y = -3f;
		thirdpattern = false;
		int next = lastpattern - 1;
		// next maps to pattern next+1, so excluding lastpattern-1 forbids repeating the last
		// pattern; e.g. after pattern 3, next is drawn from 0, 1 and 3. Before any pattern has
		// run, lastpattern is 0, so next starts at -1 and any of the four can be drawn.
		while (next == lastpattern - 1)
			next = Random.Range (0, 4);
		switch(next){
		case 0:
			turret [0].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [1].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			Invoke ("pattern1begin", 3f);
			break;
		case 1:
			turret [0].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [1].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [2].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [3].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			Invoke ("pattern2", 3f);
			break;
		case 2:
			// Spreads turrets 2 to 6 evenly at 72-degree steps so the five streams of pattern3
			// cover a full circle.
			turret [2].GetComponent<CherylTurret> ().angle = 0f;
			turret [3].GetComponent<CherylTurret> ().angle = 72f;
			turret [4].GetComponent<CherylTurret> ().angle = 144f;
			turret [5].GetComponent<CherylTurret> ().angle = 216f;
			turret [6].GetComponent<CherylTurret> ().angle = 288f;
			turret [2].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [3].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 72f);
			turret [4].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 144f);
			turret [5].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 216f);
			turret [6].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 288f);
			Invoke ("pattern3begin", 3f);
			break;
		case 3:
			turret [0].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [1].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [2].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [3].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [4].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [5].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			turret [6].GetComponent<CherylTurret> ().transform.rotation = Quaternion.Euler (0, 0, 0);
			Invoke ("pattern4begin", 3f);
			break;
		}
	}



	void OnBecameInvisible () {
	}

	/// <summary>
	/// Fire-field damage is applied every physics step of overlap, e.g. attack power 10 with
	/// firetree[8] at 0 loses 0.018 × 10 × 0.75 = 0.135 per step. The first contact also starts a
	/// burn.
	/// </summary>
	void OnTriggerStay2D (Collider2D obj){
		if (obj.gameObject.tag == "Firefield" && !invulnerable && !dead) {
			currenthitpoint -= 0.018f * playerattackpow * (0.75f + (charstat.firetree [8] * 0.25f));
			if (!burned) {
				burned = true;
				InvokeRepeating ("burn", 1f, 1f);	
				burnfire.SetActive (true);
			}
			if (currenthitpoint <= 0 && !dead) {
				defeated (false);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D obj){
		// This subtraction is guarded only by invulnerability; dead is checked separately for
		// removing the projectile and for calling defeated.
		if (obj.gameObject.tag == "Offense" && !invulnerable) {
			currenthitpoint -= playerattackpow;
			hitcount++;
			if (!dead && !invulnerable) obj.gameObject.SetActive (false);
			if (enraged) cherylanim.SetTrigger ("Rage");
			if (electrocuted){
				// Bonus grows by a factor of 1.2 per hit while electrocuted, e.g. attack 10,
				// thundertree[3] at 2, count 1 gives 10 × 2 × 0.08 × 1.2 = 1.92.
				currenthitpoint -= playerattackpow * charstat.thundertree [3] * 0.08f * Mathf.Pow (1.2f, electrocutecount);
				electrocutecount++;
			}
			if (charstat.activetree == 1 && charstat.firetree [3] > 0 && !burned) {
				burned = true;
				InvokeRepeating ("burn", 1f, 1f);
				burnfire.SetActive (true);
			}
			if (charstat.activetree == 2 && charstat.icetree [3] > 0) {
				frostbitten = true;
			}
			// Electrocution cannot be refreshed while active; it ends 5 seconds after the first
			// hit through endelectrocuted.
			if (charstat.activetree == 3 && charstat.thundertree [3] > 0 && !electrocuted) {
				electrocuted = true;
				electrocutecount = 1;
				Invoke ("endelectrocuted", 5f);
			}
			if (charstat.activetree == 2 && charstat.icetree [8] > 0) {
				// Random.Range with ints returns 0 to 99, so the chance is icetree[8] × 5 percent.
				// Subtracting 15 once coldcount reaches 50 adds 15 points, e.g. 15% becomes 30%.
				int random = Random.Range (0, 100);
				if (charstat.coldcount >= 50)
					random -= 15;
				if (random < charstat.icetree [8] * 5f) {
					charstat.coldcount++;
					// Removes 8% of the remaining health, so this hurts more while the boss is
					// still healthy.
					currenthitpoint = currenthitpoint * 0.92f;
				}
			}
			if (currenthitpoint <= 0 && !dead) {
				defeated (false);
			}
			// Coin chance is icetree[7] × 5 percent, e.g. 2 gives 10%. The coin spawns one unit
			// above the boss with a random velocity.
			if (charstat.icetree [7] > 0) {
				int random = Random.Range (0, 100);
				if (random < charstat.icetree [7] * 5f) {
					Vector2 posbonus = gameObject.transform.position;
					posbonus.y += 1;
					GameObject coin = Instantiate (bonuscoin, posbonus, Quaternion.identity);
					coin.transform.position = posbonus;
					coin.SetActive (true);
					coin.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-9f, 10f), Random.Range (-12f, 14f));
				}
			}
			// Every eighth counted hit, including burn ticks, drops health pot 0 or 1 at targetpos
			// with a leftward and upward velocity.
			if (hitcount % 8 == 0) {
				int random = Random.Range (0, 2);
				healthpot [random].transform.position = targetpos;
				healthpot [random].SetActive (true);
				healthpot [random].GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-9f, -10f), Random.Range (12f, 14f));
			}
		}
	}

	public void endelectrocuted(){
		electrocuted = false;
		electrocutecount = 0;
	}

	/// <summary>
	/// Runs as a one-second repeating Invoke: three ticks each deal attack power × 0.15 ×
	/// firetree[3], then it cancels itself and clears the burn. While firetree[6] is above 0, it
	/// also sets the player's healthdegen to a negative value that is reset to 0 when the burn
	/// ends.
	/// </summary>
	public void burn(){
		burned = true;
		currenthitpoint -= playerattackpow * (0.15f * charstat.firetree [3]);
		if (charstat.firetree [6] > 0) {
			targetplayer.GetComponent<PlayerStat> ().healthdegen = charstat.firetree [6] * -0.012f;
		}
		burncount++;
		hitcount++;
		if (burncount >= 3) {
			CancelInvoke ("burn");
			burncount = 0;
			burned = false;
			burnfire.SetActive (false);
			targetplayer.GetComponent<PlayerStat> ().healthdegen = 0f;
		}
		if (currenthitpoint <= 0 && !dead) {
			defeated (false);
			burnfire.SetActive (false);
		}
		if (hitcount % 8 == 0) {
			int random = Random.Range (0, 2);
			healthpot[random].transform.position = targetpos;
			healthpot[random].SetActive (true);
			healthpot[random].GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-9f, -10f), Random.Range (12f, 14f));
		}
	}

	/// <summary>
	/// Calls endpattern for its turret reset, then CancelInvoke clears every pending call,
	/// including the next pattern endpattern just scheduled, the switch cycle, burn ticks and the
	/// avalanche chain. That order is what keeps the boss inactive after death. It then credits the
	/// player, ends the run and grants a thunder-tree heal of thundertree[6] × 3 if that tree is
	/// active.
	/// </summary>
	public void defeated(bool blasted){
		dead = true;
		burnfire.SetActive (false);
		cherylanim.SetTrigger ("Dead");
		targetvelo.x = 0;
		endpattern ();
		CancelInvoke ();
		targetpos.y = -3f;
		pool.SetActive (false);
		targetplayer.GetComponent<PlayerStat> ().healthdegen = 0f;
		targetplayer.GetComponent<PlayerStat> ().enemycount++;
		targetplayer.GetComponent<PlayerStat> ().pickedexp += expval;
		targetplayer.GetComponent<PlayerStat> ().endrun (true);
		if (charstat.activetree == 3) {
			targetplayer.GetComponent<PlayerStat> ().currenthealth += charstat.thundertree [6] * 3f;
		}
	}
}
