/*
 * Shows a ring with two orthographic projectors. Their sizes set the outer and inner radii, and a
 * material shared by both sets red or blue.
 */
using UnityEngine;

public class MbProjectCircle : MonoBehaviour {
	public Projector OutCircle;
	public Projector InnerCircle;
	public Material redCircleMat;
	public Material blueCircleMat;
	
	private float m_fInnerRadius=0.3f;
	private float m_fOuterRadius=1.0f;
	
	public enum EColor
	{
		Red,
		Blue,
	}
	
	void Awake()
	{
		if(OutCircle==null)
		{
			OutCircle=gameObject.GetComponent<Projector>();
		}
		if(InnerCircle==null)
		{
			// GetComponentsInChildren includes this object, so the outer projector is skipped and
			// the first other one becomes the inner.
			foreach(Projector p in gameObject.GetComponentsInChildren<Projector>())
			{
				if(p!=OutCircle)
				{
					InnerCircle=p;
					break;
				}
			}
		}
		
		if(OutCircle!=null)
		{
			OutCircle.orthographic=true;
		}
		if(InnerCircle!=null)
		{
			InnerCircle.orthographic=true;
		}
		
		// The 0.3 and 1.0 defaults apply in Awake, before Start sets blue.
		SetCircle(0.3f,1.0f);	
	}
	
	// Use this for initialization
	void Start () {
		SetColor(EColor.Blue);
	}
	
	public void SetCircle(float innerSize,float outerSize)
	{
		m_fInnerRadius=innerSize;
		m_fOuterRadius=outerSize;
			
		if(OutCircle!=null)
		{
			// In orthographic mode orthographicSize is half the projected height, so it acts as
			// the ring radius.
			OutCircle.orthographicSize=m_fOuterRadius;
		}
		if(InnerCircle!=null)
		{
			InnerCircle.orthographicSize=m_fInnerRadius;
		}
	}
	
	public void SetColor(EColor color)
	{
		switch(color)
		{
		case EColor.Blue:
			if(OutCircle!=null)
			{
				OutCircle.material=blueCircleMat;
			}
			if(InnerCircle!=null)
			{
				InnerCircle.material=blueCircleMat;
			}
			break;
		case EColor.Red:
			if(OutCircle!=null)
			{
				OutCircle.material=redCircleMat;
			}
			if(InnerCircle!=null)
			{
				InnerCircle.material=redCircleMat;
			}
			break;
		}
	}
}
