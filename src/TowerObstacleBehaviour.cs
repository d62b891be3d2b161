/*
 * Positions a vertical obstacle and optionally moves it up and down. On each level reset it picks
 * a random height within a band narrowed by half of m_openingSize. With a patrol speed, it heads
 * toward the opposite side, and FixedUpdate reverses it at the band edges. Pause, hit and resume
 * events from the buttons and MonsterBehaviour stop or allow this reversal.
 */
using UnityEngine;

public class TowerObstacleBehaviour : MonoBehaviour {

	private Transform m_transform;
	private Rigidbody2D m_rigidbody2D;

	public float m_obstacleWidth;
	public float m_openingSize;
	private float m_halfPlayAreaHeight = 3;

	public float m_patrolSpeed;
	private bool m_canPatrol;

	void Start(){
		m_transform = transform;
		m_rigidbody2D = rigidbody2D;
		
		// With an opening of 2, heights stay within ±2 instead of ±3. This runs once, so calling
		// Start again would narrow the band further.
		m_halfPlayAreaHeight -= m_openingSize / 2.0f;
		OnResetLevel();
	}
	
	void FixedUpdate () {
		
		if(m_canPatrol && m_patrolSpeed > 0) {
			// Only reverses at the band edges, keeping horizontal velocity unchanged.
			if(m_rigidbody2D.velocity.y > 0){
				if(m_transform.position.y >= m_halfPlayAreaHeight){
					m_rigidbody2D.velocity = new Vector2(m_rigidbody2D.velocity.x, -m_patrolSpeed);
				}
			} else {
				if(m_transform.position.y <= -m_halfPlayAreaHeight){
					m_rigidbody2D.velocity = new Vector2(m_rigidbody2D.velocity.x, m_patrolSpeed);
				}
			}
		}
	}
	
	void OnEnable() {
		SpriteButtonBehaviour.OnResetLevel += OnResetLevel;
		SpriteButtonBehaviour.OnPause += PauseGame;
		SpriteButtonBehaviour.OnResume += ResumeGame;
		MonsterBehaviour.OnHit += OnHit;
	}
	
	void OnDisable() {
		SpriteButtonBehaviour.OnResetLevel -= OnResetLevel;
		SpriteButtonBehaviour.OnPause -= PauseGame;
		SpriteButtonBehaviour.OnResume -= ResumeGame;
		MonsterBehaviour.OnHit -= OnHit;
	}
	
	public void OnResetLevel() {
		// Obstacles below the center start moving up; the rest start moving down.
		float offsetY = Random.Range(-m_halfPlayAreaHeight, m_halfPlayAreaHeight);
		m_transform.position = new Vector3(m_transform.position.x, offsetY, m_transform.position.z);
		m_canPatrol = true;
			
		if(m_patrolSpeed > 0) {
			if(offsetY < 0) {
				m_rigidbody2D.velocity = new Vector2(m_rigidbody2D.velocity.x, m_patrolSpeed);
			} else {
				m_rigidbody2D.velocity = new Vector2(m_rigidbody2D.velocity.x, -m_patrolSpeed);
			}
		}
	}
	
	private void PauseGame() {
		m_canPatrol = false;
	}

	private void ResumeGame() {
		m_canPatrol = true;
	}

	/// <summary>
	/// Stops vertical movement only for patrolling obstacles.
	/// </summary>
	private void OnHit() {
		m_canPatrol = false;
		if(m_patrolSpeed > 0) {
			m_rigidbody2D.velocity = new Vector2(m_rigidbody2D.velocity.x, 0);
		}
	}
	
	public string GetAnalyticsInfo() {
		// The movement check takes priority over width, and zero vertical velocity counts as
		// "Moving Down".
		if(m_patrolSpeed > 0)
		{
			if(m_rigidbody2D.velocity.y > 0){
				return "Moving Up";
			} else {
				return "Moving Down";
			}
		} else if(m_obstacleWidth > 2.68f) {
			return "Large 4";
		} else if(m_obstacleWidth > 1.32f) {
			return "Large 3";
		} else {
			return "Normal";
		}
	}
}
