/*
 * Pulses the alpha of this object's tk2dSprite every frame, rising by 0.03 until it nears 1 and
 * then falling by 0.03 until it nears 0, with IsFade choosing the direction.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class FadeinOut: MonoBehaviour{
	bool IsFade;
	void Start()
	{
	
	}
	void Update()
	{
		if(!IsFade)
		{
			this.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1, this.gameObject.GetComponent<tk2dSprite>().color.a + 0.03f);
		if(Mathf.FloorToInt(this.gameObject.GetComponent<tk2dSprite>().color.a +0.03f) == 1)
			IsFade = true;
		}
		if(IsFade)
		{
			this.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1, this.gameObject.GetComponent<tk2dSprite>().color.a - 0.03f);
			if(Mathf.CeilToInt(this.gameObject.GetComponent<tk2dSprite>().color.a -0.03f) == 0)
				IsFade = false;
		}
	}
}
