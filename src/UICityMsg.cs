/*
 * Draws one city cell on the map and reports clicks on it. Init stores the city and shows the
 * configured name. For an owned city it also shows the owner's name, coloured green for the
 * player's faction and red otherwise, the faction icon, and a silver button only when the player
 * owns the city and it has produce. The background comes from DownLoadManager. OnClick raises
 * eventClick with the stored city, which UICity subscribes to.
 */
using UnityEngine;
using Mes;

public class UICityMsg : MonoBehaviour
{
    //阵营
    public UISprite sp_camp;
    //城市名
    public UILabel lb_cityName;
    //城池图片
    public UITexture sp_city;
    //城主姓名
    public UILabel lb_ownerNameAndLv;

    public UIButton bt_getSilver;

    public delegate void ClickDelegate(Msg.City city);
    /// <summary>
    /// UICity subscribes in Start; with no subscriber, clicks do nothing.
    /// </summary>
    public event ClickDelegate eventClick;

    /// <summary>
    /// Stays null until Init runs, which makes OnClick ignore clicks before then.
    /// </summary>
    private Msg.City mCity;

    void Start()
    {
        EventDelegate.Add(bt_getSilver.onClick, OnGet);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="city">城市数据</param>
    public void Init(Msg.City city)
    {
        mCity = city;
        lb_cityName.text = ConfigsData.cfg_city[city.CityId].cityName;
        // Hidden at the start of every Init so a reused cell never keeps the button from a
        // previous city.
        bt_getSilver.gameObject.SetActive(false);
        //是否有城主
        if (city.Owner.Id != 0)
        {
            string color = string.Empty;
            if (UIGlobal.playerdata.Faction == city.Owner.Camp)
            {
                color = UIConstValue.Greed;
            }
            else
            {
                color = UIConstValue.Red;
            }
            lb_ownerNameAndLv.text = color + city.Owner.Name;
            lb_ownerNameAndLv.gameObject.SetActive(true);
            sp_camp.spriteName = UIMethod.SetCampSpName(city.Owner.Camp);
            // Only the owner of a city with produce above 0 gets the extraction button.
            if (city.Owner.Id == UIGlobal.playerdata.PlayerId && city.Produce > 0)
            {
                bt_getSilver.gameObject.SetActive(true);
            }
        }
        else
        {
            lb_ownerNameAndLv.gameObject.SetActive(false);
            // An empty city clears the faction icon as well as hiding the owner name.
            sp_camp.spriteName = string.Empty;
        }
        DownLoadManager.instance.SetCityBg(sp_city, city.CityId);
    }

    /// <summary>
    /// 点击城池
    /// </summary>
    void OnClick()
    {
        if (mCity == null)
        {
            return;
        }
        if (eventClick != null)
        {
            eventClick(mCity);
        }
    }

    /// <summary>
    /// 提取城池产出的白银
    /// </summary>
    private void OnGet()
    {
        // Sends the same produce request as the silver button on the city screen.
        NetworkMgr.m_pSend.SEND_CG_REQ_MSGID(Msg.MsgId.ID_GetCityProduce);
    }

    private void SetNull()
    {
        sp_camp = null;
        lb_cityName = null;
        sp_city = null;
        lb_ownerNameAndLv = null;
        mCity = null;
    }

    private void OnDestroy()
    {
        SetNull();
    }
}
