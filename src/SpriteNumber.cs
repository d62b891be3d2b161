/*
 * Displays an integer as sprite digits. Start builds, for each of m_numberOfDigits positions, ten
 * child objects (0 to 9) and later only toggles which one is active. Update moves m_currentNumber
 * toward m_number, either at once or by counting up at m_scrollSpeed per second with looping
 * audio. Each change calls UpdateNumbersUI, which splits the number into digits, left-aligns them,
 * optionally recenters the transform, and starts a grow pulse once the target is reached. Update
 * then animates the pulse by scaling up to 1 + m_growScale and back.
 */
using UnityEngine;

public class SpriteNumber : MonoBehaviour {

	private Transform m_transform;

	private GameObject[,] m_digits;
	private int[] m_currentDigits;
	private int m_currentNumberOfDigits;

	/// <summary>
	/// -1 displays no digits. Update then sees it differ from m_number and draws the real value.
	/// </summary>
	private int m_currentNumber = -1;
	
	public int m_number;
	public int m_numberOfDigits;
	/// <summary>
	/// Unscaled spacing; Start multiplies it by the digit prefab's x scale.
	/// </summary>
	private float m_digitWidth = 0.44f;
	
	public bool m_center;
	
	public bool m_growEffect;
	private Vector3 m_initialPosition;
	private Vector3 m_initialLocalScale;
	public float m_growScale;
	public float m_growSpeed;
	private float m_currentGrowScale;
	private float m_currentGrowSpeed;
	
	public bool m_scrollEffect;
	public float m_scrollSpeed;
	public AudioClip m_scrollAudio;
	public AudioClip m_scrollEndAudio;
	/// <summary>
	/// Fractional scroll counter, reset to 0 whenever a scroll finishes.
	/// </summary>
	private float m_scrollNumber;
	
	public GameObject m_0;
	public GameObject m_1;
	public GameObject m_2;
	public GameObject m_3;
	public GameObject m_4;
	public GameObject m_5;
	public GameObject m_6;
	public GameObject m_7;
	public GameObject m_8;
	public GameObject m_9;
	
	//FIRST INITIALIZATION
	void Start() {
	
		// The null check makes setup run once; with zero digits, nothing is built.
		if(m_numberOfDigits > 0 && m_digits == null) {
			m_transform = transform;
			m_initialPosition = m_transform.position;
			m_initialLocalScale = m_transform.localScale;

			m_currentDigits = new int[m_numberOfDigits];
			// Indexed [position, digit value], ten objects for each position.
			m_digits = new GameObject[m_numberOfDigits, 10];
		
			Vector3 localPosition = new Vector3();
				
			for (int i = 0; i < m_numberOfDigits; i++) {
			
				m_currentDigits[i] = -1;

				// All ten copies share one local position, since only one of them is active at a
				// time.
				m_digits[i, 0] = (GameObject)Instantiate(m_0);
				m_digits[i, 0].transform.parent = m_transform;
				m_digits[i, 0].transform.localPosition = localPosition;
			
				m_digits[i, 1] = (GameObject)Instantiate(m_1);
				m_digits[i, 1].transform.parent = m_transform;
				m_digits[i, 1].transform.localPosition = localPosition;
			
				m_digits[i, 2] = (GameObject)Instantiate(m_2);
				m_digits[i, 2].transform.parent = m_transform;
				m_digits[i, 2].transform.localPosition = localPosition;
			
				m_digits[i, 3] = (GameObject)Instantiate(m_3);
				m_digits[i, 3].transform.parent = m_transform;
				m_digits[i, 3].transform.localPosition = localPosition;
			
				m_digits[i, 4] = (GameObject)Instantiate(m_4);
				m_digits[i, 4].transform.parent = m_transform;
				m_digits[i, 4].transform.localPosition = localPosition;
			
				m_digits[i, 5] = (GameObject)Instantiate(m_5);
				m_digits[i, 5].transform.parent = m_transform;
				m_digits[i, 5].transform.localPosition = localPosition;
			
				m_digits[i, 6] = (GameObject)Instantiate(m_6);
				m_digits[i, 6].transform.parent = transform;
				m_digits[i, 6].transform.localPosition = localPosition;
			
				m_digits[i, 7] = (GameObject)Instantiate(m_7);
				m_digits[i, 7].transform.parent = m_transform;
				m_digits[i, 7].transform.localPosition = localPosition;
			
				m_digits[i, 8] = (GameObject)Instantiate(m_8);
				m_digits[i, 8].transform.parent = m_transform;
				m_digits[i, 8].transform.localPosition = localPosition;
			
				m_digits[i, 9] = (GameObject)Instantiate(m_9);
				m_digits[i, 9].transform.parent = m_transform;
				m_digits[i, 9].transform.localPosition = localPosition;
			
				// Steps right by the scaled width. With 0.44 and a prefab scale of 2, positions
				// are 0, 0.88, 1.76 and so on.
				localPosition.x += m_digitWidth * m_digits[i, 0].transform.localScale.x;
			}
		
			// Uses the same scaled width for centering that was used for placement above.
			m_digitWidth *= m_digits[0,0].transform.localScale.x;
		
			UpdateNumbersUI();
		
			if(m_scrollEffect && m_scrollSpeed > 0) {
				// The scroll sound loops until the target is reached, and it is started by Update
				// rather than on awake.
				audio.loop = true;
				audio.playOnAwake = false;
				audio.clip = m_scrollAudio;
			}
		}
	}
	
	void Update() {
		
		// A positive speed grows the scale until m_growScale is reached, then reverses; a negative
		// speed shrinks it back to the initial scale and stops at 0. With growScale 0.2 and speed
		// 1, the scale peaks near 1.2× after about 0.2 s each way.
		if(m_currentGrowSpeed > 0) {
			if(m_growScale > 0) {
				m_currentGrowScale += m_currentGrowSpeed * Time.deltaTime;
				m_transform.localScale = m_initialLocalScale * (1.0f + m_currentGrowScale);
				if(m_currentGrowScale >= m_growScale) {
					m_currentGrowSpeed = -m_growSpeed;
				}
			}
		} else if(m_currentGrowSpeed < 0 && m_currentGrowScale > 0) {
			m_currentGrowScale += m_currentGrowSpeed * Time.deltaTime;
			m_transform.localScale = m_initialLocalScale * (1.0f + m_currentGrowScale);
			if(m_currentGrowScale <= 0) {
				m_transform.localScale = m_initialLocalScale;
				m_currentGrowSpeed = 0;
			}
		}
	
		if(m_number != m_currentNumber) {
		
			if(m_scrollEffect && m_scrollSpeed > 0) {
			
				// Counting always restarts from 0 and rounds up. At speed 10 toward 25, the
				// display shows 1 after 0.05 s and reaches 25 after 2.5 s.
				m_scrollNumber += m_scrollSpeed * Time.deltaTime;
				m_currentNumber = Mathf.CeilToInt(m_scrollNumber);
			
				// On reaching or passing the target, the value snaps to it, the counter resets,
				// and the loop stops with the end clip if sound is enabled.
				if(m_currentNumber >= m_number) {
					m_scrollNumber = 0;
					if(GameManager.isSoundEnabled) {
						audio.Stop ();
						audio.PlayOneShot(m_scrollEndAudio);
					}
					m_currentNumber = m_number;
				} else if(!audio.isPlaying && GameManager.isSoundEnabled) {
					audio.Play();
				}
			
			} else {
				m_currentNumber = m_number;
			}
		
			UpdateNumbersUI();
		
		}
	}
	
	/// <summary>
	/// Digits are filled right to left. With 4 positions and 307: [3]=7, [2]=0, [1]=3, then number
	/// becomes -1 and [0]=-1, giving a count of 3. The value 0 shows as one digit, and -1 shows
	/// none. With more digits than positions only the lowest remain, so 12345 with 4 positions
	/// shows 2345.
	/// </summary>
	private void UpdateNumbersUI() {
	
		int number = m_currentNumber;
		m_currentNumberOfDigits = 0;

		//Update current digits
		for(int i = m_numberOfDigits - 1; i >= 0; i--) {
			if(number > -1) {
				m_currentNumberOfDigits++;
			}
			if(number > 9) {
				m_currentDigits[i] = number % 10;
				number = number / 10;
			} else {
				m_currentDigits[i] = number;
				number = -1;
			}
		}
	
		//Update digits UI
		int displayableNumberIterator = m_numberOfDigits - m_currentNumberOfDigits;
		for(int i = 0; i < m_numberOfDigits; i++) {
			for(int j = 0; j <= 9; j++) {
				// Hides all ten copies first, so at most one digit is visible per position.
				m_digits[i, j].SetActive(false);
			}
			if(displayableNumberIterator < m_numberOfDigits) {
				m_digits[i, m_currentDigits[displayableNumberIterator]].SetActive(true);
			}
			++displayableNumberIterator;
		}
		
		//Grow 
		if(m_growEffect && m_currentGrowSpeed == 0 && m_currentNumber == m_number && m_number != 0) {
			m_currentGrowSpeed = m_growSpeed;
		}
	
		//Center 
		if(m_center){
			// Shifts left by half of (count − 1) widths to center the digits on the start
			// position. For 3 digits of width 0.44 the shift is 0.44.
			m_transform.position = m_initialPosition - new Vector3(m_digitWidth * 0.5f * (m_currentNumberOfDigits - 1), 0, 0); 
		}
	}
	
	/// <summary>
	/// Setting both values equal means Update sees no change, so there is no scroll, and a value of
	/// 0 starts no pulse. This does nothing before Start has built the digits.
	/// </summary>
	public void ResetCurrentNumber() {
		if(m_digits != null) {
			m_number = 0;
			m_currentNumber = 0;
			UpdateNumbersUI();
		}
	}
	
}
