/*
 * Shows a whole number as a row of digit sprites, with the ones digit in PriceDigit[0]. Each
 * sprite's name is SpriteBaseName followed by the digit, and slots past the last digit are hidden
 * by setting their alpha to 0.
 */
using UnityEngine;

public class NGUIHelper_Display_comma_price : MonoBehaviour {

	public UISprite[] PriceDigit; // inspector에서 연결
	public UISprite Comma3;
	public UISprite Comma6;
	
	public string SpriteBaseName; // inspector에서 연결
	
	protected void setDigit(int _digit, int _index)
	{
		if(_index<PriceDigit.Length)
		{
			// Setting alpha to 1 brings back a slot that an earlier, shorter price hid.
			PriceDigit[_index].spriteName = SpriteBaseName + _digit;
			PriceDigit[_index].alpha = 1;
		}
	}
	
	public void SetPrice(int _price)
	{
		if(PriceDigit==null) return;
		if(PriceDigit.Length <=0) return;
		
		
		int p = _price;
		int disp_digit = 0;
		// Example: 305 puts 5, 0 and 3 into slots 0, 1 and 2. The loop stops once the quotient
		// reaches 0, so a price of 0 still shows one "0", and digits beyond the last slot are
		// dropped.
		for(int i=0; i<PriceDigit.Length; i++)
		{
			setDigit(p%10, disp_digit++);
			p/=10;
			if(p<=0) break;
			Debug.Log("p = " + p);
		}
		for(int i=disp_digit; i<PriceDigit.Length; i++)
		{
			PriceDigit[i].alpha = 0;
		}
	}
}
