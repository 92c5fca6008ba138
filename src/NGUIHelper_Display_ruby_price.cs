/*
 * Shows a whole number with its most significant digit in PriceDigit[0], so the digits line up
 * from the first slot. The sprite names are collected in reverse order first and then written out
 * backwards, and the slots left over are hidden.
 */
using UnityEngine;

public class NGUIHelper_Display_ruby_price : MonoBehaviour {
	
	public UISprite[] PriceDigit; // inspector에서 연결
	
	public string SpriteBaseName; // inspector에서 연결

	[HideInInspector]
	public string[] str_temp_name ;
	
	void Start()
	{
	}
	
	public void SetPrice(int _price)
	{
		if(PriceDigit==null) return;
		if(PriceDigit.Length <=0) return;

		// A new array on every call, so an earlier longer price leaves no names behind.
		str_temp_name = new string[PriceDigit.Length];
		
		int p = _price;
		int disp_digit = 0;
		for(int i=0; i<PriceDigit.Length; i++)
		{
			// Names are stored ones digit first: 305 gives base5, base0, base3.
			str_temp_name[i] = SpriteBaseName + p%10 ;
			p/=10;
			disp_digit++;
			if(p<=0) break;
		}
		int j = 0;
		// Reading the names backwards puts 3, 0, 5 into slots 0, 1, 2; slots from 3 on are then
		// hidden.
		for(int i = disp_digit -1; i >= 0; i-- )
		{
			PriceDigit[j].spriteName = str_temp_name[i];
			PriceDigit[j].alpha = 1;
			j++;
		}
		for(int i=j; i<PriceDigit.Length; i++)
		{
			PriceDigit[i].alpha = 0;
		}
	}
}
