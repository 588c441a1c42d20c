/*
 * An empty Unity component that only holds an assignable audio clip.
 */
using UnityEngine;
public class SoundTest: MonoBehaviour {  
    public AudioClip clip;  
    void Start() {  
    }  
    void Update() {  
    }  
}
