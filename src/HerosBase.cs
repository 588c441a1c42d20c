/*
 * Holds a hero's attributes as unsigned fields with fixed defaults, such as life 100 and most
 * combat values 10. Each one is exposed through a property that reads or writes the field with no
 * checks. HerosType lists the attribute kinds, and OnPlayAnim plays a clip on the object's legacy
 * Animation component.
 */
using UnityEngine;


public class HerosBase : MonoBehaviour {

	public enum HerosType{
		/// <summary>
		/// None
		/// </summary>
		none,
		/// <summary>
		/// 力量
		/// </summary>		
		strength,
		/// <summary>
		/// 敏捷
		/// </summary>		
		agility,
		/// <summary>
		/// 智力
		/// </summary>		
		sapiential
	}
	 uint quality;
	uint lv;
	uint str=1;
	uint dex=1;
	uint infe=1;
	uint stype=1;

	/// <summary>
	/// These values are unsigned, so subtracting more than the stored value wraps around to a huge
	/// number instead of going negative.
	/// </summary>
	uint life=100;

	uint attack=10;
	uint phyattack=10;
	uint magattcak=10;

	uint phydef=10;
	uint magdef=10;

	uint hit=10;
	uint rat=10;
	uint cri=10;
	uint criadd=10;
	uint res=10;
	uint blo=10;

	uint pen=10;
	/// <summary>
	/// Defaults to short range; it is public so the inspector can change it.
	/// </summary>
	public Mes.AttackType m_atType=Mes.AttackType.shortrange;
	public uint Stype {
		get {
			return this.stype;
		}
		set {
			stype = value;
		}
	}

	public uint Str {
		get {
			return this.str;
		}
		set {
			str = value;
		}
	}

	public uint Dex {
		get {
			return this.dex;
		}
		set {
			dex = value;
		}
	}

	public uint Infe {
		get {
			return this.infe;
		}
		set {
			infe = value;
		}
	}

	public uint Life {
		get {
			return this.life;
		}
		set {
			life = value;
		}
	}

	public uint Attack {
		get {
			return this.attack;
		}
		set {
			attack = value;
		}
	}

	public uint Phyattack {
		get {
			return this.phyattack;
		}
		set {
			phyattack = value;
		}
	}

	public uint Magattcak {
		get {
			return this.magattcak;
		}
		set {
			magattcak = value;
		}
	}

	public uint Phydef {
		get {
			return this.phydef;
		}
		set {
			phydef = value;
		}
	}

	public uint Magdef {
		get {
			return this.magdef;
		}
		set {
			magdef = value;
		}
	}

	public uint Hit {
		get {
			return this.hit;
		}
		set {
			hit = value;
		}
	}

	public uint Rat {
		get {
			return this.rat;
		}
		set {
			rat = value;
		}
	}

	public uint Cri {
		get {
			return this.cri;
		}
		set {
			cri = value;
		}
	}

	public uint Criadd {
		get {
			return this.criadd;
		}
		set {
			criadd = value;
		}
	}

	public uint Res {
		get {
			return this.res;
		}
		set {
			res = value;
		}
	}

	public uint Blo {
		get {
			return this.blo;
		}
		set {
			blo = value;
		}
	}

	public uint Pen {
		get {
			return this.pen;
		}
		set {
			pen = value;
		}
	}
	public uint Quality {
		get {
			return this.quality;
		}
		set {
			quality = value;
		}
	}
	public uint Lv {
		get {
			return this.lv;
		}
		set {
			lv = value;
		}
	}
	/// <summary>
	/// Defaults to 1.0; the property passes any float through unchanged.
	/// </summary>
	float coef=1.0f;

	public float Coef {
		get {
			return coef;
		}
		set {
			coef = value;
		}
	}
	void InitData(){}
	int Onattack(){
		return 100;
	}
	int OnHarm(){
		return 100;
	}
	bool OnRune(){
		return false;
	}

	/// <summary>
	/// Plays the named clip on the GameObject's legacy Animation component, so the object must have
	/// one.
	/// </summary>
	public void OnPlayAnim(string anim){
		gameObject.animation.Play(anim);
	}
}
