/*
 * Declares callback signatures; callers only need to match these parameter and return types.
 */
using UnityEngine;

public delegate void NTAnimationEventDelegate();
public delegate void Btn_click();
public delegate void DirInput();
public delegate void deleResData();
public delegate void deleResData_int(int _invite_state);
public delegate void deleResData_string_int(string _res, int _invite_state);
public delegate int MoneyDisplayInput();
