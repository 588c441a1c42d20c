using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class EngineProbe : MonoBehaviour
{
	public static List<string> log = new List<string>();
	public static int frame;
	public int count;
	public string label;
	public Camera cam;
	public GameObject box;
	public int[] list;
	[HideInInspector] public GameObject hidden;

	void Awake() { log.Add("Awake " + count + " " + label + " " + (cam != null)); }
	void OnEnable() { log.Add("OnEnable"); }
	void Start() { log.Add("Start"); }
	void Update() { log.Add("Update"); }
	void OnDestroy() { log.Add("OnDestroy"); }
	void Hit(int n) { log.Add("Hit " + n); }
	void Ping() { log.Add("ping@" + frame); }
	public IEnumerator Outer()
	{
		log.Add("o1@" + frame);
		yield return StartCoroutine(Inner());
		log.Add("o2@" + frame);
		yield return Next();
		log.Add("o3@" + frame);
	}
	IEnumerator Inner() { yield return new WaitForSeconds(0.1f); log.Add("i@" + frame); }
	IEnumerator Next() { yield return null; }
}

public class EngineTests
{
	public EngineTests()
	{
		var dir = Path.Combine(Path.GetTempPath(), "EngineTests");
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "Manifest.txt"), "# test\nprefab UI/Probe | EngineProbe {count=5; label=hi}\nscene S | Main: EngineProbe {count=2}\n");
		StandIn.Log = false;
		StandIn.ResourcesPath = dir;
		StandIn.Reset();
		EngineProbe.log.Clear();
		EngineProbe.frame = 0;
	}

	[Fact]
	public void ManifestPrefabClonesWakeInOrderWithFilledFields()
	{
		var prefab = Resources.Load("UI/Probe");
		var go = (GameObject)Object.Instantiate(prefab);
		var p = go.GetComponent<EngineProbe>();
		Assert.Equal(new[] { "Awake 5 hi True", "OnEnable" }, EngineProbe.log);
		Assert.Same(go.transform, p.box.transform.parent);
		Assert.Empty(p.list);
		Assert.Null(p.hidden);
		var other = ((GameObject)Object.Instantiate(prefab)).GetComponent<EngineProbe>();
		Assert.NotSame(p.box, other.box);
		StandIn.Frame();
		Assert.Equal(new[] { "Start", "Start", "Update", "Update" }, EngineProbe.log.GetRange(4, 4));
	}

	[Fact]
	public void CoroutinesAndInvokeResumeAtTheirFrames()
	{
		var p = new GameObject("p").AddComponent<EngineProbe>();
		p.StartCoroutine(p.Outer());
		p.Invoke("Ping", 0.2f);
		EngineProbe.log.Clear();
		for (EngineProbe.frame = 1; EngineProbe.frame <= 5; EngineProbe.frame++) StandIn.Frame(0.05f);
		Assert.Equal(new[] { "i@2", "o2@2", "o3@3", "ping@4" }, EngineProbe.log.FindAll(s => s.Contains("@")));
	}

	[Fact]
	public void DestroyedObjectsAreNullAndLoadLevelKeepsOnlyDontDestroyOnLoad()
	{
		var keep = new GameObject("keep");
		Object.DontDestroyOnLoad(keep);
		var a = new GameObject("a");
		var child = new GameObject("c").AddComponent<EngineProbe>();
		child.transform.parent = a.transform;
		Object.Destroy(a);
		Assert.True(a != null);
		StandIn.Frame();
		Assert.True(a == null);
		Assert.False(child);
		Assert.Contains("OnDestroy", EngineProbe.log);
		Application.LoadLevel("S");
		var main = GameObject.Find("Main");
		Assert.Equal(2, main.GetComponent<EngineProbe>().count);
		Application.LoadLevel("S");
		Assert.True(main == null && keep && Application.loadedLevelName == "S");
	}

	[Fact]
	public void InactiveObjectsSleepAndPlaceholdersAnswer()
	{
		var p = ((GameObject)Object.Instantiate(Resources.Load("UI/Probe"))).GetComponent<EngineProbe>();
		p.StartCoroutine(p.Outer());
		p.gameObject.SetActive(false);
		EngineProbe.log.Clear();
		StandIn.Run(1);
		p.gameObject.SendMessage("Hit", 3, SendMessageOptions.DontRequireReceiver);
		Assert.Empty(EngineProbe.log);
		p.gameObject.SetActive(true);
		p.gameObject.SendMessage("Hit", 3);
		Assert.Equal(new[] { "OnEnable", "Hit 3" }, EngineProbe.log);
		Assert.NotNull(p.transform.Find("a/b").GetComponent<Camera>());
		Assert.Null(new GameObject().transform.Find("a"));
	}
}
