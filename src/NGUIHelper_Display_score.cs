/*
 * Groups digit sprites by group_name in a static registry so that a whole score can be set with
 * one static SetScore call. Each instance joins its group in Awake and leaves it in OnDestroy.
 * After each join the group is sorted by world x from right to left, so index 0 is the rightmost
 * sprite and carries the ones digit. Because the registry is static, a group stays in the
 * dictionary after all its members are destroyed, though its list is then empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUIHelper_Display_score : MonoBehaviour {
	
	public string group_name;
	
	[HideInInspector]
	public UISprite m_sprite;
	
	public string base_sprite_name;
	
	// name of pair ; list
	public static Dictionary<string,List<NGUIHelper_Display_score>> m_static_digit_list 
	= new Dictionary<string, List<NGUIHelper_Display_score>>();
	
	
	// Use this for initialization
	void Awake () {
		
		// group_name must already be set, for example in the inspector, because it is read here.
		if(m_static_digit_list.ContainsKey(group_name))
		{
			if(! m_static_digit_list[group_name].Contains(this))
				m_static_digit_list[group_name].Add(this);
			else
			{
				// A repeat registration is moved to the end of the list and then put back in place
				// by the sort below.
				m_static_digit_list[group_name].Remove(this);
				m_static_digit_list[group_name].Add(this);
				Debug.LogWarning(group_name + " " + name + " is already contained!");
			}
		}
		else
		{
			m_static_digit_list.Add(group_name, new List<NGUIHelper_Display_score>());
			m_static_digit_list[group_name].Add(this);
		}
		
		
		if(m_static_digit_list.ContainsKey(group_name))
		if(m_static_digit_list[group_name].Contains(this))
			m_static_digit_list[group_name].Sort(compare);
		
		m_sprite = GetComponent<UISprite>();
		
		if(m_sprite == null)
			Debug.LogWarning("UISprite is null!!");
	}
	
	void OnDestroy() {
		if(m_static_digit_list.ContainsKey(group_name))
		if(m_static_digit_list[group_name].Contains(this))
			m_static_digit_list[group_name].Remove(this);
	}
	
	public int compare(NGUIHelper_Display_score x1, NGUIHelper_Display_score x2)
	{
		// A larger x sorts first, so the order is descending by world x.
		if(x1.transform.position.x > x2.transform.position.x)
			return -1;
		else if(x1.transform.position.x < x2.transform.position.x)
			return 1;
		else
			return 0;
	}
	
	public void SetDigit(int x)
	{
		// -1 means "hide this slot", and clamping maps every negative value onto it; values above
		// 9 show as 9.
		x = Mathf.Clamp(x, -1, 9);		
		
		if(m_sprite != null)
		{
			if(x == -1)
			{
				m_sprite.alpha = 0;
			}
			else
			{
				m_sprite.alpha = 1;
				m_sprite.spriteName = base_sprite_name+x.ToString();
			}
		}
	}
	
	public void SetDigit(string x)
	{
		if(m_sprite != null)
		{
			// Unlike the int overload, this leaves alpha alone, so a hidden slot stays hidden.
			m_sprite.spriteName = base_sprite_name+x;
		}
	}
	
	public static void SetScore(string group_name, int score)
	{
		if(!m_static_digit_list.ContainsKey(group_name)) return;
		
		int tmp_digit_count = m_static_digit_list[group_name].Count;
		// Caps the score at the largest value the group can show: with 3 sprites, 1234 becomes
		// 999.
		if(score>=(int)Mathf.Pow(10,tmp_digit_count))
			score = (int)Mathf.Pow(10,tmp_digit_count)-1;
		
		int disp_digit = 0;
		// Example with 3 sprites and score 42: slot 0 shows 2, slot 1 shows 4, then the quotient
		// is 0, the loop stops, and slot 2 is hidden. A score of 0 shows one "0". A negative score
		// yields a negative remainder, which SetDigit turns into a hidden slot.
		for(int i=0;i<tmp_digit_count;i++)
		{
			int tmp_digit = score%10;
			score/=10;
			m_static_digit_list[group_name][disp_digit++].SetDigit(tmp_digit);
			if(score<=0) break;
		}
		for(int i=disp_digit;i<tmp_digit_count;i++)
			m_static_digit_list[group_name][i].SetDigit(-1);
	}
}
