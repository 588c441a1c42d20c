using UnityEngine;


/// <summary>
/// Every callback is empty, so this component adds no behaviour of its own.
/// </summary>
public class CUIbuttonbase : MonoBehaviour
{
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame	
    void Update()
    {
    }
}
