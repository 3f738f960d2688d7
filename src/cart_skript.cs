/*
 * Runs a rideable cart for the ragdoll found under "panko": it shows a prompt when the ragdoll
 * torso comes within 3 units of sedatko_joint, mounts it when the pose button is pressed, and
 * dismounts it on a button press, death, head contact, head damage or lost limbs. Mounting copies
 * the ragdoll pose onto the cart's own rag objects, turns on five hinge joints that hold hands,
 * feet and torso, and disables mc. Dismounting reverses this and puts the joints back at their
 * stored local positions. While ridden, FixedUpdate turns joystick input into wheel torque,
 * friction-combine switches and chassis spin, and sets the engine sound from speed. The flag
 * obsadeny, mc.bike, and the static _ovladanie and _game flags carry the shared state between
 * Update, FixedUpdate and the delayed LeanTween callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class cart_skript : MonoBehaviour
{
	GameObject panko;
	Rigidbody ragdoll_panko;
	GameObject kostra;
	move_controller_script mc;
	/// <summary>
	/// Ragdoll bodies that the five cart hinge joints connect to while the cart is ridden.
	/// </summary>
	Rigidbody front_foot, back_foot, front_hand, back_hand, torso;
	/// <summary>
	/// Joint objects under kostra; they are inactive whenever nobody rides the cart.
	/// </summary>
	GameObject front_riaditko_joint, back_riaditko_joint, sedatko_joint, front_pedal_joint, back_pedal_joint;
	float move_x, move_y;
	Rigidbody pedale;
	Rigidbody kostra_rb;
	/// <summary>
	/// Targets that nastav_ragdoll copies the ragdoll limb transforms onto when mounting.
	/// </summary>
	public GameObject rag, torso_rag, head_rag, 
	front_arm_upper_rag, front_arm_lower_rag, front_hand_rag,
	back_arm_upper_rag, back_arm_lower_rag, back_hand_rag,
	front_leg_upper_rag, front_leg_lower_rag, front_foot_rag,
	back_leg_upper_rag, back_leg_lower_rag, back_foot_rag;
	Rigidbody kolo1, kolo2;
	GameObject sipka;
	/// <summary>
	/// Makes the prompt fade-in fire once per approach instead of restarting every frame.
	/// </summary>
	bool sipka_ukazana = false;

	/// <summary>
	/// True while ridden; most branches in Update and FixedUpdate depend on it.
	/// </summary>
	public bool obsadeny = false;

	/// <summary>
	/// Last head zivot seen; any drop below it makes FixedUpdate dismount the rider.
	/// </summary>
	float zivot_head_zaloha = 100f;

	Transform front_pedal_bod, back_pedal_bod;

	/// <summary>
	/// Cleared on dismount and set again 2 s later, which blocks an immediate remount.
	/// </summary>
	bool moznost_nasadnut = true;

	/// <summary>
	/// Latched true once both feet or both hands report mimo_tela; nothing in this class sets it
	/// back to false.
	/// </summary>
	bool zmrzaceny_pre_bike = false;

	[HideInInspector]
	public bool bike_rozbity = false;

	float top_speed_pitch = 4f;


    // Vstavane zvuky
	float current_speed, pitch, vol;
	AudioSource aud;


	/// <summary>
	/// Copied each Update from ragdoll_bike_collider_dotyk; zero means nothing overlaps that
	/// collider.
	/// </summary>
	int ragdoll_bike_pocet_dotykov;
	ragdoll_bike_collider_dotyk ragdoll_bike_collider_dotyk;

	float min_pitch = 0.5f, max_pitch = 0.9f;
	float scale_pitch = 2.5f;

	float uhol_bike;

	/// <summary>
	/// Wheel spin limit while ridden; a limit of 0 is used everywhere else to keep the wheels from
	/// spinning.
	/// </summary>
	float max_angular_koleso = 40f;


	/// <summary>
	/// Records which friction combine is set, so the shared materials are written only when the
	/// mode changes.
	/// </summary>
	bool trenie_male = false;

	/// <summary>
	/// Either 1 or -1; it flips the direction of the push in
	/// nastav_polohu_bike_pri_dotyku_ragdoll_coll.
	/// </summary>
	float koeficient_striedania_smeru = 1f;

	RectTransform pose_btn_vypln;
	_ovladanie ovladanie;

	/// <summary>
	/// Cart x position taken while ridden with no overlap; the unridden push moves away from it.
	/// </summary>
	float posledna_poloha_pri_nedotyku_ragdoll;
	/// <summary>
	/// Seconds of overlap while unridden; it cycles from 0 to 4 and is used to reverse the push.
	/// </summary>
	float trvanie_dotyku_ragdoll;


	void Start()
	{
		// Every lookup here expects the named child to exist; a missing name makes the chained
		// call throw.
		panko = GameObject.Find("panko");
		ragdoll_panko = panko.transform.Find("ragdoll_panko").GetComponent<Rigidbody>();
		kostra = transform.Find("kostra").gameObject;
		kostra_rb = kostra.GetComponent<Rigidbody>();

		mc = panko.transform.Find("ragdoll_panko").GetComponent<move_controller_script>();
		front_foot = panko.transform.Find("ragdoll_panko/front_foot_r").GetComponent<Rigidbody>();
		back_foot = panko.transform.Find("ragdoll_panko/back_foot_r").GetComponent<Rigidbody>();
		front_hand = panko.transform.Find("ragdoll_panko/front_hand").GetComponent<Rigidbody>();
		back_hand = panko.transform.Find("ragdoll_panko/back_hand").GetComponent<Rigidbody>();
		torso = panko.transform.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();
		pedale = transform.Find("pedale").GetComponent<Rigidbody>();
		kolo2 = transform.Find("koleso02").GetComponent<Rigidbody>();
		kolo1 = transform.Find("koleso01").GetComponent<Rigidbody>();
		// Both wheels start locked and only get max_angular_koleso once someone mounts.
		kolo1.maxAngularVelocity = 0f;
		kolo2.maxAngularVelocity = 0f;

		front_riaditko_joint = kostra.transform.Find("front_riaditko_joint").gameObject;
		back_riaditko_joint = kostra.transform.Find("back_riaditko_joint").gameObject;
		sedatko_joint = kostra.transform.Find("sedatko_joint").gameObject;
		front_pedal_joint = kostra.transform.Find("front_pedal_joint").gameObject;
		back_pedal_joint = kostra.transform.Find("back_pedal_joint").gameObject;

		// The limb positions are saved, moved to the joint points, then written back, so the limbs
		// end where they started.
		Vector3 front_hand_vec = front_hand.transform.position;
		Vector3 back_hand_vec = back_hand.transform.position;
		Vector3 front_foot_vec = front_foot.transform.position;
		Vector3 back_foot_vec = back_foot.transform.position;
		Vector3 torso_vec = torso.transform.position;

		front_hand.transform.position = front_riaditko_joint.transform.position;
		back_hand.transform.position = back_riaditko_joint.transform.position;
		front_foot.transform.position = front_pedal_joint.transform.position;
		back_foot.transform.position = back_pedal_joint.transform.position;
		torso.transform.position = sedatko_joint.transform.position;

		front_hand.transform.position = front_hand_vec;
		back_hand.transform.position = back_hand_vec;
		front_foot.transform.position = front_foot_vec;
		back_foot.transform.position = back_foot_vec;
		torso.transform.position = torso_vec;


		// Joints are switched off before their bodies are set, so nothing pulls on the ragdoll
		// until nasadni_na_bike turns them on.
		front_riaditko_joint.SetActive(false);
		back_riaditko_joint.SetActive(false);
		sedatko_joint.SetActive(false);
		front_pedal_joint.SetActive(false);
		back_pedal_joint.SetActive(false);

		front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = front_hand;
		back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = back_hand;
		sedatko_joint.GetComponent<HingeJoint>().connectedBody = torso;
		front_pedal_joint.GetComponent<HingeJoint>().connectedBody = front_foot;
		back_pedal_joint.GetComponent<HingeJoint>().connectedBody = back_foot;

		sipka = kostra.transform.Find("sipka/sipka01").gameObject;
		// A zero-length tween to alpha 0 hides the prompt sprite at once.
		LeanTween.alpha(sipka, 0f, 0f);

		front_pedal_bod = pedale.transform.Find("front_pedal/bod");
		back_pedal_bod = pedale.transform.Find("back_pedal/bod");

		aud = kostra.transform.Find("gramec/bike").GetComponent<AudioSource>();

		ragdoll_bike_collider_dotyk = kostra.transform.Find("ragdoll_bike/ragdoll_bike_collider").GetComponent<ragdoll_bike_collider_dotyk>();

		// ovladanie and pose_btn_vypln are only assigned when the canvas object exists.
		if (GameObject.Find("Canvas/ovladanie") != null)
        {
			ovladanie = GameObject.Find("Canvas/ovladanie").GetComponent<_ovladanie>();
			pose_btn_vypln = ovladanie.transform.Find("pose_btn/obr").transform.Find("vypln").GetComponent<RectTransform>();
		}

		// Runs last because it needs sedatko_joint and the other references set above.
		over_automaticke_nasadnutie();
	}

	void Update()
	{
		ragdoll_bike_pocet_dotykov = ragdoll_bike_collider_dotyk.pocet_dotykov;

		// Runs before the prompt checks, using the contact count just copied.
		nastav_polohu_bike_pri_dotyku_ragdoll_coll();

		// The prompt appears only when the cart is free, unblocked, intact and the ragdoll is
		// alive and not maimed; Vector2.Distance ignores z, so 3 units is measured in the XY
		// plane.
		if(ragdoll_bike_pocet_dotykov == 0 && obsadeny == false && mc.bike == false && mc.mrtvy == false && bike_rozbity == false && sipka_ukazana == false && zmrzaceny_pre_bike == false)
        {
			if(Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3f)
            {
				sipka_ukazana = true;
				_ovladanie.pose_btn_vyfarbeny = true;
				LeanTween.alpha(sipka, 1f, 1f);

				// Cancelling first stops an earlier fade from overriding the new alpha.
				LeanTween.cancel(pose_btn_vypln);
				LeanTween.alpha(pose_btn_vypln, 0.6f, 0.1f);
			}
        }

        // Fades the arrow out again once the torso moves more than 3 units from the seat.
        if (obsadeny == false && sipka_ukazana == true && mc.bike == false)
        {
			if(Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3f)
            {
				LeanTween.alpha(sipka, 0f, 1f);
				sipka_ukazana = false;
            }
        }

		// The button fill is cleared on its own, even when the arrow was never shown.
		if(_ovladanie.pose_btn_vyfarbeny == true)
        {
			if (Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3f)
			{
				_ovladanie.pose_btn_vyfarbeny = false;
				LeanTween.cancel(pose_btn_vypln);
				LeanTween.alpha(pose_btn_vypln, 0f, 0.2f);
			}
		}

		// At level end both wheels are locked regardless of who rides.
		if (_game.well_done_vybehlo == true || _game.failed_vybehlo == true)
		{
			kolo1.maxAngularVelocity = 0f;
			kolo2.maxAngularVelocity = 0f;
		}

		// Mount path; mounting needs all five conditions plus a pose press while the button is lit
		// and the torso within 3 units.
		if (obsadeny == false && mc.bike == false && mc.mrtvy == false && _game.well_done_vybehlo == false && _game.failed_vybehlo == false && moznost_nasadnut == true)
		{
			if (ovladanie.pose_down == true && _ovladanie.pose_btn_vyfarbeny == true)
			{
				if (Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3f)
				{
					// Clearing pose_down consumes the press so the same press does not fire again
					// next frame.
					ovladanie.pose_down = false;

					// The count is reset and rebuilt, so the check below sees only current
					// overlaps.
					refresni_ragdoll_bike_collider();

					// The 0.2 s delay is longer than the 0.1 s collider re-enable, so
					// ragdoll_bike_pocet_dotykov has been refreshed by Update before it is read.
					LeanTween.delayedCall(0.2f, () =>
					{
						// Checked in order: blocked, destroyed, then injured; the first failing
						// check shows its hint and ends the attempt.
						if (ragdoll_bike_pocet_dotykov > 0)
						{
							Camera.main.GetComponent<_game>().ukaz_napovedu("cart is blocked!");
							return;
						}

						if(bike_rozbity == true)
                        {
							Camera.main.GetComponent<_game>().ukaz_napovedu("cart destroyed!");
							return;
						}

						if(zmrzaceny_pre_bike == true)
                        {
							_ovladanie.pose_btn_vyfarbeny = false;
							Camera.main.GetComponent<_game>().ukaz_napovedu("major injury!");
							return;
						}

						// The ragdoll is forced to face right before it is attached, because the
						// cart joints are placed for that side.
						move_controller_script.facing_right = true;
						mc.refresni_pole_flip();
						mc.nastav_novy_facing();
						nasadni_na_bike();
					});
				}
			}
		}

		// A pose press while riding dismounts; the return skips the rest of this Update, including
		// the joint check.
		if (obsadeny == true && _game.well_done_vybehlo == false && _game.failed_vybehlo == false)
		{
			if (ovladanie.pose_down == true && _ovladanie.pose_btn_vyfarbeny == true)
            {
				vysadni_z_biku();
				return;
			}
		}

        // On death the rider is dropped first, because vysadni_z_biku zeroes the wheel limits that
        // are raised again here.
        if (obsadeny == true && mc.mrtvy == true)
        {
			vysadni_z_biku();

			kolo1.maxAngularVelocity = max_angular_koleso;
			kolo2.maxAngularVelocity= max_angular_koleso;
        }

		// Runs every frame, so a limb lost mid-ride drops its joint at once.
		cekuj_aktivnost_jointov();
	}


	/// <summary>
	/// Disables the collider, zeroes its count and re-enables it 0.1 s later, so the count starts
	/// again from zero.
	/// </summary>
	void refresni_ragdoll_bike_collider()
    {
		ragdoll_bike_collider_dotyk.GetComponent<Collider>().enabled = false;
		ragdoll_bike_collider_dotyk.pocet_dotykov = 0;

		LeanTween.delayedCall(0.1f, () =>
		{
			ragdoll_bike_collider_dotyk.GetComponent<Collider>().enabled = true;
		});
	}


    void FixedUpdate()
    {
		// Sound is set before this step's input is read, so it uses the previous step's move_x.
		nastav_zvuk_bike();

		// Torque multiplier: forward gives kolo1 -200 and kolo2 -100 about z, and reverse gives
		// kolo2 120 and kolo1 60.
		float sila = 4f;

       
        // Recomputed every physics step, so kolo2 only spins while the cart is ridden.
        if (obsadeny == true)
			kolo2.maxAngularVelocity = max_angular_koleso;
        else
			kolo2.maxAngularVelocity = 0f;

        if (_game.well_done_vybehlo == true)
            kolo2.maxAngularVelocity = 0f;

		if (obsadeny == true && _game.well_done_vybehlo == false && _game.failed_vybehlo == false)
        {
			move_x = ovladanie.joystick01_vec().x;
			move_y = ovladanie.joystick01_vec().y;

			// Only exact values of 1 or -1 apply torque; a partial joystick deflection such as 0.7
			// adds none.
			if (move_x == 1f)
			{
				kolo1.AddTorque(Vector3.forward * -50f * sila);
				kolo2.AddTorque(Vector3.forward * -25f * sila);
			}

			if (move_x == -1f)
			{
				kolo2.AddTorque(Vector3.forward * 30f * sila);
				kolo1.AddTorque(Vector3.forward * 15f * sila);
			}
		
			// Velocity in the cart's local frame, so the 5-unit thresholds follow the cart's tilt.
			float current_velocity_x_local = transform.InverseTransformDirection(kostra_rb.velocity).x;

			// Low grip while coasting or when already faster than 5 in the input direction; for
			// example move_x 1 with local velocity 6 gives 6 > 5, so Minimum is set.
			if(move_x == 0f || (move_x != 0f && move_x * current_velocity_x_local > 5f))
            {
				if(trenie_male == false)
                {
					trenie_male = true;
					// sharedMaterial is the asset shared by every collider that uses it, so this
					// changes friction for all of them.
					kolo1.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
					kolo2.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
				}
            }

			// High grip returns when pushing below 5 in the input direction; for example move_x -1
			// with velocity 2 gives -2 < 5, so Maximum is set.
			if(move_x != 0f && trenie_male == true)
            {
				if(current_velocity_x_local * move_x < 5f)
                {
					trenie_male = false;
					kolo1.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
					kolo2.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
				}
            }

			float rotation_speed = 2.5f;

			// angularVelocity is assigned, not added; tilting up spins at -3.75 about z and
			// tilting down spins at 2.5.
			kostra_rb.maxAngularVelocity = rotation_speed;

			if (move_y > 0f)
			{
				kostra_rb.angularVelocity = Vector3.forward * -rotation_speed * 1.5f;
			}

			if (move_y < 0f)
			{
				kostra_rb.angularVelocity = Vector3.forward * rotation_speed;
			}
		}

		// Stops the pedals when coasting or unridden below speed 10; move_x keeps its last value
		// after a dismount.
		if(obsadeny == false || move_x == 0f)
        {
			if (kostra_rb.velocity.magnitude < 10f)
				pedale.angularVelocity = Vector3.forward * 0f;
		}

		if (zmrzaceny_pre_bike == false)
        {
			// Losing both feet or both hands marks the ragdoll maimed, which throws off any rider
			// and blocks later mounting.
			if((mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == true && mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == true) || (mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == true && mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == true))
            {
				zmrzaceny_pre_bike = true;
				print("zmrzaceny_pre_bike = true;");

				if(obsadeny == true)
                {
					vysadni_z_biku();
					mc.odpadni = true;
                }
            }
        }

		// Folds the z angle into -180..180; for example 350 becomes -10.
		uhol_bike = kostra.transform.rotation.eulerAngles.z;

		if (uhol_bike > 180)
		{
			uhol_bike -= 360;
		}

		if (uhol_bike < -180)
		{
			uhol_bike += 360;
		}

        if (obsadeny == false)
        {
			// Self-righting for an empty cart: at 60 degrees the torque is 60 × -5 = -300 about z,
			// pushing it back upright.
			if (Mathf.Abs(uhol_bike) > 40f)
				kostra_rb.AddTorque(Vector3.forward * uhol_bike * -5f);
		}

		if (obsadeny == true && mc.torso_zivot <= 0f)
			mc.mrtvy = true;


		// Any head contact while riding throws the rider off.
		if (mc.head_rag.GetComponent<dotyk_koncatina>().dotyk == true && obsadeny == true)
		{
			vysadni_z_biku();
			mc.odpadni = true;
		}


		// The baseline is updated even when nobody rides, so damage taken on foot does not cause a
		// dismount later.
		if (mc.head_rag.GetComponent<napatie_skript>().zivot < zivot_head_zaloha)
		{
			if (obsadeny == true)
			{
				vysadni_z_biku();
				mc.odpadni = true;
			}

			zivot_head_zaloha = mc.head_rag.GetComponent<napatie_skript>().zivot;
		}
	}


	/// <summary>
	/// Mutes the sound unless the cart is ridden and the level is still running.
	/// </summary>
	void nastav_zvuk_bike()
    {
		float max_volume = 0.5f;

		current_speed = kostra_rb.velocity.magnitude;

		aud.mute = !obsadeny;

		if (_game.well_done_vybehlo == true || _game.failed_vybehlo == true)
			aud.mute = true;

		// Coasting maps speed 0 to 5 onto pitch 1 to 1.5 and volume -0.1 to 0.5; at speed 2.5 the
		// factor is 0.5, giving pitch 1.25 and volume 0.2.
		if (move_x == 0f)
        {
			float zohladnena_rychlost = Mathf.InverseLerp(0f, 5f, current_speed);

			pitch = Mathf.Lerp(1f, 1.5f, zohladnena_rychlost);
			vol = Mathf.Lerp(-0.1f, max_volume, zohladnena_rychlost);
		}

		else
        {
			// Any input held gives a fixed pitch of 2 at full volume.
			pitch = 2f;
			vol = max_volume;
        }

		aud.pitch = pitch;
		aud.volume = vol;
	}


	void nasadni_na_bike()
	{
		// Guard against a second mount, since both Start and the delayed press callback call this.
		if (mc.bike == true)
			return;

		_ovladanie.pose_btn_vyfarbeny = true;

		ovladanie.zapni_ovladanie_tilt(true);

		mc.bike = true;

		mc.moznost_zmenit_facing = true;

		// Zero-length tweens snap the pedals and chassis upright at once.
		LeanTween.rotateZ(pedale.gameObject, 0f, 0f);
		LeanTween.rotateZ(kostra.gameObject, 0f, 0f);

		LeanTween.cancel(sipka);
		LeanTween.alpha(sipka, 0f, 0.5f);
		sipka_ukazana = false;

		ragdoll_panko.transform.Find("cupacik").gameObject.SetActive(false);

		// The capsule is turned off so it does not collide with the cart while the joints hold the
		// ragdoll.
		mc.cap.center = Vector3.zero;
		mc.cap.enabled = false;
		ragdoll_panko.drag = 0f;

		// While ridden the cart draws at order 800; dismount moves it to -999.
		GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 800;


		// Idle animation frozen at speed 0 so it does not fight the joints.
		mc.anim.Play("panko01_idle");
		mc.anim.speed = 0f;

		obsadeny = true;

		// The pose is copied after obsadeny is set; limbs marked mimo_tela are skipped.
		nastav_ragdoll();

		// Pedal joints move to the pedal points so the feet attach where the pedals currently are.
		front_pedal_joint.transform.position = front_pedal_bod.transform.position;
		back_pedal_joint.transform.position = back_pedal_bod.transform.position;

		LeanTween.cancel(ragdoll_panko.gameObject);
		ragdoll_panko.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

		mc.hj_target_enabled(false, 0f, false);
		// mc is turned off for the whole ride and turned back on by vysadni_z_biku.
		mc.enabled = false;

		// Reconnected each time because vysadni_z_biku sets the connected bodies to null.
		front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = front_hand;
		back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = back_hand;
		sedatko_joint.GetComponent<HingeJoint>().connectedBody = torso;
		front_pedal_joint.GetComponent<HingeJoint>().connectedBody = front_foot;
		back_pedal_joint.GetComponent<HingeJoint>().connectedBody = back_foot;

		// Only limbs still attached get a joint; the seat joint is always active.
		if (mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
			front_riaditko_joint.SetActive(true);
		if (mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
			back_riaditko_joint.SetActive(true);
		sedatko_joint.SetActive(true);
		if (mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
			front_pedal_joint.SetActive(true);
		if (mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
			back_pedal_joint.SetActive(true);

		kolo1.maxAngularVelocity = max_angular_koleso;
		kolo2.maxAngularVelocity = max_angular_koleso;

		// After 0.1 s the limb hinges get spring 500 and damper 30 so they hold their pose on the
		// cart.
		LeanTween.delayedCall(0.1f, () =>
		{
			zapni_spring_koncatiny(mc.front_arm_lower_rag);
			zapni_spring_koncatiny(mc.back_arm_lower_rag);
			zapni_spring_koncatiny(mc.front_hand_rag);
			zapni_spring_koncatiny(mc.back_hand_rag);
			zapni_spring_koncatiny(mc.front_foot_rag);
			zapni_spring_koncatiny(mc.back_foot_rag);
			zapni_spring_koncatiny(mc.back_arm_lower_rag);
			zapni_spring_koncatiny(mc.head_rag);

			LeanTween.cancel(ragdoll_panko.gameObject);
		});
	}


	public void vysadni_z_biku()
	{
		// Clearing the tilt flags keeps stale tilt input from reaching the next ride.
		_ovladanie.tilt_left_down = false;
		_ovladanie.tilt_right_down = false;

		obsadeny = false;

		ovladanie.zapni_ovladanie_tilt(false);

		// Folded to -180..180 for the upright check below.
		float angle = kostra.transform.rotation.eulerAngles.z;

		if (angle > 180)
			angle -= 360;

		if (angle < -180)
			angle += 360;

		LeanTween.cancel(ragdoll_panko.gameObject);

		moznost_nasadnut = false;

		GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = -999;

		mc.anim.speed = 1f;
		mc.cap.enabled = true;
		ragdoll_panko.drag = 2f;

		// mc.bike stays true for 0.5 s, which keeps the Update mount path closed for that time.
		LeanTween.delayedCall(0.5f, () =>
		{
			mc.bike = false;
		});

		// Joints are switched off before their bodies are set to null.
		front_riaditko_joint.SetActive(false);
		back_riaditko_joint.SetActive(false);
		sedatko_joint.SetActive(false);
		front_pedal_joint.SetActive(false);
		back_pedal_joint.SetActive(false);

		front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = null;
		back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = null;
		sedatko_joint.GetComponent<HingeJoint>().connectedBody = null;
		front_pedal_joint.GetComponent<HingeJoint>().connectedBody = null;
		back_pedal_joint.GetComponent<HingeJoint>().connectedBody = null;


		nastav_povodnu_polohu_jointov();

		// With both feet attached the ragdoll is set back on its feet; otherwise it is set to
		// fall.
		if (mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == false && mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
		{
			mc.moznost_zmenit_facing = false;

			mc.cap.center = new Vector3(0f, -1.88f, 0f);

			move_controller_script.facing_right = true;

			// The capsule rotation is reset only when the cart was within 90 degrees of upright.
			if (Mathf.Abs(angle) < 90f)
			{
				mc.cap.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}

			ragdoll_panko.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			move_controller_script.vstavanie = false;
			move_controller_script.spadnuty = false;
			move_controller_script.padanie = false;

			mc.aktivuj_nohy(true);
			mc.aktivuj_chodidla(true);


			move_controller_script.cupenie = 0;

			// Zero velocity so the standing ragdoll does not keep the cart's speed.
			ragdoll_panko.velocity = Vector3.zero;
			LeanTween.delayedCall(0.5f, () =>
			{
				mc.moznost_zmenit_facing = true;
			});
		}

		else
		{
			move_controller_script.cupenie = 1;
			mc.odpadni = true;
		}

		mc.hj_target_enabled(true, 0f, false);
		mc.enabled = true;

		// This delayed call is tied to panko, so cancelling tweens on panko would also cancel it.
		LeanTween.delayedCall(panko, 2f, () =>
		{
			moznost_nasadnut = true;
		});

		kolo1.maxAngularVelocity = 0f;
		kolo2.maxAngularVelocity = 0f;


		// Springs are only re-enabled here; the spring and damper values set on mount stay in
		// place.
		if (mc.back_arm_lower_rag.GetComponent<HingeJoint>() != null)
			mc.back_arm_lower_rag.GetComponent<HingeJoint>().useSpring = true;
		if (mc.front_hand_rag.GetComponent<HingeJoint>() != null)
			mc.front_hand_rag.GetComponent<HingeJoint>().useSpring = true;
		if (mc.back_hand_rag.GetComponent<HingeJoint>() != null)
			mc.back_hand_rag.GetComponent<HingeJoint>().useSpring = true;
		if (mc.front_foot_rag.GetComponent<HingeJoint>() != null)
			mc.front_foot_rag.GetComponent<HingeJoint>().useSpring = true;
		if (mc.back_foot_rag.GetComponent<HingeJoint>() != null)
			mc.back_foot_rag.GetComponent<HingeJoint>().useSpring = true;
		if (mc.back_arm_lower_rag.GetComponent<HingeJoint>() != null)
			mc.back_arm_lower_rag.GetComponent<HingeJoint>().useSpring = true;
		if (mc.head_rag.GetComponent<HingeJoint>() != null)
			mc.head_rag.GetComponent<HingeJoint>().useSpring = true;

	}

	/// <summary>
	/// JointSpring is a struct, so the edited copy must be written back to joint.spring for it to
	/// apply.
	/// </summary>
	void zapni_spring_koncatiny(GameObject go)
	{
		HingeJoint joint = go.GetComponent<HingeJoint>();
		if (joint == null)
			return;

		JointSpring spring = joint.spring;
		spring.spring = 500f;
		spring.damper = 30f;
		joint.spring = spring;
		joint.useSpring = true;
	}
	/// <summary>
	/// Turns off the spring of a limb hinge, if the limb has one.
	/// </summary>
	void vypni_spring_koncatiny(GameObject go)
	{
		HingeJoint joint = go.GetComponent<HingeJoint>();
		if (joint == null)
			return;

		joint.useSpring = false;
	}

	/// <summary>
	/// Root and torso are always copied; each other limb is copied only if it is not mimo_tela.
	/// </summary>
	void nastav_ragdoll()
	{
		_moje.kopiruj_transform(mc.gameObject, rag);

		_moje.kopiruj_transform(mc.torso_rag, torso_rag);

		if (mc.head_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.head_rag, head_rag);
		if (mc.front_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.front_arm_upper_rag, front_arm_upper_rag);
		if (mc.front_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.front_arm_lower_rag, front_arm_lower_rag);
		if (mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.front_hand_rag, front_hand_rag);
		if (mc.back_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.back_arm_upper_rag, back_arm_upper_rag);
		if (mc.back_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.back_arm_lower_rag, back_arm_lower_rag);
		if (mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.back_hand_rag, back_hand_rag);
		if (mc.front_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.front_leg_upper_rag, front_leg_upper_rag);
		if (mc.front_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.front_leg_lower_rag, front_leg_lower_rag);
		if (mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.front_foot_rag, front_foot_rag);
		if (mc.back_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.back_leg_upper_rag, back_leg_upper_rag);
		if (mc.back_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.back_leg_lower_rag, back_leg_lower_rag);
		if (mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
			_moje.kopiruj_transform(mc.back_foot_rag, back_foot_rag);

	}

	/// <summary>
	/// Puts each cart joint back at its napatie_cart.povodna_poloha local position, with
	/// auto-configure on only while the positions are rewritten.
	/// </summary>
	void nastav_povodnu_polohu_jointov()
	{
		front_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
		back_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
		sedatko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
		front_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
		back_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;


		front_riaditko_joint.transform.localPosition = front_riaditko_joint.GetComponent<napatie_cart>().povodna_poloha;
		back_riaditko_joint.transform.localPosition = back_riaditko_joint.GetComponent<napatie_cart>().povodna_poloha;
		sedatko_joint.transform.localPosition = sedatko_joint.GetComponent<napatie_cart>().povodna_poloha;
		front_pedal_joint.transform.localPosition = front_pedal_joint.GetComponent<napatie_cart>().povodna_poloha;
		back_pedal_joint.transform.localPosition = back_pedal_joint.GetComponent<napatie_cart>().povodna_poloha;

		front_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
		back_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
		sedatko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
		front_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
		back_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
	}


	/// <summary>
	/// A joint goes inactive if any segment of its limb chain is mimo_tela; it is only turned on
	/// again by the next mount.
	/// </summary>
	void cekuj_aktivnost_jointov()
	{
		if (mc.front_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.front_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == true)
		{
			front_riaditko_joint.SetActive(false);
		}

		if (mc.back_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.back_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == true)
		{
			back_riaditko_joint.SetActive(false);
		}

		if (mc.front_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.front_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == true)
		{
			front_pedal_joint.SetActive(false);
		}

		if (mc.back_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.back_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == true
			|| mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == true)
		{
			back_pedal_joint.SetActive(false);
		}
	}


	/// <summary>
	/// Dismounts a rider whose lower leg angle exceeds the upper one; upper 10 and lower 20 give
	/// DeltaAngle 10 &gt; 0, so the rider falls.
	/// </summary>
	void cekuj_zalomenie_nohy()
    {
		if(obsadeny == false)
        {
			return;
        }

		// Skipped when a foot is detached, because that leg has no joint to the pedal.
		if (mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == true || mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == true)
		{
			return;
		}

		float back_leg_upper_angle = mc.back_leg_upper_rag.transform.eulerAngles.z;
		float back_leg_lower_angle = mc.back_leg_lower_rag.transform.eulerAngles.z;
		float front_leg_upper_angle = mc.front_leg_upper_rag.transform.eulerAngles.z;
		float front_leg_lower_angle = mc.front_leg_lower_rag.transform.eulerAngles.z;

		if(Mathf.DeltaAngle(back_leg_upper_angle, back_leg_lower_angle) > 0f || Mathf.DeltaAngle(front_leg_upper_angle, front_leg_lower_angle) > 0)
        {
			vysadni_z_biku();
			mc.odpadni = true;
			print("vysadol som z biku lebo som si zalomil nohu");
		}
	}


	/// <summary>
	/// Pushes an empty, near-upright cart that overlaps the ragdoll collider; does nothing after
	/// the level ends.
	/// </summary>
	void nastav_polohu_bike_pri_dotyku_ragdoll_coll()
    {
		if(_game.failed_vybehlo == true || _game.well_done_vybehlo == true)
        {
			return;
        }

        // Records where the cart stood when it was last ridden without overlap.
        if (ragdoll_bike_pocet_dotykov == 0 && obsadeny == true)
        {
			posledna_poloha_pri_nedotyku_ragdoll = kostra.transform.position.x;
        }

        if (ragdoll_bike_pocet_dotykov > 0 && obsadeny == false && Mathf.Abs(uhol_bike) < 40f)
        {
			trvanie_dotyku_ragdoll += Time.deltaTime;

			// Between 2 and 4 s of overlap the push reverses; past 4 s the timer restarts, and it
			// is not reset when the overlap ends.
			if(trvanie_dotyku_ragdoll > 2f && trvanie_dotyku_ragdoll < 4f)
            {
				koeficient_striedania_smeru = -1f;
            }

			else
            {
				koeficient_striedania_smeru = 1f;
            }

			if(trvanie_dotyku_ragdoll > 4f)
            {
				trvanie_dotyku_ragdoll = 0f;
            }


			float smer = 1f;
			// If the cart is now right of the recorded x the push goes left, and the reverse.
			if (posledna_poloha_pri_nedotyku_ragdoll < kostra.transform.position.x)
				smer = -1f;

			smer *= koeficient_striedania_smeru;

			// A force of 2500 is applied only while the cart moves slower than 5, so the push
			// cannot keep accelerating it.
			if(kostra_rb.velocity.magnitude < 5f)
				kostra_rb.AddForce(new Vector3(smer * 2500f, 0f, 0f));
		}
	}

	/// <summary>
	/// Mounts at Start when the torso begins within 3 units of the seat, without the prompt or a
	/// button press.
	/// </summary>
	void over_automaticke_nasadnutie()
    {
        if (Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3f)
        {
			print("automaticky nasadam hned na zaciatku, pretoze bike je blizko");
			nasadni_na_bike();
			mc.nastav_typ();
        }
	}
}
