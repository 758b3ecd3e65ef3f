///////////////////////////////////////////////////////////////////////////////////
// class : cCharAttackInfo
//
///////////////////////////////////////////////////////////////////////////////////

//-----------------------------------------------------------------------------
public class cCharAttackInfo
{
    ///////////////////////////////////////////////

    public bool bPlayer;        // TRUE : 플레이어 카드

    /// <summary>
    /// Plain public fields with no checks; they stay zero or false until a caller sets them.
    /// </summary>
    public int Card_PID;
    public int Level;
    public float Damage;
};
