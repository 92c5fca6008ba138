/*
 * Plays game sound effects from prefab GameObjects set in the inspector, each carrying an
 * AudioSource that is started directly. Awake registers the singleton, builds the lookup lists and
 * instantiates the selected character's three hit sounds from Resources. Every effect goes through
 * playGameObject, which skips null objects, obeys the static IsEffectSound switch, scales by
 * Volume and keeps the two most recently started sources in a queue, so a third sound stops the
 * oldest. Background music takes a separate static path that creates one persistent object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

	public static SoundManager shared;

	public GameObject m_step_sound1;
	public GameObject m_step_sound2;
	public GameObject m_step_sound3;

	public GameObject m_turn_sound1;
	public GameObject m_turn_sound2;
	
	public GameObject m_jump_sound1;
	public GameObject m_jump_sound2;
	public GameObject m_jump_sound3;
	
	public GameObject m_hit;
	
	public GameObject m_wildboar;
	
	public GameObject m_gameOver;
	public GameObject m_goodjob;
	
	protected GameObject m_char_cry0;
	protected GameObject m_char_cry1;
	protected GameObject m_char_cry2;

	public GameObject m_itemPoint0;
	public GameObject m_itemPoint1;
	public GameObject m_itemPoint2;
	public GameObject m_itemPoint3;
	public GameObject m_itemPoint4;

	protected AudioClip clip;

	protected int m_sound_index1;
	protected int m_sound_index2;
	protected int m_sound_index3;

	protected List<GameObject> m_list_step1 = new List<GameObject>();
	protected List<GameObject> m_list_step2 = new List<GameObject>();
	protected List<GameObject> m_list_step3 = new List<GameObject>();

	protected List<GameObject> m_list_itemPoint = new List<GameObject>();

	protected int m_list_step_count = 5;
	
	/// <summary>
	/// Static, so one switch gates effects for every instance.
	/// </summary>
	public static bool IsEffectSound = true;

	public float Volume = 1.0f;

	/// <summary>
	/// Sources started most recently, oldest first; playGameObject keeps it at two entries.
	/// </summary>
	protected Queue<AudioSource> m_que_playSound = new Queue<AudioSource>();

	void Awake () {
		shared = this;

		loadResource();
	}

	void Start () {
	}

	/// <summary>
	/// Called from Awake, so SystemConfigPanel.shared must already be set when this runs.
	/// </summary>
	void loadResource()
	{
		for( int i=0; i<m_list_step_count; ++i ) {
			// Adds the same reference m_list_step_count times; no copies are made.
			m_list_step1.Add( m_step_sound1 );
			m_list_step2.Add( m_step_sound2 );
		}

		m_list_itemPoint.Add( m_itemPoint0 );
		m_list_itemPoint.Add( m_itemPoint1 );
		m_list_itemPoint.Add( m_itemPoint2 );
		m_list_itemPoint.Add( m_itemPoint3 );
		m_list_itemPoint.Add( m_itemPoint4 );
		
		string determine_char = string.Empty;

		if ( SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.KUNGCAT )
			determine_char = "KungCat";
		else if (SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.RIVAL)
			determine_char = "Rival";
		else if (SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.KUNG_SISTER)
			determine_char = "KungSister";
		else if ( SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.LION )
			determine_char = "Lion";
		else if ( SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.MONKEY )
			determine_char = "Monkey";
		
		// An unrecognised character loads no hit sounds, so the cry fields stay null and
		// PlayCrySound then plays nothing.
		if (determine_char != string.Empty)
		{
			// Paths follow Character/Sound/<name>/CharacterHitSound1 to 3.
			Object char_hit_sound0 = Resources.Load( "Character/Sound/" + determine_char +"/CharacterHitSound1" );
			Object char_hit_sound1 = Resources.Load( "Character/Sound/" + determine_char + "/CharacterHitSound2" );
			Object char_hit_sound2 = Resources.Load( "Character/Sound/" + determine_char + "/CharacterHitSound3" );
			
			if( char_hit_sound0 != null )
			{
				// Parented under this object so each instance is destroyed along with it.
				m_char_cry0 = (GameObject)Instantiate(char_hit_sound0);
				m_char_cry0.transform.parent = this.transform;
			}
			
			if( char_hit_sound1 != null )
			{
				m_char_cry1 = (GameObject)Instantiate(char_hit_sound1);
				m_char_cry1.transform.parent = this.transform;
			}
			if( char_hit_sound2 != null )
			{
				m_char_cry2 = (GameObject)Instantiate(char_hit_sound2);
				m_char_cry2.transform.parent = this.transform;
			}
		}
	}

	/// <summary>
	/// Clones a prefab under this object; a null input returns null.
	/// </summary>
	protected GameObject init_intantiate( GameObject _g ) {
		if ( _g == null ) {
			return null;
		}

		GameObject ret_g = (GameObject)GameObject.Instantiate( _g );	
		ret_g.transform.parent = this.transform;

		return ret_g;
	}
	
	public void PlayStepSound() {	
		// Range(0,100) gives 100 values, 50 even and 50 odd, so each list is equally likely.
		int rand_step = UnityEngine.Random.Range( 0 , 100 ) % 2;

		if ( rand_step == 0 ) {
			m_sound_index1 = m_sound_index1++ % m_list_step_count;

			// Guards against a list shorter than m_list_step_count.
			if ( m_sound_index1 < m_list_step1.Count ) {
				playGameObject( m_list_step1[m_sound_index1], 0.1f);
			}

		}else if ( rand_step == 1 ) {
			m_sound_index2 = m_sound_index2++ % m_list_step_count;

			if ( m_sound_index2 < m_list_step2.Count ) {
				playGameObject( m_list_step2[m_sound_index2], 0.1f);
			}
		}
	}

	public void PlayTurnSound() {
		if (UnityEngine.Random.Range(0, 100) % 2 == 0)
		{
			playGameObject (m_turn_sound1, 0.2f);
		}
		else
		{
			playGameObject (m_turn_sound1, 0.2f);
		}
	}
	
	public void PlayJumpSound() {
		// Jumping reuses the character cry.
		PlayCrySound();
	}

	public void PlayHitSound() {
		playGameObject (m_hit, 0.4f);
	}

	public void PlayCrySound() {
		// Of the 100 values, 34 give 0 and 33 each give 1 and 2, so the first cry is slightly more
		// frequent.
		int crySoundType = UnityEngine.Random.Range (0, 100) % 3;
		
		if (crySoundType == 0) 
		{
			playGameObject (m_char_cry0, 1.0f);
		}
		else if (crySoundType == 1) 
		{
			playGameObject (m_char_cry1, 1.0f);
		}
		else
		{
			playGameObject (m_char_cry2, 1.0f);
		}
	}
	
	public void PlayWildBoarSound() {
		playGameObject (m_wildboar, 0.7f);
	}
	public void PlayItemPointSound() {
		if ( m_list_itemPoint.Count <= 0 )
			return;

		int index = 0;
		if ( PointManager.shared != null ) {
			// The hit event count picks the sound, clamped to the list: 0 plays the first, and 7
			// plays the fifth.
			index = Mathf.Clamp( PointManager.shared.GetHitEventCount(), 0, m_list_itemPoint.Count-1 );
		}
		playGameObject( m_list_itemPoint[index], 1.0f );
	}

	public void PlayGameOver() {
		playGameObject (m_gameOver, 1.0f);
	}
	
	public void PlayGoodJob() {
		playGameObject (m_goodjob, 1.0f);
	}

	public static void PlayMainBGM() {
		// The instance is renamed InGame_BGM so later calls find it and create nothing.
		if( !GameObject.Find( "InGame_BGM" ) )
		{
			GameObject bgmPrefab = (GameObject)GameObject.Instantiate(Resources.Load("BGM/InGame_BGM"));
			
			if( bgmPrefab != null )
				bgmPrefab.name = "InGame_BGM";
			else
				Debug.Log("BGM have problem");
			
			// Kept across scene loads.
			GameObject.DontDestroyOnLoad( bgmPrefab );
			
			// Plays when m_is_bgm is 0 or missing, and stops for any other value.
			int is_bgm = PlayerPrefs.GetInt( "m_is_bgm" );
			
			if( is_bgm == 0 )
				bgmPrefab.audio.Play();
			else
				bgmPrefab.audio.Stop();
		}
	}

	protected void playGameObject( GameObject _g, float _volume_percent ) {
		if ( _g == null ) {
			return;
		}

		if ( IsEffectSound == false ) {
			return;
		}

		// The percent is clamped to 0..1 before scaling: with Volume 0.5 and 0.4 the source gets
		// 0.2, and 1.5 is treated as 1.
		_volume_percent = Mathf.Clamp( _volume_percent, 0.0f, 1.0f );

		AudioSource audio = _g.GetComponent<AudioSource>();
		if ( audio != null ) {
			// With two sources already tracked, the oldest is removed and stopped if still playing
			// before the new one starts, so the queue never grows past two.
			if ( m_que_playSound.Count >= 2 ) {
				AudioSource tempPlaySoundAudio = m_que_playSound.Dequeue();

				if ( tempPlaySoundAudio.isPlaying == true ) {
					tempPlaySoundAudio.Stop();
				}
			}

			audio.volume = Volume * _volume_percent;
			audio.Play();

			m_que_playSound.Enqueue( audio );

			Debug.Log ("---------------------------------------");

			foreach (AudioSource a in m_que_playSound) {
				Debug.Log("a = " + a);
			}
		}
	}

	public void Play() {
	}
	
	void Update () {
	}
}
