using UnityEngine;

// Callback types shared by the battle, effect and weapon code.

/// <summary>A plain notification without arguments (effect destroyed, angle update, pattern step).</summary>
public delegate void deleCallBackFunction();

/// <summary>A custom bezier move reached its end.</summary>
public delegate void delegateBezierEnd(CustomBezier bezier, Char targetChar);

/// <summary>A bezier or advanced bezier move reached its end.</summary>
public delegate void delegateBezierEnd_Void();

/// <summary>Combines two damage values of an account skill (add, subtract, multiply, divide).</summary>
public delegate float deleAccountSkillDamage_Calculate(float fA, float fB);

/// <summary>Told when a character dies.</summary>
public delegate void deleCharacterDeadState();

/// <summary>A character object asks its manager to switch it off.</summary>
public delegate void deleDisableObjectCallBack(Char_Object charObject);

/// <summary>A weapon finished its damage.</summary>
public delegate void delegateWeaponDamageEnd(GameObject weaponGO, bool bStartWeapon);

/// <summary>Fills TargetChar with the targets of one target type.</summary>
public delegate void deleTargetTypeFunction(ref Char[] TargetChar, bool bPlayerChar, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget);

/// <summary>Moves an area weapon for one position update type.</summary>
public delegate void deleUpdatePositionType();
