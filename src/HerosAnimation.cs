/*
 * Wraps a SmoothMoves bone animation for one hero. HerosAnim must run first: it binds the
 * component, builds clip names from a prefix, sets wrap modes and caches three bone transforms.
 * Each play method starts its clip only if the rig has enough clips and the clip is not already
 * playing, and it records AnimID and Animname. OnPlayAnimStop uses these to save the current clip
 * and its progress before stopping, so OnPlayAniming can replay the clip by its ID.
 */
using UnityEngine;

using SmoothMoves;

/// <summary>
/// Serializable lets Unity store and show this plain class as a field of a component.
/// </summary>
[System.Serializable]

public class HerosAnimation {
	public SmoothMoves.BoneAnimation boneAnimation;

	[HideInInspector]
	public string m_Animstand="stand";
	[HideInInspector]
	public string m_AnimRun="run";
	
	[HideInInspector]
	public string m_Animattack="attack";	
	[HideInInspector]	
	public string m_AnimSkill="attack1";
	[HideInInspector]
	public string m_Animshouji="shouji";

	[HideInInspector]
	public  string m_Animdie="die";
	[HideInInspector]
	public string m_Animwin="win";


	/// <summary>
	/// Filled in HerosAnim. It gates wrap-mode setup and most play calls.
	/// </summary>
	private int m_animClipCount;
	/// <summary>
	/// 1 run, 2 stand, 3 attack, 4 skill, 5 die, 6 win, 7 shouji; these match the switch in
	/// OnPlayAnim.
	/// </summary>
	public int AnimID=0;

	public float animtime=0;

	[HideInInspector]
	public Transform m_pos_target;

	[HideInInspector]
	public Transform m_pos_center;

	[HideInInspector]
	public Transform m_pos_weapon;
	public string Animname=string.Empty;

	/// <summary>
	/// With car "hero" the clips become "hero_stand", "hero_run" and so on. The wrap modes are then
	/// set on clips with those names.
	/// </summary>
	public void HerosAnim(SmoothMoves.BoneAnimation bone,string car){
		boneAnimation = bone;
		m_Animstand = car+"_stand";
		m_AnimRun = car+"_run";		
		m_Animattack=car+"_attack";
		m_AnimSkill= car+"_skill";
		m_Animshouji= car+"_shouji";
		m_Animdie= car+"_die";
		m_Animwin= car+"_win";


		m_animClipCount = boneAnimation.GetClipCount();

		boneAnimation[m_Animstand].wrapMode = WrapMode.Loop;
		boneAnimation[m_Animattack].wrapMode = WrapMode.Once;
		boneAnimation[m_Animshouji].wrapMode = WrapMode.Once;
		boneAnimation[m_Animdie].wrapMode = WrapMode.Once;
		
		// The skill wrap mode is set only with 5 or more clips, and the win and run wrap modes
		// only with 7 or more.
		if (m_animClipCount >= 5) {
			boneAnimation [m_AnimSkill].wrapMode = WrapMode.Once;
		}
		
		if (m_animClipCount >= 7) {
			boneAnimation [m_Animwin].wrapMode = WrapMode.Loop;
			boneAnimation [m_AnimRun].wrapMode = WrapMode.Loop;
		}
		
		
		m_pos_center = boneAnimation.GetBoneTransform ("pos_center");
		
		m_pos_target = boneAnimation.GetBoneTransform ("pos_target");
		
		m_pos_weapon = boneAnimation.GetBoneTransform ("pos_weapon");
		
		boneAnimation.updateColors = true;
	}

	public void OnPlayAnimRun(){
		LogDebuger.instance.OnDebuger("m_AnimRun=="+m_AnimRun);
		// Run needs at least 6 clips, even though its wrap mode is set only at 7.
		if (m_animClipCount > 5&&!boneAnimation.IsPlaying (m_AnimRun)) {
			AnimID=1;
			Animname=m_AnimRun;
			boneAnimation.Play (m_AnimRun);
		}
	}
	public void OnPlayAnimStand(){
		if (m_animClipCount > 3&&!boneAnimation.IsPlaying (m_Animstand)) {
			AnimID=2;
			Animname=m_Animstand;
			boneAnimation.Play (m_Animstand);
		}
	}
	public void OnPlayAnimAttack(){
		if (m_animClipCount > 3&&!boneAnimation.IsPlaying (m_Animattack)) {
			AnimID=3;
			Animname=m_Animattack;
			boneAnimation.Play (m_Animattack);
			// The queued stand loop starts when the Once attack clip ends.
			boneAnimation.PlayQueued(m_Animstand);
		}
	}
	public void OnPlayAnimdead(){
		if (m_animClipCount > 3) {
			AnimID=5;
			Animname=m_Animdie;
			boneAnimation.Play (m_Animdie);
		}
	}
	public void OnPlayAnimSkill(){ 
		// Unlike the other play methods, skill has no clip-count check.
		if (!boneAnimation.IsPlaying (m_AnimSkill)) {
			AnimID=4;
			Animname=m_AnimSkill;
			boneAnimation.Play (m_AnimSkill);
			boneAnimation.PlayQueued(m_Animstand);
		}
		
	}
	public void OnPlayAnimShouji(){
		if (m_animClipCount > 3&&!boneAnimation.IsPlaying (m_Animshouji)) {
			AnimID=7;
			Animname=m_Animshouji;
			boneAnimation.Play (m_Animshouji);
			boneAnimation.PlayQueued(m_Animstand);
		}
	}
	public void OnPlayAnimWin(){
		if (m_animClipCount > 6&&!boneAnimation.IsPlaying (m_Animwin)) {
			AnimID=6;
			Animname=m_Animwin;
			boneAnimation.Play (m_Animwin);
		}
	}

	void OnPlayAnim(int animID){
		switch (animID) {		
		case 1:
			OnPlayAnimRun ();
			break;		
		case 2:
			OnPlayAnimStand ();
			break;		
		case 3:
			OnPlayAnimAttack ();
			break;		
		case 4:
			OnPlayAnimSkill ();
			break;
		case 5:
			OnPlayAnimdead ();
			break;
		case 6:
			OnPlayAnimWin ();
			break;
		case 7:
			OnPlayAnimShouji ();
			break;
		}
	}

	public void OnPlayAniming(){
		OnPlayAnim(AnimID);
	}

	public void OnPlayAnimStop(){
		// Keeps the recorded clip if it is still playing. Otherwise it checks stand, shouji, die
		// and win in that order. If none is playing, AnimID and animtime keep their old values,
		// and every clip is then stopped.
		if (boneAnimation.IsPlaying (Animname)) {
			animtime=boneAnimation [Animname].normalizedTime;
		}else if (boneAnimation.IsPlaying (m_Animstand)) {
			AnimID=2;
			Animname=m_Animstand;
			animtime=boneAnimation [m_Animstand].normalizedTime;
		}else if(boneAnimation.IsPlaying (m_Animshouji)) {
			AnimID=7;
			Animname=m_Animshouji;
			animtime=boneAnimation [m_Animshouji].normalizedTime;
        } else if (boneAnimation.IsPlaying(m_Animdie))
        {
			AnimID=5;
			Animname=m_Animdie;
			animtime=boneAnimation [m_Animdie].normalizedTime;
        } else if (boneAnimation.IsPlaying(m_Animwin))
        {
			AnimID=6;
			Animname=m_Animwin;
			animtime=boneAnimation [m_Animwin].normalizedTime;		
		}
		boneAnimation.Stop ();
	}
	/// <summary>
	/// Returns the normalized time of the clip named car, which must be a full clip name.
	/// </summary>
	public float GetPlayAnim(string car){
		return boneAnimation [car].normalizedTime;
	}
	public bool Is_stand(){
		return boneAnimation.IsPlaying (m_Animstand);
		}
	public void SetColor(Color color){
		boneAnimation.mMeshColor = color;
	}

	/**
	 * 判断是普通攻击，还是技能攻击
	 * */
	public float OnSkillTimeAime(bool IsSkillAt)
	{
		// Returns how far the skill clip has played if the flag is set, otherwise how far the
		// attack clip has played.
		if(IsSkillAt)
		{
			return boneAnimation [m_AnimSkill].normalizedTime;
		}
		return boneAnimation[m_Animattack].normalizedTime;
	}
}
