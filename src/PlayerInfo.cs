/////////////////////////////////////////////////////////////////////
// Player Base Info 
public abstract class PlayerInfo
{
    /// <summary>
    /// Both identifiers are fixed at construction.
    /// </summary>
    public readonly long    nUID;
    public readonly int     iPID;

    /// <summary>
    /// SetEvolution and SetEnhance call virtual hooks here, before any subclass constructor body
    /// has run, so overrides see subclass fields that are not yet set and must allow for that.
    /// </summary>
    protected PlayerInfo(long uid, int pid, byte evolution, byte enhance=0)
    {
        nUID = uid;
        iPID = pid;

        SetEvolution(evolution);
        SetEnhance(enhance);
    }

    public byte byEvolution { get; private set; }
    public byte byEnhance { get; private set; }

    /// <summary>
    /// In chaos tower mode every card costs 1; otherwise the subclass's master cost is used.
    /// </summary>
    public int iCost { get { return MonoSingleton<Info_Manager>.instance.Map.Check_ChaosTowerMode() ? 1 : iMasterCost; } }

    protected abstract int   iMasterCost { get; }
    public abstract int      iCardBattlePower { get; }

    public abstract Def.E_ATTRIBUTE GetAttribute();
    public abstract Info_Char.E_TRIBE GetTribe();
    public abstract Info_Char.E_RARITY_TYPE GetRarity();

    public abstract Def.E_ATTRIBUTE AttrType { get; }
    public abstract Info_Char.E_TRIBE TribeType { get; }
    public abstract Info_Char.E_RARITY_TYPE RarityType { get; }


    protected virtual void onSetEvolution() { }
    /// <summary>
    /// Each setter stores the value before calling its hook, so the hook reads the new value.
    /// </summary>
    public void SetEvolution(byte evolution)
    {
        this.byEvolution = evolution;
        onSetEvolution();
    }


    protected virtual void onSetEnhance() { }
    public void SetEnhance(byte enhance)
    {
        this.byEnhance = enhance;
        onSetEnhance();
    }
}
