/*
 * Pushes kek into the sibling binder every physics step, so the binder's type must be Float.
 */
using UnityEngine;

public class SelfIllumination : MonoBehaviour {

    public ShaderParameterBinder lightness;
    public float kek;

	// Use this for initialization
	void Start () {

        lightness = GetComponent<ShaderParameterBinder>();
	}
	
    void FixedUpdate()
    {
        lightness.Value = kek;
    }
}
