/*
 * Disables every collider in selfBoxs and, when assigned, selfCapsule.
 */
using UnityEngine;

public class EnemyBoxDel : MonoBehaviour {
	public BoxCollider[] selfBoxs;
	public CapsuleCollider selfCapsule;
	
	public void BoxDel()
	{
		foreach(BoxCollider box in selfBoxs)
		{
			box.enabled = false;
		}
		
		if(selfCapsule != null)
		{
		     selfCapsule.enabled = false;
		}
	}
}
