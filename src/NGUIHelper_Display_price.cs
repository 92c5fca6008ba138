/*
 * Shows a whole number as digit sprites named SpriteBaseName plus the digit, with the ones digit
 * in PriceDigit[0]. Unused higher slots are hidden through alpha 0.
 */
using UnityEngine;

public class NGUIHelper_Display_price : MonoBehaviour {

	public UISprite[] PriceDigit; // inspector에서 연결

	public string SpriteBaseName; // inspector에서 연결
	
	protected void setDigit(int _digit, int _index)
	{
		if(_index<PriceDigit.Length)
		{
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
		// Example: 42 fills slot 0 with 2 and slot 1 with 4 and hides the rest; 0 still shows one
		// "0".
		for(int i=0; i<PriceDigit.Length; i++)
		{
			setDigit(p%10, disp_digit++);
			p/=10;
			if(p<=0) break;
		}
		for(int i=disp_digit; i<PriceDigit.Length; i++)
		{
			PriceDigit[i].alpha = 0;
		}
	}
}
