/*
 * Toggles a checkbox sprite between on and off images and keeps the state in PlayerPrefs under
 * m_checkboxKey. Each click flips and saves the value, raises OnCheckboxChanged, then raises
 * OnMusic or OnSound when the key is "MusicEnabled" or "SoundEnabled".
 */
using UnityEngine;

public class SpriteCheckBoxBehaviour : MonoBehaviour {

	public delegate void CheckAction(bool isChecked);
	public static event CheckAction OnCheckboxChanged;
	
	public delegate void MusicAction(bool isEnabled);
	public static event MusicAction OnMusic;
	
	public delegate void SoundAction(bool isEnabled);
	public static event SoundAction OnSound;

	public string m_checkboxKey;
	public Sprite m_onSprite;
	public Sprite m_offSprite;

	private bool m_isChecked = false;
	private SpriteRenderer m_spriteRenderer;

	public bool m_isPausable = true;
	
	void Start() {
		m_spriteRenderer = GetComponent<SpriteRenderer>();
		// A missing key defaults to 1, so a new checkbox starts checked.
		m_isChecked = PlayerPrefs.GetInt(m_checkboxKey, 1) != 0;
		m_spriteRenderer.sprite = m_isChecked ? m_onSprite : m_offSprite;
	}
	
	void OnMouseUpAsButton() {
	
		if(m_isPausable && GameManager.isPaused) {
			return;
		}
	
		m_isChecked = !m_isChecked;
		
		PlayerPrefs.SetInt(m_checkboxKey, m_isChecked ? 1 : 0);
		// Written to disk right away, so the choice survives even if the app is killed.
		PlayerPrefs.Save();

		m_spriteRenderer.sprite = m_isChecked ? m_onSprite : m_offSprite;
		
		if(OnCheckboxChanged != null) {
			OnCheckboxChanged(m_isChecked);
		}
		
		// Key-specific events fire after the general change event; any other key raises only
		// OnCheckboxChanged.
		if(m_checkboxKey.CompareTo("MusicEnabled") == 0) {
			if(OnMusic != null) {
				OnMusic(m_isChecked);
			}
		} else if(m_checkboxKey.CompareTo("SoundEnabled") == 0) {
			if(OnSound != null) {
				OnSound(m_isChecked);
			}
		}
	}
}
