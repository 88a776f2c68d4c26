/*
 * Animates the object from BeginScale up to EndScale over Duration: EndScale is set first because
 * iTween.ScaleFrom tweens toward the current scale. Backward snaps to BeginScale untweened.
 */
using UnityEngine;

public class MbUIScaleHelper : MonoBehaviour 
{
    public Vector3 BeginScale = new Vector3(0.1f, 0.1f, 0.1f);
    public Vector3 EndScale = new Vector3(1.0f, 1.0f, 1.0f);

    public float Duration = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnForwardScale()
    {
        gameObject.transform.localScale = EndScale;
        iTween.ScaleFrom(gameObject, BeginScale, Duration);
    }

    public void OnBackwardScale()
    {
        gameObject.transform.localScale = BeginScale;
    }
}
