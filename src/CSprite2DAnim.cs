/*
 * Plays a sprite-sheet flipbook on a generated quad whose texture holds uvAnimationTileX columns
 * by uvAnimationTileY rows of frames. Each Update advances a fractional frame index by time times
 * mFPS and moves the texture offset to that frame's cell. Awake sets the cell size, mirrors the
 * object when it moves toward smaller x and makes a material if none is set, while CreatTeat
 * builds the quad and shows the current frame. OnInit and OnInitBuff decide whether the sheet
 * loops or the object is destroyed after one pass.
 */
using UnityEngine;
public class CSprite2DAnim : CEffectbase
{
    public Mesh mesh;
    private MeshRenderer meshRender;
    public Shader shader;
    public Material spriteSheetMaterial;
    public Texture Maintexture;//精灵原图
    float Tilex;//精灵的原图
    float Tiley;//精灵的原图
    Vector2 size = new Vector2(0, 0);
    public float index = 0;//第几帧
    public int uvAnimationTileX = 1;//精灵面板列数
    public int uvAnimationTileY = 1;//精灵面板行数
    public int spriteCount = 0;//总共帧数
    Transform MyTransform;
    public GameObject newEffect;
    public float locaScale = 1;
    public int mFPS = 10;

    public bool mLoop = true;

    public Vector3 mPos = new Vector3(0, 0, -1f);
    public Vector3 mPosBegin = new Vector3(0, 0, 0);
    public Vector3 mPosEnd = new Vector3(100, 0, 0);
    public string Path = "Assets/Resources/Mesh/";
    void Awake()
    {
        // The cell size in UV space is the reciprocal of the grid size, e.g. 4 columns and 2 rows
        // give 0.25 by 0.5.
        size.x = 1 / (float)uvAnimationTileX;
        size.y = 1 / (float)uvAnimationTileY;
        MyTransform = this.transform;
        Onfangxiang();
        if (spriteSheetMaterial == null)
        {
            if (shader == null)
            {
                shader = Shader.Find("Particles/Alpha Blended");
            }
            spriteSheetMaterial = new Material(shader);
            spriteSheetMaterial.mainTexture = Maintexture;
            newEffect.renderer.material = spriteSheetMaterial;
        }
    }

    void Start()
    {
    }

    public void CreatTeat()
    {
        shader = Shader.Find("Particles/Alpha Blended");
        CreateParticle();
        int u = (int)(index / (float)uvAnimationTileX);
        int v = (int)(index % (float)uvAnimationTileX);
        float w = 1 / (float)uvAnimationTileX;
        float h = 1 / (float)uvAnimationTileY;
        float x = v * w;
        float y = 1 - h - u * h;
        Vector2 offset = new Vector2(x, y);
        newEffect.renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
        newEffect.renderer.sharedMaterial.SetTextureScale("_MainTex", size);
    }
    private void CreateParticle()
    {
        //在名为childName的子节点上建立一个新MeshRenderer
        if (newEffect)
        {
        }
        else
        {
            newEffect = new GameObject(gameObject.name);
            newEffect.AddComponent<MeshFilter>();
            newEffect.AddComponent<MeshRenderer>();
        }

        //得到MeshFilter，在上面添加mesh信息
        mesh = new Mesh();
        newEffect.GetComponent<MeshFilter>().mesh = mesh;



        // Tilex and Tiley are half the quad's width and height, since vertices run from minus to
        // plus each; e.g. a 512 by 256 texture with 4 by 2 cells at scale 1 gives 128 and 128, a
        // 256 by 256 quad.
        Tilex = (Maintexture.width * locaScale) / uvAnimationTileX;
        Tiley = (Maintexture.height * locaScale) / uvAnimationTileY;


        mesh.vertices = new Vector3[]
				{

					new Vector3(-Tilex,-Tiley,0),
					new Vector3(-Tilex,Tiley,0),
					new Vector3(Tilex,Tiley,0),
					new Vector3(Tilex,-Tiley,0) 
				};

        mesh.triangles = new int[]{
					0,1,2,2,3,0
				};

        // The left vertices take u = 1 and the right ones u = 0, so the texture is mirrored left
        // to right on the quad.
        mesh.uv = new Vector2[]{
                    new Vector2(1,0),
                    new Vector2(1,1),
                    new Vector2(0,1),
                    new Vector2(0,0)

				};

        mesh.RecalculateNormals();
        if (spriteSheetMaterial == null)
        {
            spriteSheetMaterial = new Material(shader);

        }
        if (shader)
        {
            spriteSheetMaterial.shader = shader;
        }
        newEffect.renderer.material = spriteSheetMaterial;
        // Outside play mode the shared material is changed directly, because reading
        // renderer.material there would instantiate a new material.
        if (Application.isEditor && !Application.isPlaying)
        {
            newEffect.renderer.sharedMaterial.mainTexture = Maintexture;
        }
        else
        {
            newEffect.renderer.material.mainTexture = Maintexture;
        }
        

        size.x = 1 / (float)uvAnimationTileX;
        size.y = 1 / (float)uvAnimationTileY;
        // A spriteCount of zero or less means every cell of the grid is a frame.
        if (spriteCount <= 0)
        {
            spriteCount = uvAnimationTileX * uvAnimationTileY;
        }
        newEffect.transform.parent = transform;
        newEffect.transform.localPosition = mPos;
    }

    // Update is called once per frame
    void Update()
    {

        float delta = GameTime.deltaTime;

        // Clamping the step to 0.2 seconds caps how far one slow frame can jump, e.g. by two
        // frames at 10 fps.
        if (delta > 0.2f) delta = 0.2f;
        index += delta * mFPS;
        // Destroy takes effect after this frame, so the code below still runs with an index at or
        // past spriteCount.
        if (index >= spriteCount)
        {
            if (mLoop)
            {
                index = 0;
            }
            else
            {
                Destroy(gameObject);
            }
        }
        // Row u and column v come from the fractional index; e.g. 4 columns, 2 rows and index 5.3
        // give u 1, v 1 and offset (0.25, 0), the second cell of the bottom row, as rows are
        // counted from the top.
        int u = (int)(index / (float)uvAnimationTileX);
        int v = (int)(index % (float)uvAnimationTileX);
        float w = 1 / (float)uvAnimationTileX;
        float h = 1 / (float)uvAnimationTileY;
        float x = v * w;
        float y = 1 - h - u * h;
        Vector2 offset = new Vector2(x, y);
        newEffect.renderer.material.SetTextureOffset("_MainTex", offset);
        newEffect.renderer.material.SetTextureScale("_MainTex", size);
    }

    public void Onfangxiang()
    {
        // Begin x greater than end x means movement toward smaller x, which flips the object with
        // a negative x scale.
        if (mPosBegin.x - mPosEnd.x > 0)
        {
            MyTransform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            MyTransform.localScale = new Vector3(1, 1, 1);
        }
    }

  

    public float GetTime()
    {
        try
        {
            // Fraction of the sheet played, e.g. index 6 of 12 frames gives 0.5.
            return (index / (spriteCount));
        }
        catch
        {
            return 1;
        }
    }


    public override float OnInit(bool n, float time)
    {
        float refloat = time;
        mLoop = n;
        if (!mLoop)
        {
            if (spriteCount > 0 && mFPS > 0)
            {
                // One pass lasts spriteCount divided by mFPS seconds, e.g. 12 frames at 10 fps
                // give 1.2.
                refloat = 1f / mFPS * spriteCount;
            }
            else
            {
                refloat = time;
            }
        }
        return refloat;
    }
    public override void OnInitBuff(int time = 0)
    {
        if (time > 0)
        {
            mLoop = true;
        }
        else
        {
            mLoop = false;
        }
    }
}
