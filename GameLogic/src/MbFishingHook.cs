/*
 * Draws a two-point line from the hook to the rod and makes the hook bob along its up axis each
 * frame, keeping the line's ends in step. The LineRenderer is added and configured when the
 * component is enabled or started and destroyed when it is disabled, so each enable builds a new
 * renderer and material. Start(float) tweens the hook out from the rod to where it stands, and
 * Finish(float) tweens it back to the rod. A click sets the fishing controller's interrupt flag,
 * and any running tween on the object is stopped when it is destroyed.
 */
using UnityEngine;
using System.Collections;

public class MbFishingHook : MonoBehaviour
{
	public MbFishingCtrl mbFishingCtrl;
	public Transform fishingRod;
	public float fishingLineWidth = 0.01f;
	public Color fishingLineColor = Color.white;
	
	private LineRenderer fishingLine;
	private Material fishingLineMat;
	
	// Use this for initialization
	void Start ()
	{
		// OnEnable runs before Start, so the renderer normally exists already and this block
		// applies the same settings again.
		if (fishingLine == null)
		{
			fishingLine = gameObject.AddComponent<LineRenderer>();
		}
		
		if (fishingRod != null && fishingLine != null)
		{
			fishingLine.SetVertexCount(2);
			fishingLine.SetPosition(0, gameObject.transform.position);
			fishingLine.SetPosition(1, fishingRod.position);
			fishingLine.SetWidth(fishingLineWidth, fishingLineWidth);
			fishingLine.SetColors(fishingLineColor, fishingLineColor);
			if (fishingLineMat != null) Destroy(fishingLineMat);
			fishingLineMat = new Material(Shader.Find("Diffuse"));
			fishingLine.sharedMaterial = fishingLineMat;
			fishingLineMat.name = "matFishingLine";
		}
	}
	
	void OnEnable()
	{
		if (fishingLine == null)
		{
			fishingLine = gameObject.AddComponent<LineRenderer>();
		}
		
		if (fishingRod != null && fishingLine != null)
		{
			fishingLine.SetVertexCount(2);
			fishingLine.SetPosition(0, gameObject.transform.position);
			fishingLine.SetPosition(1, fishingRod.position);
			fishingLine.SetWidth(fishingLineWidth, fishingLineWidth);
			fishingLine.SetColors(fishingLineColor, fishingLineColor);
			if (fishingLineMat != null) Destroy(fishingLineMat);
			fishingLineMat = new Material(Shader.Find("Diffuse"));
			fishingLine.sharedMaterial = fishingLineMat;
			fishingLineMat.name = "matFishingLine";
		}
	}

	void OnDisable()
	{
		if (fishingLine != null)
		{
			// Removes the renderer component, so the next OnEnable adds a new one.
			Destroy(fishingLine);
		}
	}
	
	void OnClick()
	{
		if (mbFishingCtrl != null)
		{
			mbFishingCtrl.BeInterrupted = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// PingPong ramps from 0 to 0.016 and back every 1.28 s, and subtracting 0.008 gives a
		// per-frame step between -0.008 and 0.008. For example, at 0.32 s the step is 0 and at
		// 0.64 s it is 0.008. The step is added to the position each frame, so the size of the
		// motion depends on frame rate.
		float strength = Mathf.PingPong(Time.time * 0.025f, 0.016f) - 0.008f;
		Vector3 trans = gameObject.transform.up * strength;
		gameObject.transform.position += trans;
		if (fishingRod != null && fishingLine != null)
		{
			fishingLine.SetPosition(0, gameObject.transform.position);
			fishingLine.SetPosition(1, fishingRod.position);
		}
	}
	void OnDestroy()
	{
		iTween.Stop(gameObject);
		if (fishingLineMat != null) Destroy(fishingLineMat);
	}
	
	public void Start(float fTime)
	{
		Hashtable args = new Hashtable();
		// Requires fishingRod to be assigned. MoveFrom jumps the hook to the rod and eases it back
		// to its current position over fTime seconds.
		args.Add("position", fishingRod.position);
		args.Add("time", fTime);
		args.Add("easetype", iTween.EaseType.easeOutCubic);
		iTween.MoveFrom(gameObject, args);
	}
	
	public void Finish(float fTime)
	{
		Hashtable args = new Hashtable();
		// The rod position is sampled once here, so the tween does not follow a rod that moves
		// afterwards.
		args.Add("position", fishingRod.position);
		args.Add("time", fTime);
		args.Add("easetype", iTween.EaseType.easeOutCubic);
		iTween.MoveTo(gameObject, args);
	}
}
