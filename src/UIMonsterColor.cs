/*
 * Sets the Animator integer "Color" to m_colorID in Start, and again on every later enable; the
 * first OnEnable runs before Start, while m_animator is still null.
 */
using UnityEngine;

public class UIMonsterColor : MonoBehaviour {
	
	private Animator m_animator;

	private int m_colorHash = Animator.StringToHash("Color");
	public int m_colorID;

	void Start () {
		m_animator = GetComponent<Animator>();
		if(m_animator) {
			m_animator.SetInteger(m_colorHash, m_colorID);
		}
	}
	
	void OnEnable() {
		if(m_animator) {
			m_animator.SetInteger(m_colorHash, m_colorID);
		}
	}
}
