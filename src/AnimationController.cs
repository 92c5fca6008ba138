/*
 * Wraps a Unity Animation component so the clips listed in AnimList are loaded from Resources by
 * name and can be played by that name or by an enANIM_SUDO_NAME alias, each with its own duration,
 * wrap and interruption rules. Awake builds the lookup tables and per-clip event lists. Each
 * successful Play adds an NTAnimationPlay entry, and Update advances it every frame with
 * Time.deltaTime. NTAnimationPlay keeps the elapsed time and a cursor into a time-sorted
 * NTAnimationEvent list, and fires each callback once its time is reached. Looping clips run on
 * layer 0 and one-shots on layer 1. A counter of active one-shots keeps looping clips from firing
 * their events while any one-shot runs.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Per-clip configuration edited in the inspector. Awake replaces a Duration of 0 with the loaded
/// clip's length, and for clips that neither loop nor ping-pong, Play rescales playback speed so
/// the clip fills Duration.
/// </summary>
[System.Serializable]
public class NTAnimationSetting
{
	public float StartTime = 0.0f;
	public float Duration = 0.0f;
	public float Speed = 1.0f;
	public bool NoInterrupt = false;
	public WrapMode Wrap = WrapMode.Once;
	public string Name = string.Empty;
	public enANIM_SUDO_NAME SudoName = enANIM_SUDO_NAME.NONE;
}

/// <summary>
/// Runtime state for one playing clip: the elapsed time plus a cursor into the clip's event list,
/// both advanced only through TickCounter.
/// </summary>
public class NTAnimationPlay
{
	public NTAnimationSetting anim_setting = null;
	/// <summary>
	/// Moving cursor: the next event not yet fired.
	/// </summary>
	protected LinkedListNode<NTAnimationEvent> m_evt_node = null;
	/// <summary>
	/// Start of the event list, used to rewind the cursor when a looping play wraps.
	/// </summary>
	protected LinkedListNode<NTAnimationEvent> m_evt_node_origin = null;

	private float time_lap = 0.0f;

	public NTAnimationPlay(NTAnimationSetting _setting)
	{
		if (_setting != null)
		{
			time_lap = 0.0f;
			anim_setting = _setting;
		}
	}

	/// <summary>
	/// Setting points both the cursor and the rewind point at the same node; reading returns the
	/// rewind point, not the current cursor.
	/// </summary>
	public LinkedListNode<NTAnimationEvent> evt_node
	{
		set
		{
			m_evt_node_origin = m_evt_node = value;
		}
		get
		{
			return m_evt_node_origin;
		}
	}

	public float PlayTime
	{
		get
		{
			return time_lap;
		}
	}

	/// <summary>
	/// Adds time_delta and returns true once the elapsed time exceeds Duration; with _is_event,
	/// events whose time has been reached fire in list order. Example: with Duration 1.0 and events
	/// at 0.3 and 0.7, a tick of 0.5 fires the 0.3 event and leaves the cursor on 0.7; a further
	/// tick of 0.6 reaches 1.1, fires 0.7 and returns true.
	/// </summary>
	public bool TickCounter(float time_delta, bool _is_event)
	{
		time_lap += time_delta;

		if (time_lap > anim_setting.Duration)
		{
			if (_is_event)
			{
				// Past the end, every event still ahead of the cursor fires at once, so a large
				// final step skips none of them.
				while (m_evt_node != null)
				{
					if (m_evt_node.Value.dele != null)
					{
						m_evt_node.Value.dele();
					}
					m_evt_node = m_evt_node.Next;
				}
			}

			// Looping plays rewind the cursor and clock but still return true. Events left unfired
			// before the rewind, because _is_event was false, are not fired for that cycle.
			if (anim_setting.Wrap == WrapMode.Loop)
			{
				m_evt_node = m_evt_node_origin;
				time_lap = 0.0f;
			}
			return true;
		}
		else
		{
			
			if (_is_event)
			{
				while (m_evt_node != null)
				{
					// The list is sorted by evt_time, so the first future event ends the scan; an
					// event exactly at time_lap fires.
					if (m_evt_node.Value.evt_time > time_lap)
					{
						break;
					}

					if (m_evt_node.Value.dele != null)
					{
						m_evt_node.Value.dele();
					}
					m_evt_node = m_evt_node.Next;
				}
			}
		}

		return false;
	}
}

/// <summary>
/// A callback and its time in seconds, relative to the clip's StartTime, as stored by AddAnimEvent.
/// </summary>
public class NTAnimationEvent
{
	public float evt_time = 0.0f;
	public NTAnimationEventDelegate dele = null;

	public NTAnimationEvent(float _time, NTAnimationEventDelegate _dele)
	{
		evt_time = _time;
		dele = _dele;
	}
}

public class AnimationController : MonoBehaviour
{

	/// <summary>
	/// Controllers keyed by GameObject name. A later object with the same name replaces the earlier
	/// entry, and other classes look controllers up here, for example under "KungCat".
	/// </summary>
	public static Dictionary<string, AnimationController> shared = new Dictionary<string, AnimationController>();

	public NTAnimationSetting[] AnimList = null;
	public string SubDirectoryName = string.Empty;


	/// <summary>
	/// Holds only the settings whose clip loaded, and every Play and query checks it first.
	/// </summary>
	protected Dictionary<string, NTAnimationSetting> list_anim = new Dictionary<string, NTAnimationSetting>();
	/// <summary>
	/// Active plays keyed by clip name, so each clip has at most one entry.
	/// </summary>
	protected Dictionary<string, NTAnimationPlay> playList = new Dictionary<string, NTAnimationPlay>();
	/// <summary>
	/// Names of NoInterrupt clips; Play consults this list and PlayForce does not.
	/// </summary>
	protected List<string> ignoreInterruptList = new List<string>();
	protected Dictionary<enANIM_SUDO_NAME, string> aniName_link_sudoName = new Dictionary<enANIM_SUDO_NAME, string>();
	/// <summary>
	/// Awake creates a list for every configured name, including names whose clip failed to load.
	/// </summary>
	protected Dictionary<string, LinkedList<NTAnimationEvent>> aniEvent = new Dictionary<string, LinkedList<NTAnimationEvent>>();

	protected string m_basepath_animation = "Character/Animation/";
	/// <summary>
	/// Counts non-looping plays that were started and have not yet finished or been stopped; it
	/// never drops below 0. While it is above 0, Update ticks looping plays without firing their
	/// events.
	/// </summary>
	protected int m_i_loopEventHolding = 0;

	/// <summary>
	/// Any clip already on the Animation component is removed first, so only clips from AnimList
	/// are available. Names in AnimList must be unique, and each alias other than NONE may name
	/// only one clip, because the dictionary Add calls throw on duplicates.
	/// </summary>
	void Awake()
	{
		if (shared.ContainsKey(this.gameObject.name))
		{
			shared.Remove(this.gameObject.name);
		}
		shared.Add(this.gameObject.name, this);

		//Animation connect
		Animation anim = GetComponent<Animation>();
		if (anim == null)
		{
			anim = gameObject.AddComponent<Animation>();
			if (anim == null)
			{
				Debug.LogError("Error!! Can not add Animation component!");
			}
		}

		if (anim != null)
		{
			foreach (AnimationState state in animation)
			{
				animation.RemoveClip(state.clip);
			}
		}

		//Registration ClipNames
		AnimationClip clip = null;

		// With no subdirectory nothing is registered, so every later Play returns at once.
		if (SubDirectoryName == string.Empty)
		{
			Debug.LogError("Animation Subdirectory is not determined!");
			return;
		}

		foreach (NTAnimationSetting setting in AnimList)
		{
			// Clips load from Character/Animation/<SubDirectoryName>/<Name> under a Resources
			// folder.
			clip = Resources.Load(m_basepath_animation + SubDirectoryName + "/" + setting.Name) as AnimationClip;
			if (clip != null)
			{
				animation.AddClip(clip, setting.Name);
				list_anim.Add(setting.Name, setting);

				if (setting.NoInterrupt)
				{
					ignoreInterruptList.Add(setting.Name);
				}

				if (setting.Duration == 0.0f)
				{
					// Duration must be set before Play, which divides the clip length by it to get
					// the speed.
					setting.Duration = animation[setting.Name].length;
				}

				if (setting.SudoName != enANIM_SUDO_NAME.NONE)
				{
					aniName_link_sudoName.Add(setting.SudoName, setting.Name);
				}
			}
			else
			{
				Debug.Log(setting.Name + " is not exist");
			}

			aniEvent.Add(setting.Name, new LinkedList<NTAnimationEvent>());
		}
	}

	/// <summary>
	/// An unknown alias logs a warning and returns the empty string, which the name-based overloads
	/// treat as not found.
	/// </summary>
	protected string getAnimNameFromSudoName(enANIM_SUDO_NAME _sudo_name)
	{
		if (aniName_link_sudoName.ContainsKey(_sudo_name))
		{
			return aniName_link_sudoName[_sudo_name];
		}
		else
		{
			Debug.LogWarning("[" + _sudo_name + "] no animation string!");
			return string.Empty;
		}
	}

	public NTAnimationSetting GetAnimInfo(enANIM_SUDO_NAME sudo_name)
	{
		string anim_name = getAnimNameFromSudoName(sudo_name);
		return GetAnimInfo(anim_name);
	}

	/// <summary>
	/// The empty name returns a fresh default setting; any other unregistered name throws from the
	/// dictionary indexer.
	/// </summary>
	public NTAnimationSetting GetAnimInfo(string anim_name)
	{
		if (anim_name == string.Empty)
		{
			return new NTAnimationSetting();
		}
		else
		{
			return list_anim[anim_name];
		}

	}

	public NTAnimationSetting GetAnimInfo(int index)
	{
		return GetAnimInfo(AnimList[index].Name);
	}

	public bool IsPlay(enANIM_SUDO_NAME _sudo_name)
	{
		return IsPlay(getAnimNameFromSudoName(_sudo_name));
	}

	public bool IsPlay(string _anim_name)
	{
		return playList.ContainsKey(_anim_name);
	}

	public void Play(enANIM_SUDO_NAME _sudo_name)
	{
		Play(getAnimNameFromSudoName(_sudo_name));
	}

	public void Play(string _anim_name)
	{
		if (!list_anim.ContainsKey(_anim_name))
		{
			return;
		}
		Play(_anim_name, list_anim[_anim_name].StartTime, list_anim[_anim_name].Speed);
	}

	public void Play_StartTime(enANIM_SUDO_NAME _sudo_name, float _start_time)
	{
		Play_StartTime(getAnimNameFromSudoName(_sudo_name), _start_time);
	}

	public void Play_StartTime(string _anim_name, float _start_time)
	{
		if (!list_anim.ContainsKey(_anim_name))
		{
			return;
		}
		Play(_anim_name, _start_time, list_anim[_anim_name].Speed);
	}

	public void Play_Speed(enANIM_SUDO_NAME _sudo_name, float _speed)
	{
		Play_Speed(getAnimNameFromSudoName(_sudo_name), _speed);
	}

	public void Play_Speed(string _anim_name, float _speed)
	{
		if (!list_anim.ContainsKey(_anim_name))
		{
			return;
		}
		Play(_anim_name, list_anim[_anim_name].StartTime, _speed);
	}

	public void Play(enANIM_SUDO_NAME _sudo_name, float _start_time, float _speed)
	{
		Play(getAnimNameFromSudoName(_sudo_name), _start_time, _speed);
	}

	/// <summary>
	/// Starts a clip unless it is blocked. A clip that is already playing restarts only after 80%
	/// of its Duration has elapsed, and a different clip is refused while any non-looping
	/// NoInterrupt clip is under 60% of its Duration. Example: with Duration 1.0, a play of the
	/// same clip at PlayTime 0.5 returns unchanged; at 0.85 the clip restarts.
	/// </summary>
	public void Play(string _anim_name, float _start_time, float _speed)
	{
		if (!list_anim.ContainsKey(_anim_name))
		{
			return;
		}

		if (playList.ContainsKey(_anim_name))
		{
			if (playList[_anim_name].PlayTime < list_anim[_anim_name].Duration * 0.8f)
			{
				return;
			}
		}
		else
		{
			foreach (NTAnimationPlay p in playList.Values)
			{
				//현재 재생중인 애니메이션이 no interrupt이고 재생 시간이 많이 남은 경우 재생하지 않음
				if (p.anim_setting.Wrap != WrapMode.Loop
					&& ignoreInterruptList.Contains(p.anim_setting.Name)
					&& p.PlayTime < (p.anim_setting.Duration * 0.6f))//no interrupt anim timelap
				{
					return;
				}
			}
		}

		if (playList.Count > 0)
		{
			List<NTAnimationPlay> remove_list = new List<NTAnimationPlay>();
			foreach (NTAnimationPlay p in new List<NTAnimationPlay>(playList.Values))
			{
				// A looping play keeps running under a new non-looping clip, which plays over it
				// on layer 1; in every other pairing the old play is ended.
				if ((p.anim_setting.Wrap == WrapMode.Loop)
					&& list_anim[_anim_name].Wrap != WrapMode.Loop)
				{

				}
				else
				{
					// The large tick pushes the play past its Duration, so its remaining events
					// fire before it is stopped and dropped. A looping play rewinds inside
					// TickCounter but still returns true, so it is removed here.
					if (p.TickCounter(9999.0f, true))
					{
						if (animation.IsPlaying(p.anim_setting.Name))
						{
							animation.Stop(p.anim_setting.Name);
						}

						if (m_i_loopEventHolding > 0)
						{
							m_i_loopEventHolding--;
						}
						remove_list.Add(p);
					}
				}
			}

			foreach (NTAnimationPlay rp in remove_list)
			{
				playList.Remove(rp.anim_setting.Name);
			}
		}

		// State settings go on the clip's AnimationState before Play. Loops go on layer 0 and
		// one-shots on layer 1, so the higher layer takes precedence while it plays.
		animation[_anim_name].time = _start_time;
		animation[_anim_name].speed = _speed;
		if (list_anim[_anim_name].Wrap == WrapMode.Loop)
		{
			animation[_anim_name].layer = 0;
		}
		else
		{
			animation[_anim_name].layer = 1;
		}
		animation[_anim_name].blendMode = AnimationBlendMode.Blend;
		animation[_anim_name].wrapMode = list_anim[_anim_name].Wrap;

		if (list_anim[_anim_name].Duration > 0.0f)
		{
			if (list_anim[_anim_name].Wrap != WrapMode.Loop
				&& list_anim[_anim_name].Wrap != WrapMode.PingPong)
			{
				// Stretches the clip to last exactly Duration and overrides _speed. Example: a
				// clip 2.0 s long with Duration 1.0 plays at speed 2.
				animation[_anim_name].speed = animation[_anim_name].length / list_anim[_anim_name].Duration;
			}
			// Only clips with a positive Duration get a play entry, and the event hookup below
			// indexes that entry.
			playList.Add(_anim_name, new NTAnimationPlay(list_anim[_anim_name]));
		}

		if (aniEvent.ContainsKey(_anim_name))
		{
			// The new play's cursor starts at the first event. If the list is empty here, the play
			// fires no events until the clip is played again.
			playList[_anim_name].evt_node = aniEvent[_anim_name].First;
		}

		// Paired with the decrements in Stop, Update and the force-end loops.
		if (animation[_anim_name].wrapMode != WrapMode.Loop)
		{
			m_i_loopEventHolding++;
		}

		animation.Play(_anim_name);
	}

	public void PlayForce(enANIM_SUDO_NAME _sudo_name)
	{
		PlayForce(getAnimNameFromSudoName(_sudo_name));
	}

	public void PlayForce(string _anim_name)
	{
		if (!list_anim.ContainsKey(_anim_name))
		{
			return;
		}
		PlayForce(_anim_name, list_anim[_anim_name].StartTime, list_anim[_anim_name].Speed);
	}

	/// <summary>
	/// Works like Play, except that NoInterrupt clips cannot block it and every active play,
	/// looping or not, is ended first. A clip that is already playing still restarts only after 80%
	/// of its Duration.
	/// </summary>
	public void PlayForce(string _anim_name, float _start_time, float _speed)
	{
		if (!list_anim.ContainsKey(_anim_name))
		{
			return;
		}

		if (playList.ContainsKey(_anim_name))
		{
			if (playList[_anim_name].PlayTime < list_anim[_anim_name].Duration * 0.8f)
			{
				return;
			}
		}

		if (playList.Count > 0)
		{
			List<NTAnimationPlay> remove_list = new List<NTAnimationPlay>();
			foreach (NTAnimationPlay p in new List<NTAnimationPlay>(playList.Values))
			{



				if (p.TickCounter(9999.0f, true))
				{
					if (animation.IsPlaying(p.anim_setting.Name))
					{
						animation.Stop(p.anim_setting.Name);
					}

					if (m_i_loopEventHolding > 0)
					{
						m_i_loopEventHolding--;
					}
					remove_list.Add(p);
				}
			}

			foreach (NTAnimationPlay rp in remove_list)
			{
				playList.Remove(rp.anim_setting.Name);
			}
		}

		animation[_anim_name].time = _start_time;
		animation[_anim_name].speed = _speed;
		if (list_anim[_anim_name].Wrap == WrapMode.Loop)
		{
			animation[_anim_name].layer = 0;
		}
		else
		{
			animation[_anim_name].layer = 1;
		}
		animation[_anim_name].blendMode = AnimationBlendMode.Blend;
		animation[_anim_name].wrapMode = list_anim[_anim_name].Wrap;

		if (list_anim[_anim_name].Duration > 0.0f)
		{
			if (list_anim[_anim_name].Wrap != WrapMode.Loop
				&& list_anim[_anim_name].Wrap != WrapMode.PingPong)
			{
				animation[_anim_name].speed = animation[_anim_name].length / list_anim[_anim_name].Duration;
			}
			playList.Add(_anim_name, new NTAnimationPlay(list_anim[_anim_name]));
		}

		if (aniEvent.ContainsKey(_anim_name))
		{
			playList[_anim_name].evt_node = aniEvent[_anim_name].First;
		}

		if (animation[_anim_name].wrapMode != WrapMode.Loop)
		{
			m_i_loopEventHolding++;
		}

		animation.Play(_anim_name);
	}

	public void Stop(enANIM_SUDO_NAME _sudo_name)
	{
		Stop(getAnimNameFromSudoName(_sudo_name));
	}

	/// <summary>
	/// Ends the named play without firing its remaining events; an unknown or empty name does
	/// nothing.
	/// </summary>
	public void Stop(string _name)
	{
		List<NTAnimationPlay> remove_list = new List<NTAnimationPlay>();
		foreach (NTAnimationPlay p in playList.Values)
		{
			if (_name == p.anim_setting.Name)
			{
				if (animation.IsPlaying(p.anim_setting.Name))
				{
					animation.Stop(p.anim_setting.Name);
				}
				if (p.anim_setting.Wrap != WrapMode.Loop && m_i_loopEventHolding > 0)
				{
					m_i_loopEventHolding--;
				}
				remove_list.Add(p);
			}
		}

		foreach (NTAnimationPlay rp in remove_list)
		{
			playList.Remove(rp.anim_setting.Name);
		}
	}

	/// <summary>
	/// Returns Duration times _speed. Example: Duration 0.8 at speed 5 gives 4. An unknown alias
	/// gives 0.
	/// </summary>
	public float GetDistance(float _speed, enANIM_SUDO_NAME _name)
	{
		string anim_name = getAnimNameFromSudoName(_name);
		if (list_anim.ContainsKey(anim_name))
		{
			return (list_anim[getAnimNameFromSudoName(_name)].Duration * _speed);
		}
		return 0.0f;
	}

	public void AddAnimEvent(enANIM_SUDO_NAME _sudo_name, NTAnimationEventDelegate _dele, float _evt_time)
	{
		AddAnimEvent(getAnimNameFromSudoName(_sudo_name), _dele, _evt_time);
	}

	/// <summary>
	/// Stores the time relative to the clip's StartTime, clamped to 0..Duration. Example: with
	/// StartTime 0.2 and Duration 1.0, an argument of 0.5 stores 0.3, 1.5 stores 1.0 and 0.1 stores
	/// 0.
	/// </summary>
	public void AddAnimEvent(string _anim_name, NTAnimationEventDelegate _dele, float _evt_time)
	{
		if (!list_anim.ContainsKey(_anim_name))
		{
			Debug.LogWarning("\"" + _anim_name + "\" is not exist");
			return;
		}

		float evt_time = Mathf.Clamp(_evt_time - list_anim[_anim_name].StartTime, 0.0f, list_anim[_anim_name].Duration);

		NTAnimationEvent new_evt = new NTAnimationEvent(evt_time, _dele);

		// Inserts before the first later event, so the list stays sorted and events with equal
		// times fire in the order they were added.
		var node = aniEvent[_anim_name].First;
		for (; node != null; node = node.Next)
		{
			if (new_evt.evt_time < node.Value.evt_time)
			{
				break;
			}
		}

		if (node == null)
		{
			aniEvent[_anim_name].AddLast(new_evt);
		}
		else
		{
			aniEvent[_anim_name].AddBefore(node, new_evt);
		}
	}

	public void RemoveAnimEvent(enANIM_SUDO_NAME _sudo_name, NTAnimationEventDelegate _dele, float _evt_time)
	{
		RemoveAnimEvent(getAnimNameFromSudoName(_sudo_name), _dele, _evt_time);
	}

	/// <summary>
	/// Removes the first event with the same delegate and the same stored time. The stored time is
	/// the shifted, clamped value from AddAnimEvent, not the raw argument. An unknown name throws
	/// from the aniEvent indexer.
	/// </summary>
	public void RemoveAnimEvent(string _anim_name, NTAnimationEventDelegate _dele, float _evt_time)
	{
		LinkedListNode<NTAnimationEvent> node = aniEvent[_anim_name].First;
		for (; node != null; node = node.Next)
		{
			if (node.Value.dele == _dele
				&& node.Value.evt_time == _evt_time)
			{
				break;
			}
		}

		if (node != null)
		{
			aniEvent[_anim_name].Remove(node);
		}
	}

	/// <summary>
	/// Advances every active play by the frame time, iterating over a copy so finished plays can be
	/// removed afterwards.
	/// </summary>
	void Update()
	{
		if (playList.Count > 0)
		{
			List<NTAnimationPlay> remove_list = new List<NTAnimationPlay>();
			foreach (NTAnimationPlay p in new List<NTAnimationPlay>(playList.Values))
			{
				bool is_evt_tick = true;

				// Looping plays stay silent while a one-shot is active; if one wraps meanwhile,
				// its unreached events are skipped for that cycle.
				if (m_i_loopEventHolding > 0)
				{
					if (p.anim_setting.Wrap == WrapMode.Loop)
					{
						is_evt_tick = false;
					}
				}


				if (p.TickCounter(Time.deltaTime, is_evt_tick))
				{
					// Finished one-shots release their hold, stop their clip and leave playList.
					// Looping plays stay, because TickCounter has already rewound them.
					if (p.anim_setting.Wrap != WrapMode.Loop)
					{
						if (m_i_loopEventHolding > 0)
						{
							m_i_loopEventHolding--;
						}
						if (animation.IsPlaying(p.anim_setting.Name))
						{
							animation.Stop(p.anim_setting.Name);
						}
					}
					if (p.anim_setting.Wrap != WrapMode.Loop)
					{
						remove_list.Add(p);
					}
				}
			}
			
			foreach (NTAnimationPlay rp in remove_list)
			{
				playList.Remove(rp.anim_setting.Name);
			}
		}
	}
}
