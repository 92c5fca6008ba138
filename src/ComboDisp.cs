/*
 * Shows a combo count from 0 to 99 on two child digit objects. Awake stores the instance in the
 * static shared field, finds the children named DIGIT0 and DIGIT1, and starts the display at 1.
 * Callers go through shared.SetComboCountToDisplay, which sends the tens digit to DIGIT1 and the
 * ones digit to DIGIT0.
 */
using UnityEngine;

public class ComboDisp : MonoBehaviour {
	
	public static ComboDisp shared = null;
	
	protected ComboDispOneDigit m_comboOneDigit0;
	protected ComboDispOneDigit m_comboOneDigit1;
	
	protected int m_max_digit_count = 2;
	
	// Use this for initialization
	void Awake () {
		shared = this;
		
		ComboDispOneDigit[] digits = GetComponentsInChildren<ComboDispOneDigit>();
		if(digits !=null)
		{
			foreach (ComboDispOneDigit _d in digits)
			{
				if (_d.name == "DIGIT0")
					m_comboOneDigit0 = _d;
				else if (_d.name == "DIGIT1")
					m_comboOneDigit1 = _d;
			}
		}
		else
		{
			Debug.Log("combo disp one digit is null");
		}
		
		SetComboCountToDisplay(1);
	}
	
	public void SetComboCountToDisplay(int _count)
	{
		// Clamping keeps the tens digit in 0..9, so a count of 150 shows as 99.
		_count = Mathf.Clamp(_count, 0, 99);
		if(m_comboOneDigit0!=null && m_comboOneDigit1!=null)
		{
			
			// Example: 37 gives FloorToInt(3.7) = 3 for DIGIT1 and 37 % 10 = 7 for DIGIT0.
			int first_digit_id = Mathf.FloorToInt(_count*0.1f);
			m_comboOneDigit1.SetDigit(first_digit_id);
			m_comboOneDigit0.SetDigit(_count%10);
		}
	}
}
