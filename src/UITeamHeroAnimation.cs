/*
 * Animates a swap of the team hero card. CreatHeroCard copies go_heroCard beside it and must run
 * before Play, which reads that copy. Play tweens the copy to one side while it shrinks to half
 * size and fades out, and the copy is removed after one second. It then replays mTwPos, mTwScal
 * and mTwAlp to bring a card in from the other side to posCentre, growing and fading in.
 */
using UnityEngine;

public class UITeamHeroAnimation : MonoBehaviour
{
    public Vector3 posLeft;
    public Vector3 posCentre;
    public Vector3 posRight;
    public TweenScale mTwScal;
    public TweenPosition mTwPos;
    public TweenAlpha mTwAlp;
    public GameObject go_heroCard;

    private GameObject clone;
 

	void Start ()
	{
	}

    public void CreatHeroCard()
    {
        clone = NGUITools.AddChild(go_heroCard.transform.parent.gameObject ,go_heroCard);
    }

    public void Play(bool isLeft)
    {
        TweenPosition twP = clone.GetComponent<TweenPosition>();
        TweenScale twS = clone.GetComponent<TweenScale>();
        TweenAlpha twA = clone.GetComponent<TweenAlpha>();
        clone.AddComponent<UIDestroySelf>().delayTime = 1f ;
        twP.from = clone.transform.localPosition;
        twS.from = Vector3.one;
        twS.to = new Vector3(0.5f, 0.5f, 0.5f);
        twA.from = 1f ; 
        twA.to = 0f;
        mTwPos.to = posCentre;
        mTwScal.from = new Vector3(0.5f, 0.5f, 0.5f);
        mTwScal.to = Vector3.one;
        mTwAlp.from = 0f ;
        mTwAlp.to = 1f ;
        

        // When isLeft is true, the copy leaves toward posLeft while mTwPos brings the card in from
        // posRight.
        if (isLeft)
        {
            twP.to = posLeft;
            mTwPos.from = posRight;
        }

        else
        {
            twP.to = posRight;
            mTwPos.from = posLeft;
        }
 
        twP.PlayForward();
        twS.PlayForward();
        twA.PlayForward();
        mTwPos.ResetToBeginning();
        mTwPos.PlayForward();
        mTwScal.ResetToBeginning();
        mTwScal.PlayForward();
        mTwAlp.ResetToBeginning();
        mTwAlp.PlayForward();
        
    }

	void Update () {
	
	}
}
