/// <summary>
/// Plain data record per slot, holding heroCid, leader, float combat stats, fightCapability and a
/// Lock value, with no behaviour.
/// </summary>
public class SlotProperty
{
    public uint slot;
    public uint heroCid;
    public uint leader;
    public float con;
    public float attack;
    public float phydef;
    public float magdef;
    public float hit;
    public float rat;
    public float cri;
    public float criadd;
    public float res;
    public float blo;
    public float pen;
    public float fightCapability;
    public uint Lock;
}
