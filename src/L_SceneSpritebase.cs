using UnityEngine;

/// <summary>
/// One background layer of the battle scene: a picture one screen (1024) wide plus 512 for each
/// later wave, placed at the start column and tinted for the final blow.
/// </summary>
public class L_SceneSpritebase : MonoBehaviour
{
    public int Tilex = 512;                                                 //半宽
    private GameObject m_Scene;

    public void CreatBackground(int n)
    {
        Tilex = 256 * (n + 1);
        m_Scene = new GameObject("Scene");
        m_Scene.AddComponent<MeshRenderer>();
        m_Scene.transform.parent = transform;
        m_Scene.transform.localPosition = Vector3.zero;
        m_Scene.transform.localScale = new Vector3(Tilex * 2, 640, 1);
    }
    public GameObject GetObject_Scene()
    {
        return m_Scene;
    }
    /// <summary>
    /// Column 1 puts the layer's left edge on the screen's left edge; each further column is 512
    /// on.
    /// </summary>
    public void SetStartpos(int start_pos)
    {
        Vector3 pos = transform.localPosition;
        pos.x = Tilex - 512 - 512 * (start_pos - 1);
        transform.localPosition = pos;
    }
    public void OnSetcolour(Color colour)
    {
        m_Scene.renderer.material.SetColor("_TintColor", colour);
    }
}
