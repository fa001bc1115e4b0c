/*
 * Base component with three public ints and an empty virtual Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class Face : MonoBehaviour {

    public int right;
    public int left;
    public int back;
    
    public virtual void Init() { }
}
