/*
 * Persists player settings, currency, clover count, best score, selected character and tutorial
 * state through PlayerPrefs, keeping a cached copy of each in fields. Most values follow one
 * pattern: Save(value) updates the cache and writes it, Save() writes the cache as it is, Load
 * reads storage into the cache and returns it, and Get returns the cache without touching storage.
 * The shared accessor creates the component on a new GameObject on first use, so none has to be
 * placed in a scene. Keys are the field names, and booleans are stored as ints.
 */
using UnityEngine;

public class SaveDataManager : MonoBehaviour {
	
	protected static SaveDataManager m_shared = null;
	public static SaveDataManager shared {
		get {
			if( m_shared == null )
			{
				// AddComponent runs Awake at once, which already registers the new instance and
				// keeps it across scene loads.
				GameObject save_data_manager = new GameObject("SaveDataManager");

				m_shared = save_data_manager.AddComponent<SaveDataManager>();
			}

			if ( m_shared == null ) {
				Debug.LogError("Error SaveDataManager is not generated!!");
			}
			return m_shared;
		}
	}
	
	protected int m_char_category;
	/// <summary>
	/// Maps the raw values 0, 1 and 2 to three categories and anything else to NONE with a warning;
	/// this mapping is separate from the enum cast used by Get_character_category.
	/// </summary>
	protected enCHAR_CATEGORY CharCategory {
		get {
			if (m_char_category == 0)
				return enCHAR_CATEGORY.KUNGCAT;
			else if (m_char_category == 1)
				return enCHAR_CATEGORY.RIVAL;
			else if (m_char_category == 2)
				return enCHAR_CATEGORY.KUNG_SISTER;
			else
			{
				Debug.LogWarning("m_char_category have wrong value");
				return enCHAR_CATEGORY.NONE;
			}
		}
		set {
		}
	}
	protected int m_i_gem_money;
	protected int m_i_ruby_money;
	
	protected int m_i_clover_count;
	
	protected int m_i_best_score ;
	
	/// <summary>
	/// These defaults hold until a Load call replaces them: full volume, both sound kinds on and
	/// messages on.
	/// </summary>
	protected float m_f_sound_volume = 1.0f;
	protected int m_is_on_effect_sound = 1;
	protected int m_is_on_background_sound = 1;
	protected int m_is_message_send = 1;
	
	protected bool m_is_tutorial_state = true;
	
	private void Awake()
	{
		// Only the first instance survives scene loads and is registered as shared; a later copy
		// is neither kept alive nor registered.
		if ( m_shared == null || m_shared == this ) {
			DontDestroyOnLoad(gameObject);
			m_shared = this;
		}
	}
	
	public void Save_sound_volume() {
		PlayerPrefs.SetFloat("m_f_sound_volume", m_f_sound_volume);
	}
	public void Save_sound_volume(float _volume) {
		m_f_sound_volume = _volume;
		Save_sound_volume();
	}
	
	public float Load_sound_volume() {
		// Load methods overwrite the cached value with the stored one; an unsaved volume loads
		// as 1.
		m_f_sound_volume = PlayerPrefs.GetFloat("m_f_sound_volume", 1.0f);
		return m_f_sound_volume;
	}
	
	public float Get_sound_volume() {
		return m_f_sound_volume;
	}
	
	public void Save_sound_effect_onoff() {
		PlayerPrefs.SetInt("m_is_on_effect_sound", m_is_on_effect_sound);
	}
	public void Save_sound_effect_onoff(bool _is_onoff) {
		if (_is_onoff)
			m_is_on_effect_sound = 1;
		else
			m_is_on_effect_sound = 0;
		
		Save_sound_effect_onoff();
	}
	
	public bool Load_sound_effect_onoff() {
		// Stored as 1 for on, 0 for off; a missing key reads as on.
		m_is_on_effect_sound = PlayerPrefs.GetInt("m_is_on_effect_sound", 1);
		return Get_sound_effect_onoff();
	}
	
	public bool Get_sound_effect_onoff() {
		// Any nonzero stored value counts as on.
		if (m_is_on_effect_sound == 0)
			return false;
		else
			return true;
	}
	
	public void Save_sound_background_onoff() {
		PlayerPrefs.SetInt("m_is_on_background_sound", m_is_on_background_sound);
	}
	public void Save_sound_background_onoff(bool _is_onoff) {
		if (_is_onoff)
			m_is_on_background_sound = 1;
		else
			m_is_on_background_sound = 0;
		
		Save_sound_background_onoff();
	}
	
	public bool Load_sound_background_onoff() {
		// A missing key reads as on here too.
		m_is_on_background_sound = PlayerPrefs.GetInt("m_is_on_background_sound", 1);
		return Get_sound_background_onoff();
	}
	
	public bool Get_sound_background_onoff() {
		if (m_is_on_background_sound == 0)
			return false;
		else
			return true;
	}
	
	public void Save_message_send_onoff() {
		PlayerPrefs.SetInt("m_is_message_send", m_is_message_send);
	}
	public void Save_message_send_onoff(bool _is_onoff) {
		if (_is_onoff)
			m_is_message_send = 1;
		else
			m_is_message_send = 0;
		
		Save_message_send_onoff();
	}
	
	public bool Load_message_send_onoff() {
		m_is_message_send = PlayerPrefs.GetInt("m_is_message_send", 1);
		return Get_message_send_onoff();
	}
	
	public bool Get_message_send_onoff() {
		if (m_is_message_send == 0)
			return false;
		else
			return true;
	}
	
	public void Save_character_category()
	{
		PlayerPrefs.SetInt( "m_char_category", m_char_category );
	}
	public void Save_character_category(enCHAR_CATEGORY _char_category)
	{
		m_char_category = (int)_char_category;
		Save_character_category();
	}
	public enCHAR_CATEGORY Load_character_category()
	{
		// GetInt returns 0 for a missing key, and 0 is then replaced by 1, so a fresh install and
		// a saved 0 both load as category value 1.
		m_char_category = PlayerPrefs.GetInt( "m_char_category" );
		if( m_char_category == 0 )
			m_char_category = 1;

		return Get_character_category();
	}
	
	public enCHAR_CATEGORY Get_character_category()
	{
		// A plain cast of the stored int, so unlike CharCategory, out-of-range values pass through
		// unchanged.
		return (enCHAR_CATEGORY)m_char_category;
	}
	
	
	public void Save_user_money()
	{
		// Both currencies are written together on every save.
		PlayerPrefs.SetInt( "m_i_gem_money", m_i_gem_money );
		PlayerPrefs.SetInt( "m_i_ruby_money", m_i_ruby_money );
	}
	public void Save_user_money(int _gem, int _ruby)
	{
		m_i_gem_money = _gem;
		m_i_ruby_money = _ruby;
		
		Save_user_money();
	}
	
	public void Save_clover_count()
	{
		PlayerPrefs.SetInt( "m_i_clover_count", m_i_clover_count );
	}
	public void Save_clover_count(int _clover_count)
	{
		m_i_clover_count = _clover_count;
		
		Save_clover_count();
	}
	public int Load_clover_count()
	{
		// A missing key loads as 0.
		m_i_clover_count = PlayerPrefs.GetInt( "m_i_clover_count" );
		return Get_clover_count();
	}
	public int Get_clover_count()
	{
		return m_i_clover_count;
	}
	
	public void Save_best_score()
	{
		PlayerPrefs.SetInt( "m_i_best_score", m_i_best_score );
	}
	public void Save_best_score(int _best_score)
	{
		m_i_best_score = _best_score;
		
		Save_best_score();
	}
	public int Load_best_score()
	{
		// A missing key loads as 0, so a first run reports a best score of 0.
		m_i_best_score = PlayerPrefs.GetInt( "m_i_best_score" );
		return Get_best_score();
	}
	public int Get_best_score()
	{
		return m_i_best_score;
	}
	
	public void Save_tutorial_state( bool _is_state )
	{
		m_is_tutorial_state = _is_state;
		
		// Stored inverted: true is written as 0 and false as 1.
		if( m_is_tutorial_state == true )
			PlayerPrefs.SetInt( "m_is_tutorial_state", 0 );
		else
			PlayerPrefs.SetInt( "m_is_tutorial_state", 1 );
	}
	
	public bool Load_tutorial_state() 
	{
		// Because GetInt yields 0 for a missing key, a fresh install loads as true.
		if( PlayerPrefs.GetInt( "m_is_tutorial_state" ) == 0 )
			m_is_tutorial_state = true;
		else
			m_is_tutorial_state = false;
		
		return m_is_tutorial_state;
	}
	
}
