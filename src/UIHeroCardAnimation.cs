/*
 * Turns a sideways drag of a hero card into a switch to the neighbouring hero toggle. Start hooks
 * every toggle's change event to OnChange and sets recToggle to the first team entry holding a
 * hero. On release, OnPress clicks the previous or next toggle, or tweens the card back to where
 * it was pressed. The simulated click fires onChange, so OnChange moves recToggle to the new
 * toggle. Toggle indices are used directly as team indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHeroCardAnimation : MonoBehaviour
{
    float recX;
    public List<UIToggle> heroToggles = new List<UIToggle>();
    Vector3 recPos;
    int recToggle;


	void Start () {
        foreach (UIToggle ui in heroToggles)
	    {
            EventDelegate.Add(ui.onChange, OnChange);
	    }
	    // With no hero in the team, recToggle keeps its default of 0.
	    for (int i = 0; i < UIGlobal.heroTeam.Team.Count; i++)
	    {
	        if (UIGlobal.heroTeam.Team[i].HeroId != 0)
	        {
	            recToggle = i;
                break;
	        }
	    }
       
	}

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            recX = transform.localPosition.x;
            recPos = transform.position;
        }

        else if (recX - transform.localPosition.x > 0.1f)
        {
            // Pressed at x 200 and released at 150 gives 50 > 0.1, so the previous toggle is
            // clicked if its team entry holds a hero.
            if (recToggle != 0 && UIGlobal.heroTeam.Team[recToggle-1].HeroId != 0)
            {
                heroToggles[recToggle-1].gameObject.SendMessage("OnClick");
            }
                
                
            else
            {
                iTween.MoveTo(gameObject, recPos, 0.2f);
            }
        }
            
        else if (recX - transform.localPosition.x < -0.1f)
        {
            if (recToggle != heroToggles.Count-1)
            {
                if (heroToggles[recToggle + 1].enabled)
                {
                    heroToggles[recToggle + 1].gameObject.SendMessage("OnClick");

                }
                else
                {
                    iTween.MoveTo(gameObject, recPos, 0.2f);
                }
            }
            
            else
            {
                iTween.MoveTo(gameObject, recPos, 0.2f);
            }
        }
    }

    void OnChange()
    {
        for (int i = 0; i < heroToggles.Count; i++)
        {
            if (heroToggles[i] == UIToggle.current)
            {
                recToggle = i;
                break;
            }
        }
    }
}
