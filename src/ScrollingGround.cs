/*
 * Scrolls the ground with three copies of one tile, each 6.4 wide, that rigidbody velocity moves
 * sideways. Once the leftmost tile is fully off to the left, it is moved to the right end.
 * OnResetLevel lays the tiles out again and starts them moving, and MonsterBehaviour.OnHit stops
 * them. ScrollingObstacle reads m_scrollingSpeed from this component.
 */
using UnityEngine;

public class ScrollingGround : MonoBehaviour
{
	private Transform[] m_grounds;
	private float m_groundWidth = 6.4f;
	/// <summary>
	/// Index of the tile that is currently leftmost, which is the next one to recycle.
	/// </summary>
	private int m_firstGroundIndex;

	private bool canScroll;

	public float m_movementX, m_movementXInt;

	public GameObject m_groundPrefab;

	public float m_scrollingSpeed;

	void Start()
	{
		if (m_groundPrefab)
		{
			m_grounds = new Transform[3];
			m_grounds[0] = ((GameObject)Instantiate(m_groundPrefab)).transform;
			m_grounds[1] = ((GameObject)Instantiate(m_groundPrefab)).transform;
			m_grounds[2] = ((GameObject)Instantiate(m_groundPrefab)).transform;

			m_grounds[0].parent = transform;
			m_grounds[1].parent = transform;
			m_grounds[2].parent = transform;

			if (m_grounds.Length == 3)
			{
				Vector3 position = m_grounds[0].position;

				// The tiles sit edge to edge at x = -3.2, 3.2 and 9.6.
				position.x = -m_groundWidth / 2;
				m_grounds[0].position = position;

				position.x = m_groundWidth / 2;
				m_grounds[1].position = position;

				position.x = m_groundWidth * 1.5f;
				m_grounds[2].position = position;

				m_firstGroundIndex = 0;

				OnResetLevel();
			}
		}
	}

	void FixedUpdate()
	{
		if (canScroll && m_scrollingSpeed != 0 && m_firstGroundIndex < m_grounds.Length)
		{
			Vector3 position = m_grounds[m_firstGroundIndex].position;

			// Once the leftmost tile passes -6.4, it moves right by 19.2, which is three tile
			// widths. For example, tiles at -6.41, -0.01 and 6.39 put the moved tile at 12.79,
			// right after the last one. The index then wraps from 2 back to 0.
			if (position.x < -m_groundWidth)
			{
				m_grounds[m_firstGroundIndex].Translate(new Vector3(m_groundWidth * 3, 0f, 0f));

				if (++m_firstGroundIndex >= m_grounds.Length)
				{
					m_firstGroundIndex = 0;
				}
			}
		}
	}

	void OnEnable()
	{
		SpriteButtonBehaviour.OnResetLevel += OnResetLevel;

		MonsterBehaviour.OnHit += OnHit;
	}

	void OnDisable()
	{
		SpriteButtonBehaviour.OnResetLevel -= OnResetLevel;

		MonsterBehaviour.OnHit -= OnHit;
	}

	void OnResetLevel()
	{
		if (m_grounds.Length == 3)
		{
			Vector3 position = m_grounds[0].position;

			position.x = -m_groundWidth / 2;
			m_grounds[0].position = position;

			position.x = m_groundWidth / 2;
			m_grounds[1].position = position;

			position.x = m_groundWidth * 1.5f;
			m_grounds[2].position = position;

			m_firstGroundIndex = 0;

			// Start also calls this method, so the ground starts moving at m_scrollingSpeed as
			// soon as it is built.
			canScroll = true;

			for (int index = 0; index < m_grounds.Length; ++index)
			{
				m_grounds[index].rigidbody2D.velocity = new Vector2(m_scrollingSpeed, m_grounds[index].rigidbody2D.velocity.y);
			}
		}
	}

	void OnHit()
	{
		// Stops sideways motion but keeps each tile's vertical velocity.
		canScroll = false;

		for (int index = 0; index < m_grounds.Length; ++index)
		{
			m_grounds[index].rigidbody2D.velocity = new Vector2(0, m_grounds[index].rigidbody2D.velocity.y);
		}
	}
}
