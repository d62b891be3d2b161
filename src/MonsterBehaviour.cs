/*
 * Drives the player character: it rises on each tap, falls under gravity, tilts to follow its
 * motion, scores when it leaves "Spacing" triggers and stops when it hits anything else. Button
 * and tap events from SpriteButtonBehaviour and GameManager start, reset and steer the run, and
 * FixedUpdate moves the body only while the animator's "Idle" flag is false. On a hit, the static
 * OnHit event tells the scrolling scripts to stop. The score is static, and OnResetLevel is the
 * one place that clears it, along with the level, position, rotation and every timer.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterBehaviour : MonoBehaviour
{
	/// <summary>
	/// Static, so the score survives across instances; OnResetLevel sets it back to 0.
	/// </summary>
	public static int m_score = 0;

	private Transform m_transform;

	private float m_velocity;
	/// <summary>
	/// Countdown timers in seconds. Gravity, rotate and hit-fall run down in FixedUpdate; the score
	/// delay runs down in Update.
	/// </summary>
	private float m_currentGravityDelay, m_currentRotateDelay, m_currentHitFallDelay, m_scoreDelay;
	private float m_rotateTime;

	private bool m_canJump;

	private int m_level;
	private int m_currentColor;

	public Animator m_animator;
	public Animator m_fireRingAnimator;

	public ParticleSystem m_particleSystem;

	public float m_gravity, m_gravityDelay, m_rotateDelay, m_maxVelocity, m_jumpVelocity;
	public float m_hitFallDelay;

	public AudioClip m_obstacleAudio, m_levelUpAudio, m_collisionAudio, m_inFireAudio;

	/// <summary>
	/// Parameter hashes are computed once here so the animator calls don't look up strings each
	/// time.
	/// </summary>
	private int m_idleHash = Animator.StringToHash("Idle");
	private int m_colorHash = Animator.StringToHash("Color");
	private int m_powerUpHash = Animator.StringToHash("PowerUp");
	private int m_resetGameHash = Animator.StringToHash("ResetGame");

	public delegate void HitAction();
	public static event HitAction OnHit;

	public delegate void InGroundAction();
	public static event InGroundAction OnInGround;

	public delegate void ScoreAction();
	public static event ScoreAction OnScore;

	void Start()
	{
		m_transform = transform;

		m_animator.StopPlayback();
	}

	void Update()
	{
		// Counts down the 0.5 s score debounce that OnTriggerExit2D sets, so one gap can't score
		// twice.
		if (m_scoreDelay > 0)
		{
			m_scoreDelay -= Time.deltaTime;
		}
	}

	void FixedUpdate()
	{
		// The idle flag is set by OnResetLevel and cleared by OnFirstTap, so the body stays still
		// between runs.
		if (m_animator.GetBool(m_idleHash) == false)
		{
			// After a hit, the body hangs in place for m_hitFallDelay seconds, because this return
			// skips all movement.
			if (m_currentHitFallDelay > 0)
			{
				m_currentHitFallDelay -= Time.deltaTime;
				return;
			}

			// Just after a tap, velocity drops by a fixed 2.1 per second instead of the m_gravity
			// rate: at a 0.02 s step, each step removes 0.042.
			if (m_currentGravityDelay > 0)
			{
				const float antiGravity = 2.1f; // Remove 2.1m/s2 from gravitational acceleration

				m_velocity += -antiGravity * Time.deltaTime;
				m_currentGravityDelay -= Time.deltaTime;
			}
			else
			{
				const float earthGravity = 2.1f; // 9.8f is too strong

				m_velocity += earthGravity * m_gravity * Time.deltaTime;
			}

			// Clamps speed to ±m_maxVelocity in both directions, so neither a jump nor a long fall
			// goes past that speed.
			if (m_velocity > m_maxVelocity)
			{
				m_velocity = m_maxVelocity;
			}
			else if (m_velocity < -m_maxVelocity)
			{
				m_velocity = -m_maxVelocity;
			}

			float movementY = m_velocity * Time.deltaTime;

			m_transform.position += new Vector3(0f, movementY, 0f);

			// A fixed upward-tilted heading that the body turns toward after a jump.
			Vector3 rotateAngle = new Vector3(0.93969f, 0.34202f, 0f);
			rotateAngle.Normalize();

			// While the rotate delay is active, the body turns toward the fixed tilt only while
			// rising. The delay counts down only once velocity is zero or below, so the tilt holds
			// through the whole rise.
			if (m_currentRotateDelay > 0)
			{
				if (m_velocity > 0)
				{
					m_transform.right = Vector3.Slerp(m_transform.right, rotateAngle, 0.4f);
				}
				else
				{
					m_currentRotateDelay -= Time.deltaTime;
				}

				// Sets the starting blend for the free-rotation phase, which then grows from 0.1.
				m_rotateTime = 0.1f;
			}
			else
			{
				// Points the nose along the motion: a velocity of -2 gives (2,-2), a 45° downward
				// heading. The blend factor grows 0.3 per second, so the turn speeds up the longer
				// the fall lasts.
				rotateAngle = new Vector3(2, m_velocity, 0);
				rotateAngle.Normalize();
				m_rotateTime += 0.3f * Time.deltaTime;

				m_transform.right = Vector3.Slerp(m_transform.right, rotateAngle, m_rotateTime);
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collision2D)
	{
		// Any non-UI collision raises OnInGround, whether or not the run is active.
		if (collision2D.collider.CompareTag("UI")) return;

		if (OnInGround != null) OnInGround();
	}

	void OnTriggerEnter2D(Collider2D collider2D)
	{
		// m_canJump is true only during an active run, so contacts after a hit or before the first
		// tap are ignored.
		if (m_canJump)
		{
			if (collider2D.CompareTag("UI") || collider2D.CompareTag("Spacing")) return;

			if (collider2D.CompareTag("Fire"))
			{
				if (GameManager.isSoundEnabled)
				{
					audio.PlayOneShot(m_inFireAudio);
				}

				// Logs which obstacle ended the run: "Fire Barrier" for fire, or the tower's own
				// analytics text.
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("Obstacle", "Fire Barrier");

				FlurryAgent.Instance.LogEvent("Killed by", dictionary);
			}
			else
			{
				if (GameManager.isSoundEnabled)
				{
					audio.PlayOneShot(m_collisionAudio);
				}

				TowerObstacleBehaviour towerObstacleBehaviour = collider2D.GetComponent<TowerObstacleBehaviour>();

				if (towerObstacleBehaviour != null)
				{
					Dictionary<string, string> dictionary = new Dictionary<string, string>();
					dictionary.Add("Obstacle", towerObstacleBehaviour.GetAnalyticsInfo());

					FlurryAgent.Instance.LogEvent("Killed by", dictionary);
				}
			}

			// Freezes the body: speed and the rotate delay are cleared, and the hit-fall delay
			// makes FixedUpdate pause. After that, m_canJump false blocks taps and scoring until
			// the next OnFirstTap.
			m_particleSystem.emissionRate = 0;
			m_velocity = 0;
			m_currentRotateDelay = 0;

			m_currentHitFallDelay = m_hitFallDelay;

			m_canJump = false;
			if (OnHit != null) OnHit();
		}
	}

	void OnTriggerExit2D(Collider2D collider2D)
	{
		if (m_canJump)
		{
			// Leaving a "Spacing" trigger scores one point, unless the debounce is still running.
			if (m_scoreDelay <= 0 && collider2D.CompareTag("Spacing"))
			{
				m_score++;
				if (OnScore != null) OnScore();

				// Every third point is a power-up. For example, score 3 gives level 1 and an
				// emission rate of 3. The rate rises by 3 per level up to 18 at level 6 and then
				// stays there.
				if (m_score % 3 == 0)
				{
					m_animator.SetTrigger(m_powerUpHash);
					m_fireRingAnimator.SetTrigger(m_powerUpHash);

					if (GameManager.isSoundEnabled)
					{
						audio.PlayOneShot(m_levelUpAudio);
					}

					m_level++;

					if (m_level < 7)
					{
						m_particleSystem.emissionRate = m_level * 3;
					}
				}
				else
				{
					if (GameManager.isSoundEnabled)
					{
						audio.PlayOneShot(m_obstacleAudio);
					}
				}

				m_scoreDelay = 0.5f;
			}
		}
	}

	/// <summary>
	/// Every subscription here has a matching removal in OnDisable, so the static events don't keep
	/// calling a disabled object.
	/// </summary>
	void OnEnable()
	{
		SpriteButtonBehaviour.OnStartGame += OnStartGame;
		SpriteButtonBehaviour.OnResetGame += OnResetGame;
		SpriteButtonBehaviour.OnResetLevel += OnResetLevel;

		GameManager.OnFirstTap += OnFirstTap;
		GameManager.OnTap += OnTap;
	}

	void OnDisable()
	{
		SpriteButtonBehaviour.OnStartGame -= OnStartGame;
		SpriteButtonBehaviour.OnResetGame -= OnResetGame;
		SpriteButtonBehaviour.OnResetLevel -= OnResetLevel;

		GameManager.OnFirstTap -= OnFirstTap;
		GameManager.OnTap -= OnTap;
	}

	void OnStartGame()
	{
		// OnResetLevel may move the color forward, but the color is then forced back to 0 here.
		OnResetLevel();

		m_currentColor = 0;
		m_animator.SetInteger(m_colorHash, m_currentColor);
	}

	void OnResetGame()
	{
		OnResetLevel();

		m_currentColor = 0;
		m_animator.SetInteger(m_colorHash, m_currentColor);
		m_animator.SetTrigger(m_resetGameHash);

		// Overrides the (-1.5,-1.5) start position that OnResetLevel sets.
		m_transform.position = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Starts the run. It doesn't check m_canJump, because this is what first sets it.
	/// </summary>
	void OnFirstTap(bool isTapDown)
	{
		if (isTapDown)
		{
			m_animator.SetBool(m_idleHash, false);

			m_currentGravityDelay = m_gravityDelay;

			m_rotateTime = 0;
			m_currentRotateDelay = m_rotateDelay;

			m_canJump = true;

			m_velocity = m_jumpVelocity;
			if (GameManager.isSoundEnabled)
			{
				audio.Play();
			}
		}
	}

	void OnTap(bool isTapDown)
	{
		// Later taps only jump during an active run, and they restart both the gravity delay and
		// the rotate delay.
		if (isTapDown && m_canJump)
		{
			m_velocity = m_jumpVelocity;
			if (GameManager.isSoundEnabled)
			{
				audio.Play();
			}

			m_currentGravityDelay = m_gravityDelay;

			m_rotateTime = 0;
			m_currentRotateDelay = m_rotateDelay;
		}
	}

	void OnResetLevel()
	{
        m_animator.SetBool(m_idleHash, true);

        // When hasRatedApp is 1, the color cycles through 0 to 5 and then wraps back to 0.
        if (GameManager.hasRatedApp == 1)
        {
            m_currentColor++;
            if (m_currentColor > 5)
            {
                m_currentColor = 0;
            }
            m_animator.SetInteger(m_colorHash, m_currentColor);
        }

        m_score = 0;

		m_level = 0;
		m_particleSystem.emissionRate = 0;

		// Resets the body to idle at (-1.5,-1.5) with no rotation, zero speed, all timers cleared
		// and taps disabled.
		m_transform.position = new Vector3(-1.5f, -1.5f, 0f);
		m_transform.rotation = Quaternion.identity;
		m_velocity = 0f;
		m_currentGravityDelay = 0;

		m_rotateTime = 0;
		m_currentRotateDelay = 0;
		m_currentHitFallDelay = 0;

		m_canJump = false;
	}
}
