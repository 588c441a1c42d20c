/*
 * Drives a round-counter ring: SetBoutN sets a target fill from the round count. OnCloceluen fills
 * the ring and moves the sprites in UIzhuangluan to their start positions, after which Update
 * drains the fill down toward the target. OnOpenluen moves the sprites toward their end positions,
 * shrinking them, while it scales the fill down from the target. Callers pass a progress value
 * from 0 to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class CUIFuwenkuang : MonoBehaviour
{
   
    public UILabel C_Bout;
    public UISprite UI_luang;
    bool IS_OC;
    public List<UIluen> UIzhuangluan = new List<UIluen>();

    float UI_Por = 1;
    float Cur_por = 1;

   public void OnOpenluen( float f_time)
    {
        foreach (UIluen UZL in UIzhuangluan)
        {
            UZL.sprite.transform.localPosition =Vector3.Lerp(UZL.v_posstari,UZL.v_posend,f_time);
            UZL.sprite.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, f_time);
            // For example, with Cur_por 0.6 and f_time 0.5, the fill is 0.3. The update sits
            // inside the loop, so it happens only when UIzhuangluan has entries.
            UI_luang.fillAmount =Cur_por- f_time * Cur_por;
            // Stops Update's draining while the open animation controls the fill.
            IS_OC = false;
        }
    
    }


   /// <summary>
   /// Each round is worth 0.2 of the ring: n = 3 gives Cur_por 0.6. An n of 0 clears the label and
   /// leaves Cur_por unchanged.
   /// </summary>
   public void SetBoutN(int n)
   {

       if (n == 0)
       {
           C_Bout.text = string.Empty;
           UI_Por = 0;
       }
       else
       {
           UI_Por = n;
           Cur_por = 0.2f * n;
       }
    
   }

   public void OnCloceluen( float f_time)
    {

        foreach (UIluen UZL in UIzhuangluan)
        {
             UZL.sprite.transform.localPosition =Vector3.Lerp(UZL.v_posend,UZL.v_posstari,f_time);
             UZL.sprite.transform.localScale = Vector3.Lerp(Vector3.zero,Vector3.one,f_time);
             // Resets the fill to full, and resets Cur_por to 1, so Update makes no change until
             // SetBoutN lowers it.
             UI_luang.fillAmount = 1;
             Cur_por = 1;
            IS_OC = true;
        }
    
    }



public void Update()
{
    if (UI_luang && IS_OC)
    {
        // Drains by GameTime.deltaTime each frame while above the target, so from 1 to 0.6 takes
        // about 0.4 s of game time; the last step can go below the target.
        if (UI_luang.fillAmount > Cur_por)
        {
            UI_luang.fillAmount -= GameTime.deltaTime;
        }
    }
}


    [System.Serializable]
    public class UIluen
    {
        public UISprite sprite;
        public Vector3 v_posstari;
        public Vector3 v_posend;

    }

}
