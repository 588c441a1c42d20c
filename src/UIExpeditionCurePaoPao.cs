/*
 * A floating +N bubble for massage clicks: Init sets its text and pushes its rigidbody sideways
 * and up, then turns gravity on 0.3 s later so it arcs and falls.
 */
using UnityEngine;

public class UIExpeditionCurePaoPao : MonoBehaviour {

    public UILabel lb_blood;

    public void Init(uint con)
    {
        lb_blood.text = "+" + con;

        // Integer Random.Range excludes the max, so _lr is -1 or 0, picking left or right.
        int _lr = Random.Range(-1, 1);
        float _x = 0;
        if (_lr < 0)
        {
            _x = Random.Range(-30, -20);
        }
        else
        {
            _x = Random.Range(20, 30);
        }
        float _y = Random.Range(0,20);
 
        gameObject.rigidbody.AddForce(new Vector3(_x, _y, 0));
        Invoke("SetGravity", 0.3f);
    }

    void FixedUpdate()
    {

    }

    void SetGravity()
    {
        gameObject.rigidbody.useGravity = true;
    }
}
