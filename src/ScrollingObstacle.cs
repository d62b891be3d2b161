/*
 * Scrolls obstacles in three slots that recycle like a conveyor. Slots 0 and 1 hold regular
 * obstacles. Slot 2 holds one of four special obstacles, chosen at random each time it comes
 * round; the other three wait parked at x = 20. OnResetLevel lays the slots out just past the
 * right edge of the screen with the speed set to 0. OnFirstTap copies the speed from
 * ScrollingGround and starts them, and OnHit stops them. FixedUpdate recycles the leftmost slot,
 * but only while the speed is nonzero.
 */
using UnityEngine;

public class ScrollingObstacle : MonoBehaviour
{
	private Rigidbody2D[] m_obstacles, m_specialObstacles;
	private TowerObstacleBehaviour[] m_towerObstacleBehaviours;
	private FireTowerObstacleBehaviour[] m_fireTowerObstacleBehaviours;
	private int m_firstObstacleIndex, m_specialObstacleIndex;
	private float m_obstacleWidth = 1.32f;
	private float m_specialObstacle3Width = 2.68f;
	private float m_specialObstacle4Width = 3.36f;
	/// <summary>
	/// Half-width of whichever obstacle is in each slot. Slot 2's value changes with the special
	/// obstacle chosen.
	/// </summary>
	private float[] m_obstaclesHalfWidth;

	private float m_scrollingSpeed;

	private float m_edgeOfScreen;

	public GameObject m_obstaclePrefab, m_specialObstaclePrefab1, m_specialObstaclePrefab2, m_specialObstaclePrefab3, m_specialObstaclePrefab4;

	public float m_obstacleSpacing;

	void Start()
	{
		if (m_obstaclePrefab)
		{
			// Half the visible width in world units. For example, orthographicSize 5 and aspect
			// 1.5 give 7.5.
			m_edgeOfScreen = Camera.main.orthographicSize * Camera.main.aspect;

			m_obstacles = new Rigidbody2D[3];
			m_specialObstacles = new Rigidbody2D[4];
			m_towerObstacleBehaviours = new TowerObstacleBehaviour[4];
			m_fireTowerObstacleBehaviours = new FireTowerObstacleBehaviour[4];
			m_obstaclesHalfWidth = new float[3];

			m_obstacles[0] = ((GameObject)Instantiate(m_obstaclePrefab)).rigidbody2D;
			m_obstacles[0].transform.parent = transform;
			m_obstaclesHalfWidth[0] = m_obstacleWidth / 2;

			m_obstacles[1] = ((GameObject)Instantiate(m_obstaclePrefab)).rigidbody2D;
			m_obstacles[1].transform.parent = transform;
			m_obstaclesHalfWidth[1] = m_obstacleWidth / 2;

			Vector3 offScreenPosition = new Vector3(20, 0, 0);
			m_specialObstacles[0] = ((GameObject)Instantiate(m_specialObstaclePrefab1, offScreenPosition, Quaternion.identity)).rigidbody2D;
			m_specialObstacles[1] = ((GameObject)Instantiate(m_specialObstaclePrefab2, offScreenPosition, Quaternion.identity)).rigidbody2D;
			m_specialObstacles[2] = ((GameObject)Instantiate(m_specialObstaclePrefab3, offScreenPosition, Quaternion.identity)).rigidbody2D;
			m_specialObstacles[3] = ((GameObject)Instantiate(m_specialObstaclePrefab4, offScreenPosition, Quaternion.identity)).rigidbody2D;
			m_specialObstacles[0].transform.parent = transform;
			m_specialObstacles[1].transform.parent = transform;
			m_specialObstacles[2].transform.parent = transform;
			m_specialObstacles[3].transform.parent = transform;

			// Each special obstacle gets a tower behaviour if it has one, and otherwise a
			// fire-tower behaviour. If it has neither, both entries stay null and no reset is
			// called on it.
			for (int index = 0; index < m_specialObstacles.Length; ++index)
			{
				TowerObstacleBehaviour tBehaviour = m_specialObstacles[index].GetComponent<TowerObstacleBehaviour>();
				if (tBehaviour != null)
				{
					m_towerObstacleBehaviours[index] = tBehaviour;
					m_fireTowerObstacleBehaviours[index] = null;
				}
				else
				{
					FireTowerObstacleBehaviour fBehaviour = m_specialObstacles[index].GetComponent<FireTowerObstacleBehaviour>();
					if (fBehaviour != null)
					{
						m_towerObstacleBehaviours[index] = null;
						m_fireTowerObstacleBehaviours[index] = fBehaviour;
					}
				}
			}

			OnResetLevel();
		}
	}

	void FixedUpdate()
	{
		if (m_scrollingSpeed != 0 && m_firstObstacleIndex < m_obstacles.Length)
		{
			Vector3 position = m_obstacles[m_firstObstacleIndex].transform.position;

			// A slot is recycled only after it is fully off screen to the left by one extra
			// spacing.
			if (position.x < -(m_edgeOfScreen + m_obstaclesHalfWidth[m_firstObstacleIndex] + m_obstacleSpacing))
			{
				int lastObstacleIndex = m_firstObstacleIndex == 0 ? m_obstacles.Length - 1 : m_firstObstacleIndex - 1;

				Vector3 lastPosition = m_obstacles[lastObstacleIndex].transform.position;
				// The new position is the last slot's right edge plus the spacing plus this slot's
				// own half-width: lastX + lastHalf + spacing + ownHalf.
				float addX = lastPosition.x;
				addX += m_obstaclesHalfWidth[lastObstacleIndex];
				addX += m_obstacleSpacing;

				// When slot 2 comes round, the previous special is stopped and parked. A new one
				// is picked and set moving. Its half-width has to be set before it is added to
				// addX below.
				if (m_firstObstacleIndex == 2)
				{
					m_specialObstacles[m_specialObstacleIndex].velocity = new Vector2(0, m_specialObstacles[m_specialObstacleIndex].velocity.y);
					m_specialObstacles[m_specialObstacleIndex].transform.position = new Vector3(20, m_specialObstacles[m_specialObstacleIndex].transform.position.y, m_specialObstacles[m_specialObstacleIndex].transform.position.z);

					// Range(0,100) gives 0 to 99. Since 100 divides by 4, each of the four
					// specials gets 25 of the values. The same special can be picked again.
					m_specialObstacleIndex = (Random.Range(0, 100)) % 4;
					m_obstacles[2] = m_specialObstacles[m_specialObstacleIndex];

					if (m_specialObstacleIndex == 2)
					{
						// Half-widths: special index 2 gives 1.34, index 3 gives 1.68, and all
						// others give 0.66.
						m_obstaclesHalfWidth[2] = m_specialObstacle3Width / 2;
					}
					else if (m_specialObstacleIndex == 3)
					{
						m_obstaclesHalfWidth[2] = m_specialObstacle4Width / 2;
					}
					else
					{
						m_obstaclesHalfWidth[2] = m_obstacleWidth / 2;
					}

					m_specialObstacles[m_specialObstacleIndex].velocity = new Vector2(m_scrollingSpeed, m_specialObstacles[m_specialObstacleIndex].velocity.y);
				}

				addX += m_obstaclesHalfWidth[m_firstObstacleIndex];
				m_obstacles[m_firstObstacleIndex].transform.position = new Vector3(addX, m_obstacles[m_firstObstacleIndex].transform.position.y, m_obstacles[m_firstObstacleIndex].transform.position.z);

				if (m_firstObstacleIndex == 2)
				{
					// Calls the chosen special's OnResetLevel each time it is reused.
					if (m_towerObstacleBehaviours[m_specialObstacleIndex] != null)
					{
						m_towerObstacleBehaviours[m_specialObstacleIndex].OnResetLevel();
					}
					else if (m_fireTowerObstacleBehaviours[m_specialObstacleIndex] != null)
					{
						m_fireTowerObstacleBehaviours[m_specialObstacleIndex].OnResetLevel();
					}
				}

				if (++m_firstObstacleIndex >= m_obstacles.Length)
				{
					m_firstObstacleIndex = 0;
				}
			}
		}
	}

	void OnEnable()
	{
		SpriteButtonBehaviour.OnResetLevel += OnResetLevel;
		GameManager.OnFirstTap += OnFirstTap;

		MonsterBehaviour.OnHit += OnHit;
	}

	void OnDisable()
	{
		SpriteButtonBehaviour.OnResetLevel -= OnResetLevel;
		GameManager.OnFirstTap -= OnFirstTap;

		MonsterBehaviour.OnHit -= OnHit;
	}

	void OnFirstTap(bool isTapDown)
	{
		if (isTapDown)
		{
			// Reads the ground's speed, so obstacles and ground scroll at the same rate. It needs
			// a ScrollingGround on the same object.
			m_scrollingSpeed = GetComponent<ScrollingGround>().m_scrollingSpeed;

			for (int index = 0; index < m_obstacles.Length; ++index)
			{
				m_obstacles[index].velocity = new Vector2(m_scrollingSpeed, m_obstacles[index].velocity.y);
			}
		}
	}

	void OnResetLevel()
	{
		if (m_obstacles.Length == 3)
		{
			// For example, with an edge of 7.5, a spacing of 3 and special index 3: slot 0 at
			// 8.16, slot 1 at 12.48, slot 2 at 17.82.
			float addX = m_edgeOfScreen;
			addX += m_obstaclesHalfWidth[0];
			m_obstacles[0].transform.position = new Vector3(addX, m_obstacles[0].transform.position.y, m_obstacles[0].transform.position.z);

			addX += m_obstaclesHalfWidth[0];
			addX += m_obstacleSpacing;
			addX += m_obstaclesHalfWidth[1];
			m_obstacles[1].transform.position = new Vector3(addX, m_obstacles[1].transform.position.y, m_obstacles[1].transform.position.z);

			addX += m_obstaclesHalfWidth[1];
			addX += m_obstacleSpacing;
			// Parks the old special before a new one is picked for slot 2.
			m_specialObstacles[m_specialObstacleIndex].transform.position = new Vector3(20, m_specialObstacles[m_specialObstacleIndex].transform.position.y, m_specialObstacles[m_specialObstacleIndex].transform.position.z);

			m_specialObstacleIndex = (Random.Range(0, 100)) % 4;
			m_obstacles[2] = m_specialObstacles[m_specialObstacleIndex];

			if (m_specialObstacleIndex == 2)
			{
				m_obstaclesHalfWidth[2] = m_specialObstacle3Width / 2;
			}
			else if (m_specialObstacleIndex == 3)
			{
				m_obstaclesHalfWidth[2] = m_specialObstacle4Width / 2;
			}
			else
			{
				m_obstaclesHalfWidth[2] = m_obstacleWidth / 2;
			}
			
			addX += m_obstaclesHalfWidth[2];
			m_obstacles[2].transform.position = new Vector3(addX, m_obstacles[2].transform.position.y, m_obstacles[2].transform.position.z);

			m_firstObstacleIndex = 0;

			// A zero speed stops FixedUpdate from recycling until the next OnFirstTap.
			m_scrollingSpeed = 0f;
		}
	}

	void OnHit()
	{
		m_scrollingSpeed = 0f;

		// Zeroes only sideways velocity, so vertical motion is left as it is.
		for (int index = 0; index < m_obstacles.Length; ++index)
		{
			m_obstacles[index].velocity = new Vector2(0, m_obstacles[index].velocity.y);
		}
	}
}
