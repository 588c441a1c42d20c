/*
 * Moves up to four objects clockwise around a rectangle centred on their parent, with half-width X
 * and half-height Y. Each object is offset from the shared Dir by one side, so they travel on
 * different edges at the same time. Whenever any one of them passes a corner, Dir advances for all
 * of them, so they should start at matching corners.
 */
using UnityEngine;

public class UIMove : MonoBehaviour {
    public enum Direction
    {
        up=0,
        down=2,
        left=1,
        right=3
    }
    public GameObject obj;
    public GameObject obj2;
    public GameObject obj3;
    public GameObject obj4;
    public float X = 10;
    public float Y = 10;
    public float Z;
    public float Speed = 20;
    private Vector3 Pos = Vector3.zero;
    /// <summary>
    /// Dir is only ever incremented and never wrapped. move reduces it modulo 4, so the order up,
    /// left, down, right keeps cycling.
    /// </summary>
    Direction Dir=Direction.down;
    float num;
	// Use this for initialization
	void Start () {
        Pos.x = X;
        Pos.y = Y;
        SetXandY(X,Y);
        
	}
    void Update()
    {
        // This runs every frame so that inspector edits to X or Y refresh num.
        SetXandY(X, Y);
        OnMoveObject();
    }
    void OnMoveObject()
    {
        if (obj != null &&obj.activeSelf)
        {
            obj.transform.localPosition = move(Dir, 0, obj.transform);
        }
        if (obj2 != null && obj2.activeSelf)
        {
            obj2.transform.localPosition = move(Dir, 1, obj2.transform);
        }
        if (obj3 != null && obj3.activeSelf)
        {
            obj3.transform.localPosition = move(Dir, 2, obj3.transform);
        }
        if (obj4 != null && obj4.activeSelf)
        {
            obj4.transform.localPosition = move(Dir, 3, obj4.transform);
        }
    }
    public void SetXandY(float x,float y)
    {
        X = x;
        Y = y;

        // Vertical speed is scaled by Y/X so every edge takes 2X/Speed seconds; with X = Y = 10
        // and Speed 20, each edge takes 1 s. An X of 0 makes num infinite, or NaN if Y is also 0.
        num = y / x;
    }
    Vector3 move(Direction dir,int n,Transform pos)
    {
        // Object n is n sides ahead of Dir. With Dir at down, the second object (n = 1) runs on
        // the bottom edge.
        Direction i=(Direction)(((int)dir +n) % 4);
        Vector3 pos1 = pos.localPosition;
        switch (i)
        {
            case Direction.up:
            // The fixed coordinate snaps to its edge, and the moving coordinate continues from
            // wherever the object currently is.
            pos1.x = -X;
            pos1.y += Speed * Time.deltaTime*num;
            if (pos1.y > Y)
            {
                // Hitting this corner advances the shared Dir, which moves every object onto its
                // next edge.
                Dir = (Direction)((int)Dir + 1);
                pos1.y = Y;
            }
            break;
            case Direction.down:
            pos1.x = X;
            pos1.y -= Speed * Time.deltaTime * num;
            if (pos1.y < -Y)
            {
                Dir = (Direction)((int)Dir + 1);
                pos1.y = -Y;
            }
            break;
            case Direction.left:
            pos1.y = Y;
            pos1.x += Speed * Time.deltaTime;
            if (pos1.x > X)
            {
                Dir = (Direction)((int)Dir + 1);
                pos1.x = X;
            }
            break;
            case Direction.right:
            pos1.y = -Y;
            pos1.x -= Speed * Time.deltaTime;
            if (pos1.x < -X)
            {
                Dir = (Direction)((int)Dir + 1);
                pos1.x = -X;
            }
            break;
        }
        return pos1;
    }
    /// <summary>
    /// 生成特效
    /// </summary>
    /// <param name="B_bool"></param>
    public void SetparticleSystem(bool B_bool)
    {
            // Each assigned object needs a ParticleSystem. Emission is switched on together with
            // Play, and off together with Stop.
            if (B_bool)
            {
                if (obj)
                {
                    obj.particleSystem.enableEmission = true;
                    obj.particleSystem.Play();
                }
                if (obj2)
                {
                    obj2.particleSystem.enableEmission = true;
                    obj2.particleSystem.Play();
                }
                if (obj3)
                {
                    obj3.particleSystem.enableEmission = true;
                    obj3.particleSystem.Play();
                }
                if (obj4)
                {
                    obj4.particleSystem.enableEmission = true;
                    obj4.particleSystem.Play();
                }

            }
            else
            {
                if (obj)
                {
                    obj.particleSystem.enableEmission = false;
                    obj.particleSystem.Stop();
                }
                if (obj2)
                {
                    obj2.particleSystem.enableEmission = false;
                    obj2.particleSystem.Stop();
                }
                if (obj3)
                {
                    obj3.particleSystem.enableEmission = false;
                    obj3.particleSystem.Stop();
                }
                if (obj4)
                {
                    obj4.particleSystem.enableEmission = false;
                    obj4.particleSystem.Stop();
                }
            }
        
    }
}
