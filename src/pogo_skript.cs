/*
 * Lets the player's ragdoll character mount, ride, hop on and leave a pogo stick by wiring its
 * hands, torso and feet to hinge joints on the stick's frame. Update drives the proximity prompt,
 * the pose button that either mounts (after a blocked, destroyed or injured check) or dismounts,
 * and the jump input. FixedUpdate applies tilt, the scripted jump velocity and air steering, and
 * runs the injury and death checks that throw the rider off. nasadni_na_bike and vysadni_z_biku
 * mirror each other around two shared flags, obsadeny for this stick and mc.bike for the
 * character, with LeanTween delayed calls ordering the steps.
 */
using UnityEngine;

public class pogo_skript : MonoBehaviour
{
	private GameObject panko;
	private Rigidbody ragdoll_panko;
	private GameObject kostra;
	private move_controller_script mc;
	private Rigidbody front_foot;
	private Rigidbody back_foot;
	private Rigidbody front_hand;
	private Rigidbody back_hand;
	private Rigidbody torso;
	private GameObject front_riaditko_joint;
	private GameObject back_riaditko_joint;
	private GameObject sedatko_joint;
	private GameObject front_pedal_joint;
	private GameObject back_pedal_joint;
	private float move_x;
	private float move_y;
	/// <summary>
	/// Last head health seen; FixedUpdate compares against it so each drop knocks the rider off
	/// once, then stores the new lower value.
	/// </summary>
	private float zivot_head_zaloha = 100;
	private Rigidbody pedale;
	private Rigidbody kostra_rb;

	//pole kostrovych castic
	public GameObject rag;
	public GameObject torso_rag;
	public GameObject head_rag;
	public GameObject front_arm_upper_rag;
	public GameObject front_arm_lower_rag;
	public GameObject front_hand_rag;
	public GameObject back_arm_upper_rag;
	public GameObject back_arm_lower_rag;
	public GameObject back_hand_rag;
	public GameObject front_leg_upper_rag;
	public GameObject front_leg_lower_rag;
	public GameObject front_foot_rag;
	public GameObject back_leg_upper_rag;
	public GameObject back_leg_lower_rag;
	public GameObject back_foot_rag;

	private Rigidbody kolo2;
	private GameObject sipka;
	private bool sipka_ukazana = false;
	/// <summary>
	/// True while the character rides this stick; the mount, dismount, tilt and jump branches all
	/// branch on it.
	/// </summary>
	public bool obsadeny = false;
	private Transform front_pedal_bod;
	private Transform back_pedal_bod;
	/// <summary>
	/// Cleared on dismount and set again 2 s later, so a pose press still pending after a dismount
	/// cannot remount at once.
	/// </summary>
	private bool moznost_nasadnut = true;
	/// <summary>
	/// Latched in FixedUpdate when both feet or both hands are mimo_tela; nothing in this class
	/// sets it back, so it permanently blocks the prompt and mounting.
	/// </summary>
	private bool zmrzaceny_pre_bike;

	[HideInInspector]
	public bool bike_rozbity;
	/// <summary>
	/// Wheel height at takeoff; the jump target height and the velocity curve in FixedUpdate are
	/// measured from it.
	/// </summary>
	private float poloha_odrazenia;
	private bool dosiahol_max_odrazenie;
	private float top_speed_pitch = 4;
	private float current_speed;
	private float pitch;
	private float vol;
	private AudioSource aud;

	private float min_pitch = 0.5f;
	private float max_pitch = 0.9f;
	private float scale_pitch = 2.5f;

	/// <summary>
	/// skok is true from takeoff until the wheel touches ground after more than 0.9 s;
	/// trvanie_skoku counts that time in seconds.
	/// </summary>
	private bool skok;
	private float trvanie_skoku;
	private PlaySound ps;
	private int ragdoll_bike_pocet_dotykov;
	private ragdoll_bike_collider_dotyk ragdoll_bike_collider_dotyk;
	private float uhol_bike;
	private bool levelka_s_vysokymi_skokami;
	private RectTransform pose_btn_vypln;
	private _ovladanie ovladanie;
	/// <summary>
	/// Read once in Start so the zoom-out tween on dismount can return the camera to its starting
	/// size.
	/// </summary>
	private float original_orthographicSize;
	/// <summary>
	/// Stick x recorded while ridden and untouched; after dismount, the push logic compares against
	/// it to tell which side the stick has moved to.
	/// </summary>
	private float posledna_poloha_pri_nedotyku_ragdoll;
	private float trvanie_dotyku_ragdoll;
	/// <summary>
	/// Either 1 or -1; flips the push direction during the 2–4 s part of each 4 s contact cycle.
	/// </summary>
	private float koeficient_striedania_smeru = 1;

	// Use this for initialization
	void Start ()
	{
		// Must be read before nastav_kameru_bike ever tweens the camera size, which is why it
		// comes first.
		original_orthographicSize = Camera.main.orthographicSize;
		ps = transform.Find ("kostra/gramec").GetComponent<PlaySound> ();
		panko = GameObject.Find ("panko");
		ragdoll_panko = panko.transform.Find ("ragdoll_panko").GetComponent<Rigidbody> ();
		mc = panko.transform.Find ("ragdoll_panko").GetComponent<move_controller_script> ();
		kostra = transform.Find ("kostra").gameObject;
		kostra_rb = kostra.GetComponent<Rigidbody> ();
		front_foot = panko.transform.Find ("ragdoll_panko/front_foot_r").GetComponent<Rigidbody> ();
		back_foot = panko.transform.Find ("ragdoll_panko/back_foot_r").GetComponent<Rigidbody> ();
		front_hand = panko.transform.Find ("ragdoll_panko/front_hand").GetComponent<Rigidbody> ();
		back_hand = panko.transform.Find ("ragdoll_panko/back_hand").GetComponent<Rigidbody> ();
		torso = panko.transform.Find ("ragdoll_panko/torso").GetComponent<Rigidbody> ();
		pedale = transform.Find ("pedale").GetComponent<Rigidbody> ();
		kolo2 = transform.Find ("koleso02").GetComponent<Rigidbody> ();
		front_riaditko_joint = kostra.transform.Find ("front_riaditko_joint").gameObject;
		back_riaditko_joint = kostra.transform.Find ("back_riaditko_joint").gameObject;
		sedatko_joint = kostra.transform.Find ("sedatko_joint").gameObject;
		front_pedal_joint = kostra.transform.Find ("front_pedal_joint").gameObject;
		back_pedal_joint = kostra.transform.Find ("back_pedal_joint").gameObject;

		//pootocim polohy rucicok a nohaciek, pretoze nie su na najlepsom mieste a nizsie sa ich poloha nastavi na miesto kde maju byt na bicykli
		Vector3 front_hand_pos = front_hand.transform.position;
		Vector3 back_hand_pos = back_hand.transform.position;
		Vector3 front_foot_pos = front_foot.transform.position;
		Vector3 back_foot_pos = back_foot.transform.position;
		Vector3 torso_pos = torso.transform.position;

		front_hand.transform.position = front_riaditko_joint.transform.position;
		back_hand.transform.position = back_riaditko_joint.transform.position;
		front_foot.transform.position = front_pedal_joint.transform.position;
		back_foot.transform.position = back_pedal_joint.transform.position;
		torso.transform.position = sedatko_joint.transform.position;



		front_hand.transform.position = front_hand_pos;
		back_hand.transform.position = back_hand_pos;
		front_foot.transform.position = front_foot_pos;
		back_foot.transform.position = back_foot_pos;
		torso.transform.position = torso_pos;

		// All five rider joints stay inactive until nasadni_na_bike, so an unridden stick exerts
		// no pull on the character.
		front_riaditko_joint.SetActive (false);
		back_riaditko_joint.SetActive (false);
		sedatko_joint.SetActive (false);
		front_pedal_joint.SetActive (false);
		back_pedal_joint.SetActive (false);

		// Connected bodies are wired once here and again on every mount, because vysadni_z_biku
		// sets them to null.
		front_riaditko_joint.GetComponent<HingeJoint> ().connectedBody = front_hand;
		back_riaditko_joint.GetComponent<HingeJoint> ().connectedBody = back_hand;
		sedatko_joint.GetComponent<HingeJoint> ().connectedBody = torso;
		front_pedal_joint.GetComponent<HingeJoint> ().connectedBody = front_foot;
		back_pedal_joint.GetComponent<HingeJoint> ().connectedBody = back_foot;

		sipka = kostra.transform.Find ("sipka/sipka01").gameObject;
		// A zero-duration tween hides the mount arrow immediately; Update fades it in when the
		// character comes near.
		LeanTween.alpha (sipka, 0f, 0f);

		front_pedal_bod = pedale.transform.Find ("front_pedal/bod");
		back_pedal_bod = pedale.transform.Find ("back_pedal/bod");

		aud = kostra.transform.Find ("gramec/bike").GetComponent<AudioSource> ();
		ragdoll_bike_collider_dotyk = kostra.transform.Find ("ragdoll_bike/ragdoll_bike_collider").GetComponent<ragdoll_bike_collider_dotyk> ();

		// The mere presence of an object named "zaplava" in the scene selects the higher jump
		// height (1.25 instead of 0.75, before scaling).
		if (GameObject.Find ("zaplava") != null)
		{
			print ("levelka_s_vysokymi_skokami = true");
			levelka_s_vysokymi_skokami = true;
		}

		// Only looked up when the Canvas control object exists; the button fill it finds is what
		// the prompt tweens.
		if (GameObject.Find ("Canvas/ovladanie") != null)
		{
			ovladanie = GameObject.Find ("Canvas/ovladanie").GetComponent<_ovladanie> ();
			pose_btn_vypln = ovladanie.transform.Find ("pose_btn/obr").transform.Find ("vypln").GetComponent<RectTransform> ();
		}

		// Runs last because it needs mc and sedatko_joint, which are assigned above.
		over_automaticke_nasadnutie ();
	}

	// Update is called once per frame
	void Update ()
	{
		// Copied every frame so the delayed mount check reads the contact count as of its latest
		// frame.
		ragdoll_bike_pocet_dotykov = ragdoll_bike_collider_dotyk.pocet_dotykov;

		//nastavuj polohu bike v zavislosti od toho ci am vpredu/vzadu nejaku postavicku
		nastav_polohu_bike_pri_dotyku_ragdoll_coll ();

		//aktivuj sipku ak som v blizkosti pogo
		if (ragdoll_bike_pocet_dotykov == 0 && !obsadeny && !mc.mrtvy && !mc.bike && !bike_rozbity && !sipka_ukazana && !zmrzaceny_pre_bike && Vector2.Distance (mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3)
		{
			sipka_ukazana = true;
			_ovladanie.pose_btn_vyfarbeny = true;
			LeanTween.alpha (sipka, 1f, 1f);

			//zvyrazni pose_btn
			LeanTween.cancel (pose_btn_vypln);
			LeanTween.alpha (pose_btn_vypln, 0.6f, 0.1f);
		}
		//vypni sipku ak som opustil oblast pogo
		if (!obsadeny && sipka_ukazana && !mc.bike && Vector2.Distance (mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3)
		{
			LeanTween.alpha (sipka, 0f, 1f);
			sipka_ukazana = false;
		}

		//vypni pose btn ak som opustil oblast pogo
		if (_ovladanie.pose_btn_vyfarbeny && Vector2.Distance (mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3)
		{
			_ovladanie.pose_btn_vyfarbeny = false;
			LeanTween.cancel (pose_btn_vypln);
			LeanTween.alpha (pose_btn_vypln, 0f, 0.2f);
		}

		//ked zmacknem pose button a nie som nasadnuty tak sa nasadim
		if (!obsadeny && !mc.bike && !mc.mrtvy && !_game.well_done_vybehlo && !_game.failed_vybehlo && moznost_nasadnut && ovladanie.pose_down && _ovladanie.pose_btn_vyfarbeny && Vector2.Distance (mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3)
		{
			// Consumed here so the same press does not start the mount again in a later frame.
			ovladanie.pose_down = false;

			//ak niekto je vpredu alebo vzadu pri poste
			//...musim refreshnut kvôli kontroline ci na sedatko_joint sedi bike alebo kopirka
			refresni_ragdoll_bike_collider ();
			LeanTween.delayedCall (0.2f, () =>
			{
				// Checked in order: blocked, destroyed, injured; only if none applies does the
				// mount go ahead.
				if (ragdoll_bike_pocet_dotykov > 0)
				{
					Camera.main.GetComponent<_game> ().ukaz_napovedu ("pogostick is blocked!");
				}
				//ak je pogo rozbite
				else if(bike_rozbity)
				{
					Camera.main.GetComponent<_game> ().ukaz_napovedu ("pogostick destroyed!");
				}
				else if (zmrzaceny_pre_bike)
				{
					_ovladanie.pose_btn_vyfarbeny = false;
					Camera.main.GetComponent<_game> ().ukaz_napovedu ("major injury!");
				}
				else
				{
					//zmenim polohu pand ak som fikol poza chrbtom za jeho telo
					//ale este predtym nastavim panko ako regular a nie flip, pretoze na priode mu jeho normalny scale.x vyhovuje viac
					move_controller_script.facing_right = true;
					mc.refresni_pole_flip ();
					mc.nastav_novy_facing ();
					// Horizontal speed is zeroed but vertical speed is kept, so a falling
					// character still falls while the idle animation plays and the 0.15 s delay
					// runs.
					ragdoll_panko.velocity = new Vector3 (0, ragdoll_panko.velocity.y, 0);
					mc.nutene_move = true;
					mc.anim.Play ("panko01_idle");
					LeanTween.delayedCall (0.15f, () =>
					{
						nasadni_na_bike ();
					});
				}
			});

		}
		//ak je obsadeny a zmacknem tlacidlo pose tak vystupim
		if (obsadeny && !_game.well_done_vybehlo && !_game.failed_vybehlo && ovladanie.pose_down && _ovladanie.pose_btn_vyfarbeny)
		{
			vysadni_z_biku ();
			return;
		}

		//ak je panko mrtvy a este stale na biku
		if (obsadeny && mc.mrtvy)
		{
			vysadni_z_biku ();
		}

		// A jump needs the wheel touching ground (dotyk_kolo count above zero) and no jump in
		// progress, which rules out double jumps.
		if (obsadeny && !_game.well_done_vybehlo && !_game.failed_vybehlo && kolo2.GetComponent<dotyk_kolo> ().pocet_dotykov > 0 && !skok && ovladanie.jump_down)
		{
			ovladanie.jump_down = false;
			ps.zahraj_shot ("pogo");
			ps.zastav ("pogo2");

			// JointDrive is a struct, so it is edited as a copy and written back; the lambda
			// captures that copy and reuses it 0.2 s later.
			JointDrive jd = kolo2.GetComponent<ConfigurableJoint> ().yDrive;
			// The wheel drive spring is negative for 0.2 s, then restored to 2000 at the same
			// moment skok starts and the takeoff height is recorded.
			jd.positionSpring = -2000f;
			kolo2.GetComponent<ConfigurableJoint> ().yDrive = jd;

			LeanTween.delayedCall (0.2f, () =>
			{
				skok = true;
				poloha_odrazenia = kolo2.position.y;
				dosiahol_max_odrazenie = false;
				jd.positionSpring = 2000f;
				kolo2.GetComponent<ConfigurableJoint> ().yDrive = jd;
			});
		}

		// Runs every frame, ridden or not, so a limb that detaches mid-ride drops its joint at
		// once.
		cekuj_aktivnost_jointov ();
	}

	private void refresni_ragdoll_bike_collider ()
	{
		// Disabling the collider ends its current contacts; the count is zeroed by hand and the
		// collider returns after 0.1 s to count again.
		ragdoll_bike_collider_dotyk.GetComponent<Collider> ().enabled = false;
		ragdoll_bike_collider_dotyk.pocet_dotykov = 0;
		LeanTween.delayedCall (0.1f, () =>
		{
			ragdoll_bike_collider_dotyk.GetComponent<Collider> ().enabled = true;
		});
	}

	void FixedUpdate ()
	{
		// Tilt input is read only while riding and while neither end-of-level flag is set.
		if (obsadeny && !_game.well_done_vybehlo && !_game.failed_vybehlo)
		{
			move_x = ovladanie.joystick01_vec ().x;
			move_y = ovladanie.joystick01_vec ().y;

			float speed = 4.5f;
			// The requested spin is 4.5 × 2.5 = 11.25 rad/s, but this cap limits the rigidbody to
			// 4.5 rad/s.
			kostra_rb.maxAngularVelocity = speed;
			if (move_x != 0)
			{
				// Joystick right gives negative z spin on the ground or while rising; while
				// falling in a jump the sign flips, so the same input turns the stick the other
				// way.
				if (!skok || (skok && kostra_rb.velocity.y > 0))
				{
					kostra_rb.angularVelocity = Vector3.forward * speed * 2.5f * Mathf.Sign (move_x) * -1;
				}
				else
				{
					kostra_rb.angularVelocity = Vector3.forward * speed * 2.5f * Mathf.Sign (move_x) * 1;
				}
			}


		}

		//ak su obe nohy alebo obe ruky mimo tela, panko nemoze na pogo
		if (!zmrzaceny_pre_bike)
		{
			if ((mc.back_foot_rag.GetComponent<napatie_skript> ().mimo_tela && mc.front_foot_rag.GetComponent<napatie_skript> ().mimo_tela) || (mc.back_hand_rag.GetComponent<napatie_skript> ().mimo_tela && mc.front_hand_rag.GetComponent<napatie_skript> ().mimo_tela))
			{
				zmrzaceny_pre_bike = true;
				print ("zmrzaceny_pre_bike = true;");

				if (obsadeny)
				{
					vysadni_z_biku ();
					mc.odpadni = true;
				}
			}
		}

		//prepocitanie rotácie na -180 az 180
		float rotacia = kostra.transform.rotation.eulerAngles.z;

		if (rotacia > 180)
		{
			rotacia -= 360;
		}

		if (rotacia < -180)
		{
			rotacia += 360;
		}
		uhol_bike = rotacia;

		//ak torso nema zivot, panko je mrtvy
		if (obsadeny && mc.torso_zivot <= 0)
		{
			mc.mrtvy = true;
		}

		//ked mi dole controller zapíše nižší HP tak cupnem z bicyklu
		if (mc.head_rag.GetComponent<napatie_skript> ().zivot < zivot_head_zaloha)
		{
			if (obsadeny)
			{
				vysadni_z_biku ();
				mc.odpadni = true;
			}

			zivot_head_zaloha = mc.head_rag.GetComponent<napatie_skript> ().zivot;
		}

		//one jump height
		float vyska_skoku = 0.75f;
		if (levelka_s_vysokymi_skokami)
		{
			vyska_skoku = 1.25f;
		}

		// Scaled target rise: 0.75 × 3.5 = 2.625 units, or 1.25 × 3.5 = 4.375 on levels with high
		// jumps.
		vyska_skoku *= 3.5f;
		// InverseLerp with the ends reversed gives 1 at the takeoff height and 0 at the target,
		// clamped. With a 2.625 rise and takeoff at y = 0, y = 1.3125 gives 0.5, so 0.95 after the
		// +0.45 below.
		float nasobok_skoku = Mathf.InverseLerp (poloha_odrazenia + vyska_skoku, poloha_odrazenia, kostra_rb.position.y);
		nasobok_skoku += 0.45f;

		//ak dosiahol nastavenu polohu bodu, ukonči kladnu hodnotu y v kosti, ale ak rychlost y je mensia ako 0 tak prestan
		if ((kolo2.position.y >= poloha_odrazenia + vyska_skoku && !dosiahol_max_odrazenie) || kostra_rb.velocity.y < 0.2f && (nasobok_skoku < 1.4f || trvanie_skoku > 1f))
		{
			dosiahol_max_odrazenie = true;
		}

		//ak skaceme
		if (skok && !dosiahol_max_odrazenie)
		{
			//rychlost skoku
			kostra_rb.velocity = (Vector2.up * 8) * nasobok_skoku;
		}

		//ak som vo vzduchu
		if (skok && obsadeny && kolo2.GetComponent<dotyk_kolo> ().pocet_dotykov == 0)
		{
			//aplikuj silu v smeru pohybu
			if (kolo2.velocity.x * Mathf.Sign (move_x) < 5f)
			{
				kolo2.AddForce (Vector2.right * 1000 * move_x);
			}
		}

		//ak skok trva viac ako 0.9 a kolo sa dotyka zeme tak skonči
		if (skok)
		{
			trvanie_skoku += Time.deltaTime;

			// The 0.9 s minimum keeps ground contact just after takeoff from ending the jump at
			// once; landing then swaps the jump sounds.
			if (kolo2.GetComponent<dotyk_kolo> ().pocet_dotykov > 0 && trvanie_skoku > 0.9f)
			{
				skok = false;
				trvanie_skoku = 0;
				ps.zahraj_shot ("pogo2");
				ps.zastav ("pogo");
			}
		}
	}

	private void nastav_zvuk_bike ()
	{
		float max_volume = 0.5f;
		current_speed = kostra_rb.velocity.magnitude;
		aud.mute = !obsadeny;

		if (_game.well_done_vybehlo || _game.failed_vybehlo)
		{
			aud.mute = true;
		}

		float speed_u_zero_to_one = Mathf.InverseLerp (1, 5, current_speed);

		pitch = Mathf.Lerp (0.2f, 0.3f, speed_u_zero_to_one);
		vol = Mathf.Lerp (-0.1f, max_volume, speed_u_zero_to_one);

		aud.pitch = pitch;
		aud.volume = vol;
	}

	private void nasadni_na_bike ()
	{
		// Guards against a second mount, since the call is reached through delayed callbacks that
		// can overlap.
		if (mc.bike)
		{
			return;
		}

		// Kept lit while riding because the dismount branch in Update requires the highlight
		// together with the pose press.
		_ovladanie.pose_btn_vyfarbeny = true;

		ovladanie.zapni_ovladanie_tilt (false);

		//ak niekto este nesedi na bicykli
		mc.bike = true;
		nastav_kameru_bike (true);
		mc.moznost_zmenit_facing = true;
		//zastav blikanie sipky
		LeanTween.cancel (sipka);
		LeanTween.alpha (sipka, 0f, 0.5f);
		sipka_ukazana = false;

		// The character's own collider and movement are switched off so the ragdoll is driven only
		// by the stick's joints; sorting order -50 draws the stick in front of where -999 puts it
		// after dismount.
		ragdoll_panko.transform.Find ("cupacik").gameObject.SetActive (false);
		mc.cap.center = Vector3.zero;
		mc.cap.enabled = false;
		ragdoll_panko.drag = 0f;
		GetComponent<UnityEngine.Rendering.SortingGroup> ().sortingOrder = -50;

		// Set before the pose copy and joint wiring, so FixedUpdate's riding logic applies from
		// the next physics step.
		obsadeny = true;

		// Copies the character's current pose into this object's ragdoll parts, skipping limbs
		// that are mimo_tela.
		nastav_ragdoll ();

		//fixnem polohu pedalov na spravne miesto ...aby sme nemali rucicky pri pedaloch, pretoze su od seba ocazy premiestnené.
		front_pedal_joint.transform.position = front_pedal_bod.transform.position;
		back_pedal_joint.transform.position = back_pedal_bod.transform.position;

		LeanTween.cancel (ragdoll_panko.gameObject);
		// Leaves z rotation free so the body can tilt with the stick while staying in the 2D
		// plane.
		ragdoll_panko.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		mc.hj_target_enabled (false, 0, false);
		mc.enabled = false;

		front_riaditko_joint.GetComponent<HingeJoint> ().connectedBody = front_hand;
		back_riaditko_joint.GetComponent<HingeJoint> ().connectedBody = back_hand;
		sedatko_joint.GetComponent<HingeJoint> ().connectedBody = torso;
		front_pedal_joint.GetComponent<HingeJoint> ().connectedBody = front_foot;
		back_pedal_joint.GetComponent<HingeJoint> ().connectedBody = back_foot;

		// Each hand or foot joint is activated only if that limb is still attached; the seat joint
		// always is.
		if (!mc.front_hand_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			front_riaditko_joint.SetActive (true);
		}
		if (!mc.back_hand_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			back_riaditko_joint.SetActive (true);
		}
		sedatko_joint.SetActive (true);
		if (!mc.front_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			front_pedal_joint.SetActive (true);
		}
		if (!mc.back_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			back_pedal_joint.SetActive (true);
		}

		// After 0.2 s the limb and head hinges are stiffened (spring 500, damper 30) so the pose
		// holds on the stick; the cancel clears any tween still on the character.
		LeanTween.delayedCall (0.2f, () =>
		{
			zapni_spring_koncatiny (mc.front_arm_lower_rag);
			zapni_spring_koncatiny (mc.back_arm_lower_rag);
			zapni_spring_koncatiny (mc.front_hand_rag);
			zapni_spring_koncatiny (mc.back_hand_rag);
			zapni_spring_koncatiny (mc.front_foot_rag);
			zapni_spring_koncatiny (mc.back_foot_rag);
			zapni_spring_koncatiny (mc.head_rag);
			zapni_spring_koncatiny (mc.back_leg_lower_rag);
			zapni_spring_koncatiny (mc.front_leg_lower_rag);
			LeanTween.cancel (ragdoll_panko.gameObject);
		});

	}

	public void vysadni_z_biku ()
	{
		// Clears held tilt input so it cannot carry over after dismount.
		_ovladanie.tilt_left_down = false;
		_ovladanie.tilt_right_down = false;

		ovladanie.zapni_ovladanie_tilt (false);

		mc.nutene_move = false;
		nastav_kameru_bike (false);

		obsadeny = false;
		//prepocitanie rotácie na -180 az 180
		float rotacia = kostra.transform.rotation.eulerAngles.z;

		if (rotacia > 180)
		{
			rotacia -= 360;
		}

		if (rotacia < -180)
		{
			rotacia += 360;
		}

		LeanTween.cancel (ragdoll_panko.gameObject);
		moznost_nasadnut = false;
		GetComponent<UnityEngine.Rendering.SortingGroup> ().sortingOrder = -999;
		mc.anim.speed = 1f;
		mc.cap.enabled = true;

		ragdoll_panko.drag = 2f;

		// mc.bike stays true for 0.5 s, which keeps the prompt and mount branches in Update off
		// during that time.
		LeanTween.delayedCall (0.5f, () =>
		{
			mc.bike = false;
		});

		front_riaditko_joint.SetActive (false);
		back_riaditko_joint.SetActive (false);
		sedatko_joint.SetActive (false);
		front_pedal_joint.SetActive (false);
		back_pedal_joint.SetActive (false);

		// Nulling the bodies, with the joints inactive, releases the character from the stick
		// completely.
		front_riaditko_joint.GetComponent<HingeJoint> ().connectedBody = null;
		back_riaditko_joint.GetComponent<HingeJoint> ().connectedBody = null;
		sedatko_joint.GetComponent<HingeJoint> ().connectedBody = null;
		front_pedal_joint.GetComponent<HingeJoint> ().connectedBody = null;
		back_pedal_joint.GetComponent<HingeJoint> ().connectedBody = null;

		// Puts the joint objects back at their stored local positions so the next mount starts
		// from the same layout.
		nastav_povodnu_polohu_jointov ();

		// With both feet attached the character lands upright and regains walking; otherwise it is
		// set to fall with cupenie = 1 and odpadni.
		if (!mc.front_foot_rag.GetComponent<napatie_skript> ().mimo_tela && !mc.back_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			mc.moznost_zmenit_facing = false;
			// The capsule offset set here replaces the zero center used while riding.
			mc.cap.center = new Vector3 (0, -1.88f, 0);
			move_controller_script.facing_right = true;

			//ak je naklon pod 90 stupnov, vyrovnaj capsule na 0
			if (Mathf.Abs (rotacia) < 90)
			{
				mc.cap.transform.rotation = Quaternion.Euler (0, 0, 0);
			}

			ragdoll_panko.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
			move_controller_script.vstavanie = false;
			move_controller_script.spadnuty = false;
			move_controller_script.padanie = false;
			mc.aktivuj_nohy (true);
			mc.aktivuj_chodidla (true);
			move_controller_script.cupenie = 0;
			ragdoll_panko.velocity = Vector3.zero;
			LeanTween.delayedCall (0.5f, () =>
			{
				mc.moznost_zmenit_facing = true;
			});
		}
		else
		{
			move_controller_script.cupenie = 1;
			mc.odpadni = true;
		}

		mc.hj_target_enabled (true, 0f, false);
		mc.enabled = true;
		// Tied to panko, so the 2 s delay before remounting is allowed runs on that object.
		LeanTween.delayedCall (panko, 2f, () =>
		{
			moznost_nasadnut = true;
		});

		// Turns the limb springs back on, but keeps whatever spring values they had.
		if (mc.back_arm_lower_rag.GetComponent<HingeJoint> () != null)
		{
			mc.back_arm_lower_rag.GetComponent<HingeJoint> ().useSpring = true;
		}
		if (mc.front_hand_rag.GetComponent<HingeJoint> () != null)
		{
			mc.front_hand_rag.GetComponent<HingeJoint> ().useSpring = true;
		}
		if (mc.back_hand_rag.GetComponent<HingeJoint> () != null)
		{
			mc.back_hand_rag.GetComponent<HingeJoint> ().useSpring = true;
		}
		if (mc.front_foot_rag.GetComponent<HingeJoint> () != null)
		{
			mc.front_foot_rag.GetComponent<HingeJoint> ().useSpring = true;
		}
		if (mc.back_foot_rag.GetComponent<HingeJoint> () != null)
		{
			mc.back_foot_rag.GetComponent<HingeJoint> ().useSpring = true;
		}
		if (mc.back_arm_lower_rag.GetComponent<HingeJoint> () != null)
		{
			mc.back_arm_lower_rag.GetComponent<HingeJoint> ().useSpring = true;
		}
		if (mc.head_rag.GetComponent<HingeJoint> () != null)
		{
			mc.head_rag.GetComponent<HingeJoint> ().useSpring = true;
		}
	}

	/// <summary>
	/// Used after mounting to stiffen a hinge; objects without a HingeJoint are skipped.
	/// </summary>
	private void zapni_spring_koncatiny (GameObject go)
	{
		HingeJoint hj = go.GetComponent<HingeJoint> ();

		if (hj == null)
		{
			return;
		}

		JointSpring spr = hj.spring;
		spr.spring = 500;
		spr.damper = 30;
		hj.spring = spr;
		hj.useSpring = true;
	}

	private void vypni_spring_koncatiny (GameObject go)
	{
		HingeJoint hj = go.GetComponent<HingeJoint> ();

		if (hj == null)
		{
			return;
		}

		hj.useSpring = false;
	}

	/// <summary>
	/// Copies transforms from the character's parts (mc) onto this object's public ragdoll parts,
	/// one by one; the body and torso always, every other part only if still attached.
	/// </summary>
	private void nastav_ragdoll ()
	{
		//--------------------RAGDOLL-------------------
		////nastav telo ragdollu
		_moje.kopiruj_transform (mc.gameObject, rag);

		//nastav casti tela ragdollu
		_moje.kopiruj_transform (mc.torso_rag, torso_rag);
		if (!mc.head_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.head_rag, head_rag);
		}
		if (!mc.front_arm_upper_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.front_arm_upper_rag, front_arm_upper_rag);
		}
		if (!mc.front_arm_lower_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.front_arm_lower_rag, front_arm_lower_rag);
		}
		if (!mc.front_hand_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.front_hand_rag, front_hand_rag);
		}
		if (!mc.back_arm_upper_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.back_arm_upper_rag, back_arm_upper_rag);
		}
		if (!mc.back_arm_lower_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.back_arm_lower_rag, back_arm_lower_rag);
		}
		if (!mc.back_hand_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.back_hand_rag, back_hand_rag);
		}
		if (!mc.front_leg_upper_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.front_leg_upper_rag, front_leg_upper_rag);
		}
		if (!mc.front_leg_lower_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.front_leg_lower_rag, front_leg_lower_rag);
		}
		if (!mc.front_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.front_foot_rag, front_foot_rag);
		}
		if (!mc.back_leg_upper_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.back_leg_upper_rag, back_leg_upper_rag);
		}
		if (!mc.back_leg_lower_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.back_leg_lower_rag, back_leg_lower_rag);
		}
		if (!mc.back_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			_moje.kopiruj_transform (mc.back_foot_rag, back_foot_rag);
		}
	}

	private void nastav_povodnu_polohu_jointov ()
	{
		//dočasne zapnem automaticke nastavenie connected anchor v configurable jointe, pretoze ho potrebujem znova nastavit na poziciu, ktoru som ulozil
		front_riaditko_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = true;
		back_riaditko_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = true;
		sedatko_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = true;
		front_pedal_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = true;
		back_pedal_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = true;

		// povodna_poloha comes from napatie_pogo on each joint; these are local positions,
		// relative to kostra.
		front_riaditko_joint.transform.localPosition = front_riaditko_joint.GetComponent<napatie_pogo> ().povodna_poloha;
		back_riaditko_joint.transform.localPosition = back_riaditko_joint.GetComponent<napatie_pogo> ().povodna_poloha;
		sedatko_joint.transform.localPosition = sedatko_joint.GetComponent<napatie_pogo> ().povodna_poloha;
		front_pedal_joint.transform.localPosition = front_pedal_joint.GetComponent<napatie_pogo> ().povodna_poloha;
		back_pedal_joint.transform.localPosition = back_pedal_joint.GetComponent<napatie_pogo> ().povodna_poloha;

		//znova vypnem automaticke nastavenie connected anchor v configurable jointe
		front_riaditko_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = false;
		back_riaditko_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = false;
		sedatko_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = false;
		front_pedal_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = false;
		back_pedal_joint.GetComponent<ConfigurableJoint> ().autoConfigureConnectedAnchor = false;
	}

	/// <summary>
	/// One detached segment of an arm or leg disables that side's joint; only nasadni_na_bike
	/// switches joints back on.
	/// </summary>
	private void cekuj_aktivnost_jointov ()
	{
		if (mc.front_arm_upper_rag.GetComponent<napatie_skript> ().mimo_tela || mc.front_arm_lower_rag.GetComponent<napatie_skript> ().mimo_tela || mc.front_hand_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			front_riaditko_joint.SetActive (false);
		}
		if (mc.back_arm_upper_rag.GetComponent<napatie_skript> ().mimo_tela || mc.back_arm_lower_rag.GetComponent<napatie_skript> ().mimo_tela || mc.back_hand_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			back_riaditko_joint.SetActive (false);
		}
		if (mc.front_leg_upper_rag.GetComponent<napatie_skript> ().mimo_tela || mc.front_leg_lower_rag.GetComponent<napatie_skript> ().mimo_tela || mc.front_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			front_pedal_joint.SetActive (false);
		}
		if (mc.back_leg_upper_rag.GetComponent<napatie_skript> ().mimo_tela || mc.back_leg_lower_rag.GetComponent<napatie_skript> ().mimo_tela || mc.back_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			back_pedal_joint.SetActive (false);
		}
	}

	/// <summary>
	/// Leaves the stick when either leg's lower part has bent past the upper part (positive
	/// DeltaAngle), unless the stick is unridden or a foot is already detached.
	/// </summary>
	private void cekuj_zalomenie_nohy ()
	{
		if (!obsadeny)
		{
			return;
		}
		if (mc.back_foot_rag.GetComponent<napatie_skript> ().mimo_tela || mc.front_foot_rag.GetComponent<napatie_skript> ().mimo_tela)
		{
			return;
		}

		float back_leg_upper_rotation = mc.back_leg_upper_rag.transform.eulerAngles.z;
		float back_leg_lower_rotation = mc.back_leg_lower_rag.transform.eulerAngles.z;
		float front_leg_upper_rotation = mc.front_leg_upper_rag.transform.eulerAngles.z;
		float front_leg_lower_rotation = mc.front_leg_lower_rag.transform.eulerAngles.z;
		if (Mathf.DeltaAngle (back_leg_upper_rotation, back_leg_lower_rotation) > 0 || Mathf.DeltaAngle (front_leg_upper_rotation, front_leg_lower_rotation) > 0)
		{
			vysadni_z_biku ();
			mc.odpadni = true;
			print ("vysadol som z biku lebo som si zalomil nohu");
		}
	}

	/// <summary>
	/// Tweens the camera offset (0 to -0.6 y) and size (original to 7) over 1.5 s when mounting,
	/// and back when leaving; the return tweens start from -0.6 and 7, not from current values.
	/// </summary>
	private void nastav_kameru_bike (bool nove_nastavenie)
	{
		float duration = 1.5f;
		float target_orthographicSize = 7f;
		float target_y_offset = -0.6f;

		if (nove_nastavenie)
		{
			LeanTween.value (0, target_y_offset, duration).setOnUpdate ((float val) =>
			{
				Camera.main.GetComponent<Awesome2DCamera> ().bike_vec = new Vector2 (0f, val);

			});

			LeanTween.value (original_orthographicSize, target_orthographicSize, duration).setOnUpdate ((float val) =>
			{
				Camera.main.GetComponent<Awesome2DCamera>().velkost= val;

			});

		}
		if (!nove_nastavenie)
		{
			LeanTween.value (target_y_offset, 0, duration).setOnUpdate ((float val) =>
			{
				Camera.main.GetComponent<Awesome2DCamera> ().bike_vec = new Vector2 (0f, val);

			});

			LeanTween.value (target_orthographicSize, original_orthographicSize, duration).setOnUpdate ((float val) =>
			{
				Camera.main.GetComponent<Awesome2DCamera>().velkost= val;

			});

		}
	}

	/// <summary>
	/// While the unridden stick touches something on the ragdoll_bike collider, it is pushed
	/// sideways to clear itself; nothing is pushed after the level ends.
	/// </summary>
	private void nastav_polohu_bike_pri_dotyku_ragdoll_coll ()
	{
		if (_game.failed_vybehlo || _game.well_done_vybehlo)
		{
			return;
		}

		if (ragdoll_bike_pocet_dotykov == 0 && obsadeny)
		{
			posledna_poloha_pri_nedotyku_ragdoll = kostra.transform.position.x;
		}

		// Only acts when not ridden, something is touching and uhol_bike is under 40 in size.
		if (ragdoll_bike_pocet_dotykov > 0 && !obsadeny && Mathf.Abs (uhol_bike) < 40)
		{
			trvanie_dotyku_ragdoll += Time.deltaTime;

			// Cycle of 4 s: push for the first 2 s, reverse for the next 2, then restart. The
			// timer is not reset when contact ends, so a new contact resumes mid-cycle.
			if (trvanie_dotyku_ragdoll > 2f && trvanie_dotyku_ragdoll < 4f)
			{
				koeficient_striedania_smeru = -1f;
			}
			else
			{
				koeficient_striedania_smeru = 1f;
			}

			if (trvanie_dotyku_ragdoll > 4f)
			{
				trvanie_dotyku_ragdoll = 0f;
			}

			//nastavujem novu pohybovu silu podla toho na ktorej strane je objekt a v ktorom smere sa snazim image presunut
			float direction = 1;

			// Example: recorded x 10 and current x 11 gives -1, pushing back toward 10 in the
			// first half of the cycle and away from it in the second.
			if (posledna_poloha_pri_nedotyku_ragdoll < kostra.transform.position.x)
			{
				direction = -1;
			}

			direction *= koeficient_striedania_smeru;

			// Force of 2500 along x, applied only while the stick moves slower than 5.
			if (kostra_rb.velocity.magnitude < 5)
			{
				kostra_rb.AddForce (new Vector3 (direction * 2500, 0, 0));
			}
				
		}
	}

	/// <summary>
	/// At spawn a character within 3 units of the seat is mounted after 0.15 s, without the
	/// blocked, destroyed or injured checks that the pose button path uses.
	/// </summary>
	private void over_automaticke_nasadnutie ()
	{
		//ak pri spawnutí je pande pri biku tak sa ten chudak nasadi automaticky
		if (Vector2.Distance (mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3)
		{
			print ("automaticky nasadam hned na zaciatku, pretoze bike je blizko");
			ragdoll_panko.velocity = new Vector3 (0, ragdoll_panko.velocity.y, 0);
			mc.nutene_move = true;
			mc.anim.Play ("panko01_idle");
			LeanTween.delayedCall (0.15f, () =>
			{
				nasadni_na_bike ();
				// Called after nasadni_na_bike, so it runs once the character is already set up as
				// riding.
				mc.nastav_typ ();
			});
		}
	}
}
