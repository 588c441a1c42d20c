/*
 * Tracks a list of model objects with a parallel state list so they can be hidden together and
 * restored later. Hide records each model's active flag and deactivates it, and Show reactivates
 * only those recorded as active. The static instance is set in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIModelManager : MonoBehaviour {
    public static UIModelManager instance;
    public List<GameObject> models = new List<GameObject>();
    public List<int> states = new List<int>();

    void Start() {
        instance = this;
    }

    public void AddModel(GameObject go) {
        models.Add(go);
        states.Add(1);
    }

    public void Hide() {
        Debuger.Log("hide");
        // Rebuilding states here keeps index i matched to models[i]; destroyed models get 0 so
        // later indexes stay aligned.
        states.Clear();
        foreach (GameObject go in models) {
            if (go) {
                int state = go.activeSelf ? 1 : 2;
                states.Add(state);
                go.SetActive(false);
            } else {
                states.Add(0);
            }
        }
    }

    public void Show() {
        Debuger.Log("show");
        for (int i = 0; i < models.Count; i++) {
            if (models[i]) {
                if (states[i] == 1) {
                    models[i].SetActive(true);
                } else {
                    models[i].SetActive(false);
                }
            }
        }
    }

    public void DelModel(GameObject go) {
        for (int i = 0; i < models.Count;i++ ) {
            if (go == models[i]) {
                models.Remove(models[i]);
                states.RemoveAt(i);
                break;
            }
        }
    }

    void OnDestroy() {
        models.Clear();
        states.Clear();
        models = null;
        states = null;
    }
}
