using UnityEngine;

/// <summary>
/// Fire barrier obstacle. ScrollingObstacle calls OnResetLevel each time it places the barrier
/// again, which puts it at a random height inside the play area.
/// </summary>
public class FireTowerObstacleBehaviour : MonoBehaviour {

	private float m_halfPlayAreaHeight = 3;

	public void OnResetLevel() {
		float offsetY = Random.Range(-m_halfPlayAreaHeight, m_halfPlayAreaHeight);
		transform.position = new Vector3(transform.position.x, offsetY, transform.position.z);
	}
}
