/*
 * Skill pattern with no movement; behaves as ObjectPattern_Base.
 */
using UnityEngine;

public class ObjectPattern_Pixed : ObjectPattern_Base
{

}
