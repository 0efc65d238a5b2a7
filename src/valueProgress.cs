/*
 * Sizes and tints a bar from value, which copies speed clamped to 0–1.
 */
using UnityEngine;

public class valueProgress : MonoBehaviour {
	public Transform bar;
	public float value;
	public float coeficientPos;
	public float maxo;
	public Color Green;
	public Color Yellow;
	public Color Red;
	public MeshRenderer mesho;
	public float speed;
	
	// Update is called once per frame
	void Update () {
			bar.localPosition = new Vector3(coeficientPos+maxo*value,bar.localPosition.y, bar.localPosition.z);
			bar.localScale = new Vector3(value, bar.localScale.y, bar.localScale.z);
			// Yellow for 0.15–0.2 or 0.8–0.85, red below 0.15 or above 0.85, green otherwise;
			// exactly 0.15 or 0.85 falls through to green.
			if(value <0.2f&value>0.15f | value >0.8f&value<0.85f){
				mesho.material.color = Yellow;
			}else if(value<0.15f|value>0.85f)
			{
			mesho.material.color = Red;
			}
			else{
				mesho.material.color = Green;

			}

			// The clamp runs after drawing, so a new speed appears one frame later.
			if(speed>=0&speed<=1)
				{
					value = speed;
				}else{
					if(speed<0){
						value = 0;
					}
					if(speed>1)
					{
						value=1;
					}
				
				}
					
		}
	}
