using UnityEngine;

/// <summary>
/// Like UISetModelQueue, for particle effects: after a SetReset the renderers below this object draw just above the
/// widget behind them.
/// </summary>
public class UISetEffQueue : MonoBehaviour
{
	public int addDepth = 1;
	public UIWidget backWideget;
	private bool hasSet;

	void Start()
	{
		if (!backWideget)
		{
			backWideget = UIMethod.FindInParents<UIWidget>(gameObject);
		}
	}

	public void SetReset()
	{
		hasSet = false;
	}

	public void SetReset(int add)
	{
		addDepth = add;
		hasSet = false;
	}

	void Update()
	{
		// There is no draw call until the widget is drawn.
		if (!hasSet && backWideget.drawCall)
		{
			int renderqueue = backWideget.drawCall.renderQueue + addDepth;
			foreach (Renderer r in GetComponentsInChildren<Renderer>())
			{
				foreach (Material m in r.sharedMaterials)
				{
					m.renderQueue = renderqueue;
				}
			}
			hasSet = true;
		}
	}
}
